/*
 * Gives this Light hard shadows when the saved RTS value is 0 (the default), and no shadows
 * otherwise.
 */
using UnityEngine;

public class setRTS : MonoBehaviour {
	void Start () {
		Light rtslight = GetComponent<Light>();
		if(PlayerPrefs.GetInt("RTS",0) == 0)
		{
			rtslight.shadows = LightShadows.Hard;
		}else{
			rtslight.shadows = LightShadows.None;
		}
	}
	
}
