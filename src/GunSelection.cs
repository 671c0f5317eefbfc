/*
 * Shows only the selected gun's picture, and shows the buy button unless that gun's entry in the
 * underscore-separated UnlockedGuns pref is "1"; by default only gun 0 is unlocked.
 */
using UnityEngine;

public class GunSelection : MonoBehaviour
{
	public GameObject[] guns;
	public GameObject buyButton;

	void Start()
	{
		SetGun();
	}

	void SetGun()
	{
		for (int i = 0; i < guns.Length; i++)
			guns[i].SetActive(i == StaticVariables._selectedGunNumber);
		string[] locks = PlayerPrefs.GetString("UnlockedGuns", "1_0_0_0_0_0").Split('_');
		buyButton.SetActive(locks[StaticVariables._selectedGunNumber] != "1");
	}

	void BUYGUN()
	{
		Prime31.GoogleIAB.purchaseProduct("com.usaarmysniper.unlockguns");
	}
}
