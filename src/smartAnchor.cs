/*
 * Each time it is enabled, the anchor is set to the top left with a +0.035 x offset when the saved
 * ANCHOR value is 0 (the default), and to the top right with -0.035 otherwise.
 */
using UnityEngine;

public class smartAnchor : MonoBehaviour {


	void OnEnable () {
		if(PlayerPrefs.GetInt("ANCHOR",0) == 0)
		{
			GetComponent<UIAnchor>().side = UIAnchor.Side.TopLeft;
			GetComponent<UIAnchor>().relativeOffset.x = 0.035f;
			GetComponent<UIAnchor>().enabled = true;
		}else{
			GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
			GetComponent<UIAnchor>().relativeOffset.x = -0.035f;
			GetComponent<UIAnchor>().enabled = true;
		}
	}
	
}
