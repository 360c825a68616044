/*
 * Sells the remove-ads item. The button plays a click and requests the purchase. A matching
 * success callback hides the button and calls ConsoliGSSUtills.removeAds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class removeAds : MonoBehaviour,IGSSInAppPurchases
{
	public GameObject removeAdsButton;
	public AudioSource buttonSound;

	void Start () {
	}
		
	public void PurchaseSuccessful(String Id){
		if(Id.Equals("com.solrator.immortal.superhero.offroad.city.bus.simulator.removeads")){
			// With the button hidden, the item cannot be bought again from this screen.
			removeAdsButton.SetActive(false);
			ConsoliGSSUtills.removeAds();
		}
	}

	public void removeAdsButtonClicked(){
		buttonSound.Play();
		handlerIAPItem("com.solrator.immortal.superhero.offroad.city.bus.simulator.removeads"); 
	}

	public void handlerIAPItem(string id){
		GSSInAppPurchases.PurchaseItem(id, this);
	}

	public void PurchaseFailed(string sku){
	}

	public void PurchaseCanceled(string sku){
	}
	
}
