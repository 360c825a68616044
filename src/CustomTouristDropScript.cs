/*
 * Drops tourists at a stop: while the TukTuk stays in this trigger a parking bar fills, and when
 * full the vehicle is frozen, the tourists appear walking and the stop's own objects switch off.
 * After a delay it either resumes the car toward the next destination or completes the level.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CustomTouristDropScript : MonoBehaviour {

	public GameObject Parking;
	public GameObject MainCamera;
	public GameManager GameManagerHandler;
	public List<GameObject> Tourists;
	public AudioSource StopSound;
	public GameObject destination;
	public bool isNextDestination = false;
	public GameObject pickupDot;
	public GameObject targets;
	public GameObject currentIndicators;
	public GameObject nextIndicators;

	void OnTriggerStay (Collider other) {

		Parking.SetActive (true);

		if (other.gameObject.tag.Equals ("TukTuk")) {
			
			// The fill grows by frame time and Image clamps it at 1, so a full bar takes about one
			// second of staying.
			if (Parking.GetComponent<Image> ().fillAmount == 1) {
				Parking.SetActive (false);
				DropCop ();
			} else {
				Parking.GetComponent<Image> ().fillAmount += Time.deltaTime;
			}
		}
	}

	private void OnTriggerExit(Collider other){
		if (other.gameObject.tag.Equals ("TukTuk")) {
			// Leaving resets progress, so each stay starts from empty.
			Parking.GetComponent<Image> ().fillAmount = 0;
			Parking.SetActive (false);
		}
	}
	void DropCop (){

		StopSound.Play ();

		GameManagerHandler.newJeep.transform.GetChild (7).gameObject.SetActive (true);

		GameManagerHandler.RbDeactive ();
		MainCamera.SetActive (false);
		foreach (GameObject tourist in Tourists) {
			tourist.SetActive (true);
			if (tourist.GetComponent<Animator> ()) {
				tourist.GetComponent<Animator> ().SetBool ("Walking", true);
			}
		}

		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).gameObject.SetActive (false);
		}
		transform.parent.Find ("TriggerCollider").gameObject.SetActive (false);

		// Turning off this collider and the children keeps the drop from running twice.
		gameObject.GetComponent<BoxCollider> ().enabled = false;

		if (isNextDestination) {
			Parking.GetComponent<Image> ().fillAmount = 0;
			GameManagerHandler.showSuddenParkingImage (false);
			Invoke ("ResumeCar", 6f);
		} else {
			Invoke ("GameComplete", 4);
		}

	}

	/// <summary>
	/// Run by Invoke after the drop; swaps the indicator sets and restores camera and physics
	/// before showing the next destination.
	/// </summary>
	public void ResumeCar () {
		currentIndicators.SetActive(false);
		nextIndicators.SetActive(true);
		GameManagerHandler.newJeep.transform.GetChild (7).gameObject.SetActive (false);
		GameManagerHandler.newJeep.transform.GetChild (10).gameObject.SetActive (true);
		GameManagerHandler.newJeep.transform.GetChild (11).gameObject.SetActive (true);
		MainCamera.SetActive (true);
		GameManagerHandler.RbActive ();
		activeDestination ();

	}

	public void activeDestination () {
		destination.SetActive(true);
	}

	private void GameComplete () {
		GameManagerHandler.LevelComplete ();
	}
}
