/*
 * Turns taps on five GUITexture store buttons into Google Play purchase requests. Results arrive
 * later through the handlers AndroidInApps registers, which write the unlocks.
 */
using UnityEngine;
public class Store_RS : MonoBehaviour
{
	
	public GUITexture Btn_Buy_NoAds;
		//NoAds
	
	public GUITexture Btn_Buy_MiniPack;
		//UnlockGuns
	
	public GUITexture Btn_Buy_ThemsPack;
		//unlock Levels
	
	public GUITexture Btn_Buy_BoosterPack;
		//unlock guns and levels
	
	public GUITexture Btn_Buy_ProPack;
	// RestorePurchase

	
	// Use this for initialization
	void Start () 
	{
		checkLocks();
		checkLocks();
	}

	private void Update()
	{
		
		// Only the frame the left button goes down is checked, so holding it does not repeat a
		// purchase request.
		if(Input.GetMouseButtonDown(0))
		{
			
			CheckButtonClick(Input.mousePosition);
		}
			
	}

	/// <summary>
	/// Each button is tested by its own if against screen pixels, so overlapping rectangles would
	/// start more than one purchase. The Vector3 mouse position loses its z when passed here.
	/// </summary>
	private void CheckButtonClick(Vector2 position)
	{
		if(Btn_Buy_NoAds.GetScreenRect().Contains(position))
		{
			print("Btn_Buy_NoAdds Is clicked");
				Prime31.GoogleIAB.purchaseProduct("com.usaarmysniper.noads");
		}
		
		if(Btn_Buy_MiniPack.GetScreenRect().Contains(position))
		{
			print("unlock guns Is clicked");
				Prime31.GoogleIAB.purchaseProduct("com.usaarmysniper.unlockguns");
		}
		
		if(Btn_Buy_ThemsPack.GetScreenRect().Contains(position))
		{
			print("unlock Levels Is clicked");
				Prime31.GoogleIAB.purchaseProduct("com.usaarmysniper.unlocklevels");
		}
		if(Btn_Buy_BoosterPack.GetScreenRect().Contains(position))
		{
			print("unlock gns and levels clicked");
				Prime31.GoogleIAB.purchaseProduct("com.usaarmysniper.unlockgunsandlevels");
		}
		if(Btn_Buy_ProPack.GetScreenRect().Contains(position))
		{
			print("Restore Is clicked");
				
		}
	}	
	private void checkLocks()
	{
		
	}
}
