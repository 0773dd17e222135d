/*
 * Dims the widget to half alpha on click, then after 0.25 s restores it and sends ClickSetting to
 * the object named LevelManager.
 */
using UnityEngine;
using Prime31;

public class settingbutton : MonoBehaviour {

	GameObject LevelManager;

	void OnClick () 
	{
		onPress();
	}

	void onPress()
	{
		GetComponent<UIWidget>().alpha = 0.5f;
		Invoke ("exitPress", 0.25f);
	}
	void exitPress()
	{
		GetComponent<UIWidget>().alpha = 1.0f;
		LevelManager = GameObject.Find("LevelManager");
		LevelManager.SendMessage("ClickSetting");
	}
}
