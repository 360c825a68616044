/*
 * Runs the main menu. On start it applies the stored sound settings and shows a banner. It opens
 * and closes the settings and about panels, loads the selection scene, and offers an exit ad on
 * Escape. It also handles purchase callbacks for removing ads and unlocking levels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class MenuManager : MonoBehaviour,IGSSInAppPurchases {

	public AudioSource ButtonClickSound;
	public GameObject Settings;
	public GameObject MainMenu;
	public GameObject AboutUs;
	public GameObject RemoveAdsButton;

	// Use this for initialization
	public void Start () {
		Settings.GetComponent<SettinsScript> ().CheckSoundSetting ();
		ConsoliGSSUtills.showBanner();
	}

	void Update()
	{

		// On Android, Unity reports the back button as Escape. The ad appears only while the main
		// menu panel is active.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(MainMenu.activeSelf){
				ConsoliGSSUtills.showExitAd();
			}
		}

	}

	public void BackClicked()
	{

		ButtonClickSound.Play ();
		// Hides both sub-panels, so Back works from either one.
		Settings.SetActive (false);
		AboutUs.SetActive (false);
		MainMenu.SetActive (true);

	}
	

	public void SettingsClicked()
	{

		ButtonClickSound.Play ();
		Settings.SetActive (true);

	}

	public void AboutUsClicked()
	{

		ButtonClickSound.Play ();
		AboutUs.SetActive (true);

	}

	public void LevelSelectionClicked()
	{

		ButtonClickSound.Play ();
		SceneManager.LoadScene ("TaxiSelection");

	}


	/** IAP Handling **/
	public void PurchaseFailed(string sku){
	}

	public void PurchaseSuccessful(String Id){
		if(Id.Equals("com.solrator.immortal.superhero.offroad.city.bus.simulator.removeads")){
			RemoveAdsButton.SetActive(false);
			Debug.Log ("remove ads succees");
			ConsoliGSSUtills.removeAds();
			ConsoliGSSUtills.logScreen("Remove Ads Inapp");
		}
		if(Id.Equals("com.solrator.immortal.superhero.offroad.city.bus.simulator.unlockall")){
			Debug.Log ("unlock trucks succees");
			// After this purchase the unlocked level count is stored as 8.
			PlayerPrefs.SetInt ("UnlockedLevels", 8);
		}
	}

}
