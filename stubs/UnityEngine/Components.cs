// Stand-in for the Unity engine's built-in components that the scripts use: colliders, the
// rigidbody, animation, animator and audio source. They keep the state the scripts set and read;
// nothing is simulated, drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Play(string animation)
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.GetValueOrDefault(name);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}
}
