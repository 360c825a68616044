/*
 * Each frame lowers the object's yaw by 6 degrees per second until it is 5 degrees or less.
 */
using UnityEngine;

public class Animatedcamera : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	void Update()
	{
		if(gameObject.transform.eulerAngles.y > 5f)
		{
			gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y - 6 * Time.deltaTime, gameObject.transform.eulerAngles.z);
		}
	}
}
