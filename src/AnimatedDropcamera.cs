/*
 * Each frame lowers the object's yaw by 10 degrees per second until it is 160 degrees or less.
 */
using UnityEngine;

public class AnimatedDropcamera : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	void Update()
	{
		if(gameObject.transform.eulerAngles.y > 160f)
		{
			gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y - 10 * Time.deltaTime, gameObject.transform.eulerAngles.z);
		}
	}
}
