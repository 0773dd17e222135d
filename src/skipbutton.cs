/*
 * Shows the remaining skips out of 30 from the saved ESCAPE value (default 30); at zero or below,
 * the button is disabled and greyed.
 */
using UnityEngine;

public class skipbutton : MonoBehaviour {
	public UILabel skipcount;
	void Start()
	{
		int tryScape = PlayerPrefs.GetInt("ESCAPE",30);
		if(tryScape <= 0){
			GetComponent<BoxCollider>().enabled = false;
			GetComponent<UISprite>().alpha = 0.5f;
			GetComponent<UISprite>().color = Color.gray;
			// A negative saved count is also shown as 0.
			skipcount.text = "(30/0)";
		}else{
			skipcount.text = "(30/"+tryScape.ToString()+")";
		}
	}
}
