using UnityEngine;

public class StartEngineScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Needs an RCC_CarControllerV3 on this object and runs once, before the first frame.
		GetComponent<RCC_CarControllerV3> ().engineRunning = true;
	}
	

}
