// Stand-in for the Unity engine's static services that the scripts call: Time, PlayerPrefs (kept in
// memory), Debug, Application, Screen, SystemInfo (a settable device, with no graphics memory by
// default), QualitySettings, Input and the OnGUI style types.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	/// <summary>The scripts' log goes to standard error, apart from what the player sees.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string lastOpenedURL;

		public static void OpenURL(string url)
		{
			lastOpenedURL = url;
			Console.WriteLine("Open URL: " + url);
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class SystemInfo
	{
		public static int systemMemorySize, graphicsMemorySize, graphicsDeviceID;
		public static string graphicsDeviceName, graphicsDeviceVendor, graphicsDeviceVersion;
	}

	public static class QualitySettings
	{
		static int level;

		public static void SetQualityLevel(int index)
		{
			level = index;
		}

		public static int GetQualityLevel() => level;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		/// <summary>For the host: the key goes down in the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			held.Add(key);
		}

		internal static void NextFrame()
		{
			down = held;
			held = new HashSet<KeyCode>();
		}
	}

	public enum TextAnchor
	{
		UpperLeft
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}
}
