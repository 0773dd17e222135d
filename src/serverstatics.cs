using UnityEngine;
using System.Collections;
using System.Timers;
using System.Collections.Generic;

public class serverstatics : MonoBehaviour
{
	public string serverUrl;
	public string installServerUrl;
	public static bool admobEnable;
	public static bool appnextEnable;
	public static int addRefreshTime;
	static bool togleShow;
	static System.Timers.Timer addTimer = new System.Timers.Timer (5*60000);//5 Minute
	public static bool showEn;
	public static bool admobUpdate;
	public static bool appnextUpdate;
	public static bool unityadsUpdate;
	string AdmobPub= "YOUR_ADMOB_AD_UNIT_ID";

	string UnityAdsID="YOUR_UNITY_ADS_GAME_ID";


	void Awake ()
	{
		DontDestroyOnLoad (transform.gameObject);
	}
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (StartServerByCodeC ());
	}

	void OnDisable ()
	{
	}

	void AddTimer_Elapsed (object sender, ElapsedEventArgs e)
	{
	}


	IEnumerator LoadingUnityAds ()
	{
		
		UnityEngine.Advertisements.Advertisement.Initialize (UnityAdsID);
		yield return null;
	}



	IEnumerator StartServerByCodeC ()
	{
		WWW www = new WWW (serverUrl);
		yield return www;
		if(string.IsNullOrEmpty(www.error))
		{
			string[] data = www.text.Split (':');

			if (data [0] == "0") {
				admobEnable = false;
			} else {
				admobEnable = true;
			}
			if (data [1] == "0") {
				appnextEnable = false;
			} else {
				appnextEnable = true;
			}


			addRefreshTime = System.Convert.ToInt32 (data [2]);

			addTimer.Interval = 1000 * addRefreshTime;

			Debug.Log("Server = " + admobEnable + ":" + appnextEnable + ":" + addRefreshTime);

	#if UNITY_ANDROID
			if(Application.platform == RuntimePlatform.Android)
			{
				if (serverstatics.admobEnable) {
					Prime31.AdMobAndroid.requestInterstital(AdmobPub);
				}
				UnityEngine.Advertisements.Advertisement.Initialize (UnityAdsID);
			}

	#endif
		}
	}

	public static void ShowVideoAdd()
	{
	}
	public static void ShowBaby()
	{
	}

	public void UpdateAds()
	{
	}

}
