// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour). Unity is not rebuilt: only the members that the game's scripts call are here.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
		}

		/// <summary>
		/// Unity runs Awake as soon as a script is added to an active object; this stub leaves both
		/// Awake and Start to the next PlayerLoop.Step.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Calls the method of that name on every script of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			// A message that no script answers is dropped silently here, whereas Unity by default
			// logs an error that the message has no receiver.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				PlayerLoop.Call(behaviour, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Resume(new PlayerLoop.Task { owner = this, routine = routine });
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)PlayerLoop.Call(this, methodName, null));
		}

		/// <summary>Stops that very enumerator; a new one from the same method matches nothing.</summary>
		public void StopCoroutine(IEnumerator routine)
		{
			PlayerLoop.tasks.RemoveAll(t => t.routine == routine);
		}

		public void StopAllCoroutines()
		{
			PlayerLoop.tasks.RemoveAll(t => t.owner == this && t.routine != null);
		}

		public void Invoke(string methodName, float time)
		{
			PlayerLoop.tasks.Add(new PlayerLoop.Task { owner = this, invoke = methodName, due = Time.time + time, frame = PlayerLoop.frame + 1 });
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
