// Stand-in for the Prime31 plugins: Google Play billing and AdMob. Billing answers unpaid.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
		public override string ToString() => productId;
	}

	public class GoogleSkuInfo : GooglePurchase { }

	public static class GoogleIAB
	{
		public static void init(string publicKey) => Debug.Log("GoogleIAB.init");

		public static void queryInventory(string[] skus)
		{
			Debug.Log("GoogleIAB.queryInventory");
			GoogleIABManager.queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), new List<string>(skus).ConvertAll(sku => new GoogleSkuInfo { productId = sku }));
		}

		public static void purchaseProduct(string sku)
		{
			Debug.Log("GoogleIAB.purchaseProduct " + sku);
			// Every purchase fails at once here with a fixed message and code, while the real
			// Prime31 plugin opens Google Play's purchase flow and reports its result later.
			GoogleIABManager.purchaseFailedEvent?.Invoke("not paid", 1);
		}
	}

	// Tests raise these themselves for what billing never answers here.
	public static class GoogleIABManager
	{
		public static Action<GooglePurchase> purchaseSucceededEvent;
		public static Action<string, int> purchaseFailedEvent;
		public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			foreach (object item in obj as IList ?? new[] { obj })
				Debug.Log(item);
		}
	}

	public static class AdMobAndroid
	{
		static bool ready;

		public static void requestInterstital(string adUnitId)
		{
			Debug.Log("AdMob interstitial requested");
			ready = true;
		}

		public static bool isInterstitalReady() => ready;

		public static void displayInterstital()
		{
			Debug.Log("AdMob interstitial shown");
			ready = false;
		}
	}
}
