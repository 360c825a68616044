// Stand-in for the waypoint package's walker: while enabled and not paused it walks along its
// forward axis at its speed (no spline is followed).
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public float speed = 1;
		bool paused;

		void Update()
		{
			if (!paused)
			{
				transform.Translate(Vector3.forward * Time.deltaTime * speed);
			}
		}

		public void Pause()
		{
			paused = true;
		}
	}
}
