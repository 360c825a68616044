using UnityEngine;

/// <summary>
/// The guidance arrow: turns toward its target every frame.
/// </summary>
public class ArrowScript : MonoBehaviour
{
	public Transform target;

	void Update () {
		if (target) {
			transform.LookAt (target);
		}
	}
}
