/*
 * Swings the barriers object when a TukTuk-tagged collider enters or leaves this trigger. On entry
 * its local z angle falls toward 270, and on exit it rises toward 359, in steps of 1.5 degrees
 * about every 0.02 seconds. Each step is a coroutine that starts the next one. The shared
 * isCollision flag keeps the chain going and is cleared once the end angle is snapped in place.
 */
using UnityEngine;
using System.Collections;

public class BarrierOpenClose : MonoBehaviour {

	public GameObject barriers;
	public int barrierNumber;
	bool isCollision;

	IEnumerator  startBarrierOpenClose(string upDown)
	{
		yield return new WaitForSeconds(0.02f);
		float z = barriers.transform.localEulerAngles.z;
		if(upDown =="up")
		{
			// Steps only while z is between 270 and 360. For example, starting from 359, sixty
			// steps reach 269, and then z is snapped to 270.
			if(z<=360 && z>=270 && isCollision)
			{
				barriers.transform.localEulerAngles = new Vector3(barriers.transform.localEulerAngles.x, barriers.transform.localEulerAngles.y,barriers.transform.localEulerAngles.z - 1.5f);
				StartCoroutine(startBarrierOpenClose("up"));
			}
			else
			{
				if(isCollision)
				{
					isCollision = false;
					barriers.transform.localEulerAngles = new Vector3(barriers.transform.localEulerAngles.x, barriers.transform.localEulerAngles.y, 270);
					StopCoroutine(startBarrierOpenClose("up"));
				}
			}
		}
		else if(upDown == "down")
		{
			// Raising z past 360 wraps it to near 0, which falls outside the range and leads to
			// the snap to 359.
			if(z<=360  && z>=270 && isCollision)
			{
				barriers.transform.localEulerAngles = new Vector3(barriers.transform.localEulerAngles.x, barriers.transform.localEulerAngles.y, barriers.transform.localEulerAngles.z + 1.5f);
				StartCoroutine(startBarrierOpenClose("down"));
			}
			else
			{
				if(isCollision)
				{
					isCollision=false;
					barriers.transform.localEulerAngles = new Vector3(barriers.transform.localEulerAngles.x, barriers.transform.localEulerAngles.y,359);
					StopCoroutine(startBarrierOpenClose("down"));
				}
			}
		}

	}

	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "TukTuk")
		{
			isCollision =true;
			// Stops any chain that is already moving, so the up and down chains never run
			// together.
			StopAllCoroutines();
			StartCoroutine(startBarrierOpenClose("up"));
		}
	}
	void OnTriggerExit(Collider col)
	{
		if(col.tag == "TukTuk")
		{
			isCollision =true;
			StopAllCoroutines();
			StartCoroutine(startBarrierOpenClose("down"));
		}
	}
}
