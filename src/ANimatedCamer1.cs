/*
 * While yaw is above 230 degrees and z above 110, each frame lowers yaw by 8 and z by 3 per
 * second; leaving either range stops both.
 */
using UnityEngine;

public class ANimatedCamer1 : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	void Update()
	{

		if(gameObject.transform.eulerAngles.y > 230f)
		{
			if(gameObject.transform.position.z> 110f)
			{
				Debug.Log ("fjhgjh");
			
				gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y - 8 * Time.deltaTime, gameObject.transform.eulerAngles.z);

				Debug.Log ("fjhgjh");
				gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 3 * Time.deltaTime);

			}
		
		}
	}
}
