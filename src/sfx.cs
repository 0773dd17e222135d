/*
 * Keeps a popup list's choice in the saved SFX index and sends functionON or functionOFF to a
 * named target when it changes.
 */
using UnityEngine;

public class sfx : MonoBehaviour {
	public string targetName;
	public string functionON;
	public string functionOFF;
	UIPopupList popupList;
	GameObject target;
	



	void Awake () {
		if(targetName != "")
		{
			target = GameObject.Find(targetName);
		}
		
		// Find the popup list component automatically
		popupList = GetComponent<UIPopupList>();
		// A saved index outside the items range throws; the default 0 selects the first item.
		popupList.value = popupList.items[PlayerPrefs.GetInt("SFX",0)];

	}
	
	public void ChangeCombobox()
	{
		for (int i = 0; i != popupList.items.Count; ++i) {
			if( popupList.items[i] == popupList.value )
			{
				PlayerPrefs.SetInt("SFX",i);
				if(targetName != "")
				{
					// Only index 0 counts as on, and every other index sends functionOFF.
					if(i == 0){
						target.SendMessage(functionON);
					}else{
						target.SendMessage(functionOFF);
					}
					
				}
				break;
			}
		}
	}
}
