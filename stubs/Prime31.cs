// Stand-in for the Prime31 plug-in's Google Play billing and AdMob: a billing stand-in that answers unpaid.
// The store lists nothing, owns nothing and no purchase succeeds, unless a test's own call says so.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public string price;
	}

	public static class GoogleIABManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
		public static Action<GooglePurchase> purchaseSucceededEvent;
		public static Action<string, int> purchaseFailedEvent;
	}

	public static class GoogleIAB
	{
		internal static Dictionary<string, string> listedPrices = new Dictionary<string, string> ();
		internal static List<string> owned = new List<string> ();
		internal static bool paying;

		public static void init (string publicKey) => GoogleIABManager.billingSupportedEvent?.Invoke ();

		public static void queryInventory (string[] skus) => GoogleIABManager.queryInventorySucceededEvent?.Invoke (
			skus.Where (owned.Contains).Select (s => new GooglePurchase { productId = s }).ToList (),
			skus.Where (listedPrices.ContainsKey).Select (s => new GoogleSkuInfo { productId = s, price = listedPrices[s] }).ToList ());

		public static void purchaseProduct (string sku)
		{
			if (paying)
				GoogleIABManager.purchaseSucceededEvent?.Invoke (new GooglePurchase { productId = sku });
			else
				GoogleIABManager.purchaseFailedEvent?.Invoke ("unpaid: " + sku, 1);
		}
	}

	// an ad stand-in: it records the interstitial asked for
	public static class AdMobAndroid
	{
		public static string requestedInterstitial { get; private set; }
		public static void requestInterstital (string adUnitId) => requestedInterstitial = adUnitId;
	}
}
