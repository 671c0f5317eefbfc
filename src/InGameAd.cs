/*
 * Asks the GameConfigs singleton to show an ad when this object starts.
 */
using UnityEngine;

public class InGameAd : MonoBehaviour 
{
	void Start()
	{
		GameConfigs.Instance.ShowAd();
	}
}
