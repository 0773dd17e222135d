/*
 * Shows the settings object when ClickSetting is called.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public GameObject settings;

	public void ClickSetting ()
	{
		settings.SetActive (true);
	}
}
