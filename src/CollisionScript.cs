/*
 * Handles trigger zones the player vehicle drives through: traffic or pedestrian contact can fail
 * the level, bus stops reward or penalise stopping, direction zones show a distance readout, and
 * wrong-way zones run a countdown to failure. Shared fields pass the current indicator text and
 * target from the trigger handlers to the coroutines that keep updating them. Distances and rewind
 * components are read from the parent, so the script sits on a child of the vehicle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class CollisionScript : MonoBehaviour
{
	public GameManager gamePlayController;
	Vector3 localPosition;
	Vector3 localEuglerAngle;
	private Transform person;
	private Text indicatorText;
	private Transform indicator;
	private GameObject busStop;
	private bool isBusDirection = false;
	/// <summary>
	/// Set by Wrongway and cleared by WriteWay; each countdown step checks it before counting down.
	/// </summary>
	private bool isWrongWay = false;
	private bool isYarCount = false;
	/// <summary>
	/// Holds the newest countdown step so a WriteWay zone can stop it; each step replaces it with
	/// the next one.
	/// </summary>
	private IEnumerator wrongWayCountDown;
	// Use this for initialization

	void Start () {
	}
	
	/// <summary>
	/// Freezes the scene on failure: stops timer and recording, makes every rigidbody kinematic,
	/// kills car engines and AI, pauses spline movers and their animations, then turns on the
	/// rewind camera.
	/// </summary>
	public void LevelFailCollisionRestriction()
	{
		gamePlayController.LevelFailCollisionRestrictionDialogue.SetActive (true);
		gamePlayController.PauseLevelFailCollisionRestriction ();
		gamePlayController.isStartTime = false;

		gameObject.transform.parent.GetComponent<CustomTimeController>().canRecord = false;

		Rigidbody[] allBodies = FindObjectsOfType<Rigidbody> ();
		for (int i = 0; i < allBodies.Length; i++) {
			allBodies[i].isKinematic = true;
			if (allBodies[i].gameObject.GetComponent<RCC_CarControllerV3>()) {
				allBodies[i].gameObject.GetComponent<RCC_CarControllerV3> ().fuelInput = 0;
				allBodies[i].gameObject.GetComponent<RCC_CarControllerV3> ().KillOrStartEngine ();

				if (allBodies [i].gameObject.GetComponent<RCC_AICarController> ()) {
					allBodies [i].gameObject.GetComponent<RCC_AICarController> ().enabled = false;
				}
			}

		}

		SWS.splineMove[] allSplines = FindObjectsOfType<SWS.splineMove> ();
		for (int i = 0; i < allSplines.Length; i++) {
			allSplines [i].Pause ();
			if (allSplines [i].gameObject.GetComponent<Animation> ()) {
				allSplines [i].gameObject.GetComponent<Animation> ().Stop ();
			}
		}

		gameObject.transform.parent.Find ("RewindCamera").gameObject.SetActive (true);
	}
	void OnTriggerEnter(Collider col)
	{
		Debug.Log ("Enter Trigger;");
		Debug.Log("col.tag: " + col.tag);
		if (col.tag == "Traffic") {
			// Restriction flags are indexed by level minus one, so level 1 reads element 0.
			if (gamePlayController.levelTrafficRestrictionOn[gamePlayController.level - 1])
			{
				LevelFailCollisionRestriction ();
			}
		}else if (col.tag == "People") {
			if (gamePlayController.levelPassangerRestrictionOn[gamePlayController.level - 1])
			{
				// Touching a pedestrian's outer zone starts the animation and spline movement of
				// every member of its group; touching a PeopleBody fails the level instead.
				person = col.gameObject.transform;
				int peopleCountinGroup = col.gameObject.transform.parent.childCount;
				Transform peopleGroup = col.gameObject.transform.parent;
				for (int i = 0; i < peopleCountinGroup; i++) {
					peopleGroup.GetChild (i).gameObject.GetComponent<Animation> ().Play ();
					peopleGroup.GetChild (i).gameObject.GetComponent<SWS.splineMove>().enabled = true;
				}
			}
		}else if (col.tag == "PeopleBody") {
			if (gamePlayController.levelPassangerRestrictionOn[gamePlayController.level - 1])
			{
				LevelFailCollisionRestriction ();
			}
		}
		if (col.tag == "BusStopTrigger") {
			busStop = col.transform.parent.gameObject;
			float distance = Vector3.Distance (busStop.transform.position, GetComponent<Transform> ().parent.position);
			if (distance >= 70) {
				busStop.transform.GetChild (1).gameObject.SetActive (true);
				gamePlayController.showSuddenParkingImage (true);
			}
		}

		// Each direction tag picks indicator slot 0, 1 or 2 and starts the distance readout toward
		// this trigger.
		if (col.tag == "Left") {
			gamePlayController.showIndicator (0);
			indicatorText = gamePlayController.getIndicatorText (0);
			indicator = col.transform;
			isYarCount = true;
			StartCoroutine (startCountYards ());
		} else if (col.tag == "Right") {
			gamePlayController.showIndicator (1);
			indicatorText = gamePlayController.getIndicatorText (1);
			indicator = col.transform;
			isYarCount = true;
			StartCoroutine (startCountYards ());
		} else if (col.tag == "Forward") {
			gamePlayController.showIndicator (2);
			indicatorText = gamePlayController.getIndicatorText (2);
			indicator = col.transform;
			isYarCount = true;
			StartCoroutine (startCountYards ());
		}else if (col.tag == "HideIndicator") {
			isYarCount = false;
			gamePlayController.hideIndicator ();
		}else if (col.tag == "Wrongway") {
			
			// Swaps the zone's two child markers, shows slot 3 with the full timeout and keeps the
			// countdown handle for WriteWay to stop.
			isWrongWay = true;
			col.transform.parent.GetChild (1).gameObject.SetActive (true);
			col.transform.parent.GetChild (0).gameObject.SetActive (false);
			gamePlayController.showIndicator (3);
			indicatorText = gamePlayController.getIndicatorText (3);
			indicatorText.text = Convert.ToString (gamePlayController.wrongWayTimeOutTime);
			StartCoroutine (wrongWayCountDown = startCountDownWrongWay ());
		} else if(col.tag == "WriteWay"){
			isWrongWay = false;
			if (wrongWayCountDown != null) {
				StopCoroutine (wrongWayCountDown);
			}
			indicatorText = gamePlayController.getIndicatorText (3);
			indicatorText.text = Convert.ToString (gamePlayController.wrongWayTimeOutTime);
			col.transform.parent.GetChild (0).gameObject.SetActive (true);
			col.transform.parent.GetChild (1).gameObject.SetActive (false);
			gamePlayController.hideIndicator ();

		}
	}

	void OnTriggerExit(Collider col)
	{
		// Leaving any tagged zone except the two wrong-way tags hides the indicator and clears the
		// flag that keeps the distance readout going.
		if (col.tag != "Wrongway" && col.tag != "WriteWay" && col.tag != "Untagged") {
			Debug.Log (col.tag);
			Debug.Log ("Hogya");
			gamePlayController.hideIndicator();
			isYarCount = false;
			StopCoroutine (startCountYards ());
		}

		if (col.tag == "BusStopTrigger") {
			
			// Leaving a bus stop zone costs 500 coins and flashes the missed-stop image for two
			// seconds.
			gamePlayController.coinsDetuct (500);
			StartCoroutine (missedBusStop ());
		}
	}
	IEnumerator missedBusStop()
	{	

		gamePlayController.showMissedTheStopImage (true);
		yield return new WaitForSeconds (2f);
		gamePlayController.showMissedTheStopImage (false);
	}

	/// <summary>
	/// Each run rounds the distance, waits 0.01 s, writes it in 10-yard steps and starts a fresh
	/// copy of itself while isYarCount holds. For example 47.6 rounds to 48 and shows 40 Yards; 70
	/// or more shows 70 Yards; exactly 0 matches no branch, so the chain ends.
	/// </summary>
	IEnumerator startCountYards()
	{
		if (isYarCount) {
			float dist = Vector3.Distance (indicator.position, GetComponent<Transform> ().parent.position);
			int distVal = Convert.ToInt32 (dist);
			if (distVal >= 0) {
				yield return new WaitForSeconds (0.01f);
				if (distVal >= 70) {
					indicatorText.text = "70 Yards";
					StartCoroutine (startCountYards ());
				} else if (distVal >= 60) {
					indicatorText.text = "60 Yards";
					StartCoroutine (startCountYards ());
				} else if (distVal >= 50) {
					indicatorText.text = "50 Yards";
					StartCoroutine (startCountYards ());
				} else if (distVal >= 40) {
					indicatorText.text = "40 Yards";
					StartCoroutine (startCountYards ());
				} else if (distVal >= 30) {
					indicatorText.text = "30 Yards";
					StartCoroutine (startCountYards ());
				} else if (distVal >= 20) {
					indicatorText.text = "20 Yards";
					StartCoroutine (startCountYards ());
				} else if (distVal >= 10) {
					indicatorText.text = "10 Yards";
					StartCoroutine (startCountYards ());
				} else if (distVal < 10 && distVal > 0) {
					indicatorText.text = "0 Yards";
					StartCoroutine (startCountYards ());
				}
			}
		} else {
			StopCoroutine (startCountYards ());
		}
	}

	/// <summary>
	/// Each step waits a second and lowers the shown number by one, chaining another step while it
	/// stays above zero; a timeout of 10 fails after ten steps.
	/// </summary>
	IEnumerator startCountDownWrongWay()
	{
		yield return new WaitForSeconds (1f);
		if (isWrongWay) {
			Debug.Log ("nAanA");
			indicatorText.text = Convert.ToString(Convert.ToInt32(indicatorText.text) - 1);
			if (Convert.ToInt32(indicatorText.text) > 0){
				StartCoroutine (wrongWayCountDown = startCountDownWrongWay());
			}else {
				// Time is slowed almost to a stop before the failure call.
				Time.timeScale = 0.00001f;
				StopCoroutine (startCountDownWrongWay ());
				gamePlayController.LevelFail_Water ();
			}  
		} else {
			// Out of wrong way, the text returns to the full timeout and no step follows.
			indicatorText.text = Convert.ToString (gamePlayController.wrongWayTimeOutTime);
			StopCoroutine (startCountDownWrongWay ());
		}
	}
}
