using UnityEngine;

public class DropMoveTo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Translate defaults to local space, so this moves one unit per second along the object's
		// own forward axis.
		transform.Translate (Vector3.forward * Time.deltaTime);
	}
}
