/*
 * Controls the rate-us prompt. A stored "RateUs" of 1 hides the button; otherwise the dialogue
 * opens on every third level.
 */
using UnityEngine;

public class RateUsHandler : MonoBehaviour {

	public GameObject RateUsButton;
	public GameObject RateUsDialogue;
	public AudioSource ButtonClick;

	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt ("RateUs", 0) == 1) {

			RateUsButton.SetActive (false);
		
		} else if (PlayerPrefs.GetInt ("RateUs", 0) == 0 && PlayerPrefs.GetInt("Level",1) % 3 == 0) {
			RateUsDialogue.SetActive (true);
		}

	}

	public void RateUsClicked()
	{
		ButtonClick.Play ();
		if (RateUsDialogue.activeSelf) {
			RateUsDialogue.SetActive (false);
		}
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.solrator.immortal.superhero.offroad.city.bus.simulator");
	}

	public void NotNowClicked()
	{

		ButtonClick.Play ();
		RateUsDialogue.SetActive (false);

	}

	public void NeverClicked()
	{

		ButtonClick.Play ();
		RateUsDialogue.SetActive (false);
		PlayerPrefs.SetInt ("RateUs", 1);

	}

}
