/*
 * Connects the game to Google Play billing through the Prime31 GoogleIAB plugin and turns owned
 * products into saved PlayerPrefs unlocks. Start initialises billing, subscribes four handlers on
 * GoogleIABManager and asks for the inventory of four product IDs. The purchase-success and
 * inventory-success handlers write the same keys for each ID, and a failed purchase starts a fresh
 * inventory query. Purchases are started by Store_RS, and their results come back through these
 * handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;


public class AndroidInApps : MonoBehaviour
{
	/// <summary>
	/// Static handle to the instance whose Start ran last; it stays null until then.
	/// </summary>
	public static AndroidInApps obj;
	// Use this for initialization
	void Start () 
	{
		obj = this;
		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init( key );
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
	
		
		// Querying the inventory on every start rewrites the unlock flags from the store's record,
		// even if PlayerPrefs were cleared.
		string[] skus = new string[]{"com.usaarmysniper.noads","com.usaarmysniper.unlockguns","com.usaarmysniper.unlocklevels","com.usaarmysniper.unlockgunsandlevels"};
		GoogleIAB.queryInventory(skus);
	}
	
	private void purchaseSucceededEvent( GooglePurchase purchase )
	{
		// Each product ID has its own if. The gun pack writes six underscore-separated 1 values,
		// the level pack sets both level keys to 15, and both packs then load Menu. The combined
		// pack does both.
		if(purchase.productId == "com.usaarmysniper.noads")
		{
			PlayerPrefs.SetInt("NoAdsBuy",1);	
		}
		if(purchase.productId == "com.usaarmysniper.unlockguns")
		{
			PlayerPrefs.SetString("UnlockedGuns","1_1_1_1_1_1");
			
			Application.LoadLevel("Menu");
			
		}		
		
		if(purchase.productId == "com.usaarmysniper.unlocklevels")
		{
			PlayerPrefs.SetInt("UnlockedLevels",15);
			PlayerPrefs.SetInt("UnlockedLevels1",15);
			Application.LoadLevel("Menu");
		}
		
		if(purchase.productId == "com.usaarmysniper.unlockgunsandlevels")
		{
			
			PlayerPrefs.SetString("UnlockedGuns","1_1_1_1_1_1");
			PlayerPrefs.SetInt("UnlockedLevels",15);
			PlayerPrefs.SetInt("UnlockedLevels1",15);
			Application.LoadLevel("Menu");
		}
	}
	private void purchaseFailedEvent(string error, int errorcode)
	{
		// Re-querying after any failure lets products the account already owns be applied through
		// queryInventorySucceededEvent.
		string[] skus = new string[]{"com.usaarmysniper.noads","com.usaarmysniper.unlockguns","com.usaarmysniper.unlocklevels","com.usaarmysniper.unlockgunsandlevels"};
		GoogleIAB.queryInventory( skus );
	}
	/// <summary>
	/// Inventory failures are ignored, so the saved PlayerPrefs stay as they were.
	/// </summary>
	private void queryInventoryFailedEvent( string error )
	{
		
	}
	
	private void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// Purchases outside the four IDs fall through every check; each matching gun or level
		// purchase loads Menu again.
		foreach(GooglePurchase gp in purchases)
		{
			if(gp.productId == "com.usaarmysniper.noads")
			{
				PlayerPrefs.SetInt("NoAdsBuy",1);
			}
			if(gp.productId == "com.usaarmysniper.unlockguns")
			{
				PlayerPrefs.SetString("UnlockedGuns","1_1_1_1_1_1");
				
				Application.LoadLevel("Menu");
				
			}		
			
			if(gp.productId == "com.usaarmysniper.unlocklevels")
			{
				PlayerPrefs.SetInt("UnlockedLevels",15);
				PlayerPrefs.SetInt("UnlockedLevels1",15);
				Application.LoadLevel("Menu");
			}
			
			if(gp.productId == "com.usaarmysniper.unlockgunsandlevels")
			{
				
				PlayerPrefs.SetString("UnlockedGuns","1_1_1_1_1_1");
				PlayerPrefs.SetInt("UnlockedLevels",15);
				PlayerPrefs.SetInt("UnlockedLevels1",15);
				Application.LoadLevel("Menu");
			}			
		}
	}
}
