/*
 * Keeps the music and sound-effect toggles in step with PlayerPrefs. Each setting has an on object
 * and an off object, and the active one reflects the stored 0 or 1, which defaults to 1. Clicking
 * a toggle swaps the two objects and writes the new value. CheckSoundSetting repeats the Start
 * logic so others, such as MenuManager, can refresh the display.
 */
using UnityEngine;

public class SettinsScript : MonoBehaviour {

	public GameObject Music;
	public GameObject SFX;
	public GameObject MusicOff;
	public GameObject SFXOff;


	// Use this for initialization
	void Start () {

		// A stored value other than 0 or 1 matches neither branch and leaves both objects as they
		// were set in the scene.
		if(PlayerPrefs.GetInt("Music",1) == 0)
		{
			Music.SetActive (false);
			MusicOff.SetActive (true);
		}else if(PlayerPrefs.GetInt("Music",1) == 1)
		{
			Music.SetActive (true);
			MusicOff.SetActive (false);
		}


		if(PlayerPrefs.GetInt("SFX",1) == 0)
		{
			SFX.SetActive (false);
			SFXOff.SetActive (true);
		}else if(PlayerPrefs.GetInt("SFX",1) == 1)
		{
			SFX.SetActive (true);
			SFXOff.SetActive (false);
		}
	}

	public void MusicClicked()
	{
		// The on object's active state decides the new value, and PlayerPrefs is written to match
		// it.
		if(Music.activeSelf)
		{
			Music.SetActive (false);
			MusicOff.SetActive (true);
			PlayerPrefs.SetInt("Music",0);

		}else if(!Music.activeSelf)
		{
			Music.SetActive (true);
			MusicOff.SetActive (false);
			PlayerPrefs.SetInt("Music",1);
		}

	}

	public void SFXClicked()
	{
		if(SFX.activeSelf)
		{
			SFX.SetActive (false);
			SFXOff.SetActive (true);
			PlayerPrefs.SetInt("SFX",0);

		}else if(!SFX.activeSelf)
		{
			SFX.SetActive (true);
			SFXOff.SetActive (false);
			PlayerPrefs.SetInt("SFX",1);
		}

	}

	public void CheckSoundSetting()
	{
		if(PlayerPrefs.GetInt("Music",1) == 0)
		{
			Music.SetActive (false);
			MusicOff.SetActive (true);
		}else if(PlayerPrefs.GetInt("Music",1) == 1)
		{
			Music.SetActive (true);
			MusicOff.SetActive (false);
		}


		if(PlayerPrefs.GetInt("SFX",1) == 0)
		{
			SFX.SetActive (false);
			SFXOff.SetActive (true);
		}else if(PlayerPrefs.GetInt("SFX",1) == 1)
		{
			SFX.SetActive (true);
			SFXOff.SetActive (false);
		}

	}

	public void RateUsClicked()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.solrator.immortal.superhero.offroad.city.bus.simulator");
	}

}
