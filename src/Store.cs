/*
 * Sells fuel packs. Each pack button requests one of three purchase ids, and a successful callback
 * adds 2, 5 or 10 packs. A rewarded video adds one pack through an ad event that is subscribed in
 * Start and removed in OnDestroy. Every addition updates the label and saves the total under
 * "FuelPacks".
 */
using UnityEngine;
using UnityEngine.UI;


public class Store : MonoBehaviour, IGSSInAppPurchases {

	public GameObject[] Rings;
	public Text FuelPacks;
	private int totalFuelPacks;

	void Start()
	{

		totalFuelPacks = PlayerPrefs.GetInt ("FuelPacks", 0);
		FuelPacks.text = totalFuelPacks.ToString ();
		// Removing the handler in OnDestroy keeps the static event from calling into a destroyed
		// Store.
		ConsoliAds.onRewardedVideoAdShownEvent += incentivizeUsers;

	}

	void OnDestroy()
	{
		ConsoliAds.onRewardedVideoAdShownEvent -= incentivizeUsers;
	}


	public void PackClicked(int SelectedPack)
	{

		// Pack numbers outside 1 to 3 start no purchase.
		if (SelectedPack == 1) {

			handlerIAPItem ("com.elritro.offroad.deep.drive.adventures.fuel2");

		} else if (SelectedPack == 2) {

			handlerIAPItem ("com.elritro.offroad.deep.drive.adventures.fuel5");

		} else if (SelectedPack == 3) {

			handlerIAPItem ("com.elritro.offroad.deep.drive.adventures.fuel10");

		}

	}

	void AddFuelPacks(int packs)
	{

		// The field, the label and the saved value are updated together, so they stay equal.
		totalFuelPacks +=	packs ;

		FuelPacks.text = totalFuelPacks.ToString ();

		PlayerPrefs.SetInt ("FuelPacks", totalFuelPacks);

	}

	/////////// IAP Handling
	public void PurchaseSuccessful(string Id) 
	{

		if (Id == "com.elritro.offroad.deep.drive.adventures.fuel2") {
			AddFuelPacks (2);
		} else if (Id == "com.elritro.offroad.deep.drive.adventures.fuel5") {
			AddFuelPacks (5);
		} else if (Id == "com.elritro.offroad.deep.drive.adventures.fuel10") {
			AddFuelPacks (10);
		}
	}

	//*** IAP Handling ***
	public void handlerIAPItem(string id){
		GSSInAppPurchases.PurchaseItem(id, this);
	}

	public void watchVideoButtonClicked()
	{
		ConsoliGSSUtills.showRewardedVideo();
	}

	//////////Video Reward///////
	public void incentivizeUsers(){
		Debug.Log ("User rewarded With Fuel");
		AddFuelPacks (1);
	}

	public void PurchaseFailed(string sku){
	}

	public void PurchaseCancelled(string sku){
	}


}
