/*
 * Runs the level-select screen. On start it shows a ring for each unlocked level, shows the
 * purchased badge if the all-levels flag is stored, and scrolls the slider toward the saved level.
 * Tapping a level saves it as "Level" and opens the vehicle panel. The all-levels purchase goes
 * through GSSInAppPurchases, which reports back to PurchaseSuccessful here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class LevelSelection : MonoBehaviour, IGSSInAppPurchases {

	public ScrollRect Slider;
	public GameObject JeepSelections;
	public GameObject[] Rings;
	public GameObject PurchasedImage;
	public float[] AutoScrollingArray;
	public AudioSource RingSound2;

	void Start()
	{

		// WaitForSeconds uses scaled time, so a time scale left at zero would stall the scroll
		// coroutine.
		Time.timeScale = 1;
		StartCoroutine ("AutoScrolling");

		if (PlayerPrefs.GetInt ("UnlockedAllLevels", 0) == 1) {

			PurchasedImage.SetActive(true);
			
		} 

		// "UnlockedLevels" defaults to 1, so the first ring is always shown.
		for(int i=0;i<PlayerPrefs.GetInt("UnlockedLevels",1);i++)
		{

			Rings[i].SetActive(true);

		}

	}

	IEnumerator AutoScrolling()
	{

		int level = PlayerPrefs.GetInt ("Level", 0);

		// Each tick, 0.01 s apart, moves the content left until its x reaches the target for the
		// saved level. The step grows with the level: at level 7 it moves 20 units per tick.
		while (Slider.content.anchoredPosition.x > AutoScrollingArray [level]) {
			
		
			if (level < 5) {

				Slider.content.anchoredPosition = Slider.content.anchoredPosition - new Vector2 (10, 0);

			} else if (level < 10) {

				Slider.content.anchoredPosition = Slider.content.anchoredPosition - new Vector2 (20, 0);
			
			} else if (level < 15) {

				Slider.content.anchoredPosition = Slider.content.anchoredPosition - new Vector2 (30, 0);
			
			} else if (level <= 20) {

				Slider.content.anchoredPosition = Slider.content.anchoredPosition - new Vector2 (40, 0);
			
			}

			yield return new WaitForSeconds (0.01f);

		}

		yield return new WaitForSeconds (0.2f);

	}

	public void LevelButtonClicked (int SelectedLevel)
	{

		PlayerPrefs.SetInt ("Level",SelectedLevel);
		// Level numbers start at 1, so level 1 animates Rings[0].
		Rings [SelectedLevel -1].GetComponent<Animation> ().Play ();
		RingSound2.Play ();
		JeepSelections.SetActive (true);
		gameObject.SetActive (false);

	}

	void UnlockAllLevels()
	{

		PlayerPrefs.SetInt ("UnlockedLevels", 20);

		for (int i = 0; i < PlayerPrefs.GetInt ("UnlockedLevels", 1); i++) {

			Rings [i].SetActive (true);

		}

		PurchasedImage.SetActive (true);

	}

	///////// IAP Handling
	public void PurchaseSuccessful(string Id) 
	{

		if(Id == "com.elritro.offroad.deep.drive.adventures.unlocklevels")
		{

			// The stored flag makes the next Start show the badge again.
			PlayerPrefs.SetInt ("UnlockedAllLevels", 1);

			UnlockAllLevels ();

		}

	}

	public void UnlockAllLevelsClicked()
	{

		RingSound2.Play ();
		handlerIAPItem ("com.elritro.offroad.deep.drive.adventures.unlocklevels");
	}

	//*** IAP Handling ***
	public void handlerIAPItem(string id){
		GSSInAppPurchases.PurchaseItem(id, this);
	}

	public void PurchaseFailed(string sku){
	}

	public void PurchaseCancelled(string sku){
	}
}
