/*
 * Drives one theme button whose unlocked state is the saved value "T" plus thmIndex equal to 1.
 * Clicking an unlocked theme flashes the button, saves it as ATM and tells the menu; clicking a
 * locked one starts a store purchase, and a successful purchase reaches unlockTHM from outside. In
 * RtusOpen mode, rtUsInfo marks a locked theme instead of lookObj.
 */
using UnityEngine;
using Prime31;

public class thmButton : MonoBehaviour
{
	public int thmIndex;
	public mainmenu menuItem;
	public GameObject lookObj;


	public string purchasesID;
	[Header("Rateus Open")]
	public bool RtusOpen;
	public GameObject rtUsInfo;
	public UITexture clickObj;

	public void OnClick ()
	{
		// For example, thmIndex 3 reads the key "T3", where 1 means unlocked.
		if (PlayerPrefs.GetInt ("T" + thmIndex.ToString (), 0) == 1) {
			onPress();
			PlayerPrefs.SetInt ("ATM", thmIndex);
			menuItem.Click_Thm (thmIndex);

		} else {
			Debug.Log("purchasesID : "+purchasesID);
			GoogleIAB.purchaseProduct (purchasesID);
		}
	}

	void onPress () {
		clickObj.alpha = 0.5f;
		Invoke ("exitPress", 0.4f);
	}

	void exitPress () {
		clickObj.alpha = 1.0f;

	}
	void Start () {
		if (!RtusOpen) {
			if (PlayerPrefs.GetInt ("T" + thmIndex.ToString (), 0) == 1) {
				lookObj.SetActive (false);
			} else {
				lookObj.SetActive (true);
			}
		} else {
			lookObj.SetActive (false);
			if (PlayerPrefs.GetInt ("T" + thmIndex.ToString (), 0) == 1) {
				rtUsInfo.SetActive (false);
			} else {
				rtUsInfo.SetActive (true);
			}
		}
	}

	public void unlockTHM()
	{
		PlayerPrefs.SetInt ("T" + thmIndex.ToString (), 1);
		//Unlock Item 1st
		PlayerPrefs.SetInt(thmIndex.ToString()+"_1", 1);
		// This repeats Start's display logic, and because the key was just set to 1, lookObj and
		// rtUsInfo both end up hidden.
		if (!RtusOpen) {
			if (PlayerPrefs.GetInt ("T" + thmIndex.ToString (), 0) == 1) {
				lookObj.SetActive (false);
			} else {
				lookObj.SetActive (true);
			}
		} else {
			lookObj.SetActive (false);
			if (PlayerPrefs.GetInt ("T" + thmIndex.ToString (), 0) == 1) {
				rtUsInfo.SetActive (false);
			} else {
				rtUsInfo.SetActive (true);
			}
		}
	}
}
