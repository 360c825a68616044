/*
 * Each frame lowers the object's yaw by 5 degrees per second until it is 60 degrees or less.
 */
using UnityEngine;

public class Animatedcamera5 : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	void Update()
	{
		if(gameObject.transform.eulerAngles.y > 60f)
		{
			gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y - 5 * Time.deltaTime, gameObject.transform.eulerAngles.z);
		}
	}
}
