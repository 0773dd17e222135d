/*
 * Connects Google Play billing, through the Prime31 GoogleIAB plugin, to the theme buttons and the
 * no-ads item. Start initialises billing with the key, and the handlers attached in OnEnable take
 * over from there. Once billing is supported, every ID in thm_IAB is queried; the result sets the
 * no-ads price and re-applies each owned item. A later successful purchase goes through the same
 * unlockThm mapping, which turns a product ID into a call on one thmButton or on NoAds.Instance.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;

public class purchAndroid : MonoBehaviour
{
	public thmButton thm_2;
	public thmButton thm_3;
	public thmButton thm_4;
	public thmButton thm_5;
	public thmButton thm_6;
	public thmButton thm_7;


	/// <summary>
	/// The first six IDs map by position to thm_2 through thm_7 in unlockThm, and the last one
	/// equals noAdsID.
	/// </summary>
	private string[] thm_IAB = { "theme_2", "theme_3", "theme_4", "theme_5", "theme_6", "theme_7" ,"no_ads"};

	private string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	private string noAdsID = "no_ads";


	/// <summary>
	/// Handlers are attached here and detached in OnDisable, so the static manager events only
	/// reach this component while it is enabled.
	/// </summary>
	void OnEnable ()
	{
		// Listen to billing events
		GoogleIABManager.billingNotSupportedEvent += GoogleIABManager_billingNotSupportedEvent;
		GoogleIABManager.billingSupportedEvent += GoogleIABManager_billingSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += GoogleIABManager_queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += GoogleIABManager_queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent += GoogleIABManager_purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += GoogleIABManager_purchaseFailedEvent;
	}

	void OnDisable ()
	{
		// Remove all event handlers
		GoogleIABManager.billingNotSupportedEvent -= GoogleIABManager_billingNotSupportedEvent;
		GoogleIABManager.billingSupportedEvent -= GoogleIABManager_billingSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= GoogleIABManager_queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= GoogleIABManager_queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent -= GoogleIABManager_purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= GoogleIABManager_purchaseFailedEvent;
	}
	
	void GoogleIABManager_purchaseFailedEvent (string arg1, int arg2)
	{
		Debug.Log ("Purchase : " + arg1);
	}

	/// <summary>
	/// A bought item is unlocked through the same product ID mapping used for owned items.
	/// </summary>
	void GoogleIABManager_purchaseSucceededEvent (GooglePurchase obj)
	{
		unlockThm (obj);
	}

	void GoogleIABManager_queryInventoryFailedEvent (string obj)
	{
		Debug.Log ("Query Inventory Failed");
	}

	/// <summary>
	/// Sets the no-ads price from the SKU whose productId matches noAdsID, then unlocks every
	/// purchase the store reports.
	/// </summary>
	void GoogleIABManager_queryInventorySucceededEvent (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{

		Debug.Log ("### SKUS OK " + purchases.Count + " " + skus.Count);
		for (int i = 0; i != skus.Count; i++) {
			Debug.Log (skus [i].productId);
			if (skus [i].productId == noAdsID) {
				NoAds.Instance.SetPrice (skus [i].price);
			}
		}

		for (int i = 0; i != purchases.Count; i++) {
			unlockThm (purchases [i]);
			Debug.Log ("Buy Ok = " + purchases [i].productId);
		}
	}

	void GoogleIABManager_billingSupportedEvent ()
	{
		Debug.Log ("Bling Ok");
		// Inventory is only queried after billing support is confirmed; the answer arrives in one
		// of the two inventory handlers.
		GoogleIAB.queryInventory (thm_IAB);

	}

	void GoogleIABManager_billingNotSupportedEvent (string obj)
	{
		Debug.Log ("Bling Not Supported");
	}

	/// <summary>
	/// The product ID is compared against thm_IAB in order, and an ID that matches nothing is
	/// ignored; for example, "theme_4" equals thm_IAB[2] and unlocks thm_4.
	/// </summary>
	void unlockThm(GooglePurchase purchases)
	{
		if (purchases.productId==thm_IAB[0])
		{
			thm_2.unlockTHM ();
		} 
		else if (purchases.productId == thm_IAB [1]) 
		{
			thm_3.unlockTHM ();
		}
		else if (purchases.productId == thm_IAB [2]) 
		{
			thm_4.unlockTHM ();
		}
		else if (purchases.productId == thm_IAB [3]) 
		{
			thm_5.unlockTHM ();
		}
		else if (purchases.productId == thm_IAB [4]) 
		{
			thm_6.unlockTHM ();
		}
		else if (purchases.productId == thm_IAB [5]) 
		{
			thm_7.unlockTHM ();
		}
		else if (purchases.productId == noAdsID) 
		{
			NoAds.Instance.UnlockNoAds ();
		}
	}

	// Use this for initialization
	void Start ()
	{
		// OnEnable runs before Start, so the billing handlers are already attached when setup
		// begins.
		GoogleIAB.init (key);

	}
}
