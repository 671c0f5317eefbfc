using UnityEngine;
using UnityEngine.Advertisements;
using Prime31;

public class GameConfigs : MonoBehaviour {
	
	public static GameConfigs Instance;
	
	// Use this for initialization
	void Start () {
		// Setup global instance
		Instance = this;
		// Keeps this object, and Instance, alive when LoadMenu replaces the scene.
		DontDestroyOnLoad(this);

		// Call load scene "Menu"
		Invoke("LoadMenu",0.5f);
		
		Invoke("RequestAdmob",0.2f);
		
		
		// Setup variable isFirstTime in PlayerPrefs
		if (!(PlayerPrefs.HasKey("isFirstTime")))
		{
			PlayerPrefs.SetInt("isFirstTime", 1);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	// Load scene "Menu"
	void LoadMenu(){
		Application.LoadLevel("Menu");
	}
	void RequestAdmob(){
		if (PlayerPrefs.GetInt("NoAdsBuy")!=1)
		{
			AdMobAndroid.requestInterstital ("YOUR_ADMOB_INTERSTITIAL_ID");
		}
				
	}
	
	public void ShowMoregames(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void ShowAd()
	{
		Debug.Log("dev show ad...");
		// Ads show only once isFirstTime is 2, which is set at the end of this method, so the
		// first call never shows one and every later call does, even across launches, since
		// PlayerPrefs persists.
		if (PlayerPrefs.GetInt("isFirstTime")==2 && 
		    PlayerPrefs.GetInt("NoAdsBuy")!=1)
		{
			if(AdMobAndroid.isInterstitalReady()){
				AdMobAndroid.displayInterstital();
				// Another interstitial is only requested two minutes after one is shown.
				Invoke("RequestAdmob",120f);
			}else{
				//Request Show by Unity Ads
				Advertisement.Show();
			}
		}
		// Never forget to change isFirstTime to "2", so the ad network isn't show up at the next time
		PlayerPrefs.SetInt("isFirstTime", 2);
	}
}
