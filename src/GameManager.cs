using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's controller: the vehicle chosen in taxi selection, the guidance arrow, the
/// indicators and images of the HUD, and the fail and complete dialogues.
/// </summary>
public class GameManager : MonoBehaviour
{
	public int level;
	public bool[] levelTrafficRestrictionOn;
	public bool[] levelPassangerRestrictionOn;
	public int wrongWayTimeOutTime = 10;
	public bool isStartTime;

	// "Selected Bus" is 1-based, so Jeeps[0] is the first vehicle.
	public GameObject[] Jeeps;
	public GameObject newJeep;
	public GameObject targetParent;
	public ChangeTargetDirection changeTargetDirection;

	// Indicator slots: 0 left, 1 right, 2 forward, 3 wrong way.
	public GameObject[] indicators;
	public Text[] indicatorTexts;
	public GameObject suddenParkingImage;
	public GameObject missedTheStopImage;

	public GameObject LevelFailCollisionRestrictionDialogue;
	public GameObject LevelFailDialogue;
	public GameObject LevelCompleteDialogue;

	void Awake () {
		level = PlayerPrefs.GetInt ("Level", 1);
		newJeep = Jeeps [PlayerPrefs.GetInt ("Selected Bus", 1) - 1];
		newJeep.SetActive (true);
	}

	void Start () {
		isStartTime = true;
		// Level5Script hands targetParent over in Awake; the arrow starts on its first target.
		changeTargetDirection.targetParent = targetParent;
		changeTargetDirection.target.target = targetParent.transform.GetChild (0);
	}

	public void showIndicator (int index) {
		indicators [index].SetActive (true);
	}

	public void hideIndicator () {
		foreach (GameObject indicator in indicators) {
			indicator.SetActive (false);
		}
	}

	public Text getIndicatorText (int index) {
		return indicatorTexts [index];
	}

	public void showSuddenParkingImage (bool show) {
		suddenParkingImage.SetActive (show);
	}

	public void showMissedTheStopImage (bool show) {
		missedTheStopImage.SetActive (show);
	}

	public void coinsDetuct (int coins) {
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins", 100) - coins);
	}

	public void RbActive () {
		newJeep.GetComponent<Rigidbody> ().isKinematic = false;
	}

	public void RbDeactive () {
		newJeep.GetComponent<Rigidbody> ().isKinematic = true;
	}

	public void PauseLevelFailCollisionRestriction () {
		// LevelSelection sets the time scale back to 1.
		Time.timeScale = 0;
	}

	public void LevelFail_Water () {
		isStartTime = false;
		LevelFailDialogue.SetActive (true);
	}

	public void LevelComplete () {
		isStartTime = false;
		LevelCompleteDialogue.SetActive (true);
		// Completing the last unlocked level unlocks the next one for LevelSelection.
		if (level == PlayerPrefs.GetInt ("UnlockedLevels", 1)) {
			PlayerPrefs.SetInt ("UnlockedLevels", level + 1);
		}
	}
}
