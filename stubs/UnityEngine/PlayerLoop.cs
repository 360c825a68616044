// Stand-in for the Unity engine's frame loop, for the host program only: it plays frames, calling
// Awake, Start, Update, LateUpdate and OnGUI on the scripts of active objects, and resumes
// coroutines and Invokes when they are due in scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal class Task
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string invoke;
			public float due;
			public int frame;
		}

		internal static List<Task> tasks = new List<Task>();
		internal static int frame;

		/// <summary>Plays one frame of deltaTime unscaled seconds.</summary>
		public static void Step(float deltaTime = 0.02f)
		{
			frame++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			foreach (MonoBehaviour behaviour in Live())
			{
				Wake(behaviour);
			}
			foreach (MonoBehaviour behaviour in Live())
			{
				Wake(behaviour);
				if (behaviour.enabled && !behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
			}
			Send("Update");
			foreach (Task task in tasks.ToArray())
			{
				if (task.due > Time.time || task.frame > frame || !tasks.Remove(task) || !task.owner)
				{
					continue;
				}
				if (task.invoke != null)
				{
					Call(task.owner, task.invoke, null);
				}
				else if (task.owner.gameObject.activeInHierarchy)
				{
					Resume(task);
				}
			}
			Send("LateUpdate");
			// OnGUI is sent once per frame here; Unity calls it once per GUI event, often several
			// times a frame.
			Send("OnGUI");
		}

		/// <summary>Plays 0.02 s frames for that many unscaled seconds.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
			{
				Step();
			}
		}

		internal static void Resume(Task task)
		{
			if (task.routine.MoveNext())
			{
				task.due = Time.time + ((task.routine.Current as WaitForSeconds)?.seconds ?? 0);
				task.frame = frame + 1;
				tasks.Add(task);
			}
		}

		internal static object Call(MonoBehaviour behaviour, string methodName, object value)
		{
			MethodInfo method = behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == methodName);
			object[] args = method?.GetParameters().Length == 1 ? new[] { value } : null;
			return method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static void Wake(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake", null);
			}
		}

		static void Send(string methodName)
		{
			foreach (MonoBehaviour behaviour in Live())
			{
				if (behaviour.enabled && behaviour.started)
				{
					Call(behaviour, methodName, null);
				}
			}
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject gameObject in GameObject.scene.ToArray())
			{
				foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
				{
					if (gameObject.activeInHierarchy && !gameObject.destroyed)
					{
						yield return behaviour;
					}
				}
			}
		}
	}
}
