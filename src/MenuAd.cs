using UnityEngine;

public class MenuAd : MonoBehaviour {

	// Use this for initialization
	void Start()
	{
		// Requests an ad each time a scene containing this object starts.
		GameConfigs.Instance.ShowAd();
	}

}
