using UnityEngine;

public class mainmenu : MonoBehaviour
{
	// themes [i] holds the menu's objects of theme i + 1
	public GameObject[] themes;

	public void Click_Thm (int thmIndex)
	{
		for (int i = 0; i != themes.Length; i++) {
			themes [i].SetActive (i + 1 == thmIndex);
		}
	}
}
