// Stand-in for the Unity engine: time, input, screen, settings, the application and its
// resources. No scene content exists, so LoadLevel only records the index; the host sets input,
// screen and platform and reads what the scripts asked for.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11, LinuxPlayer = 13 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum WrapMode { Default = 0, Loop = 2 }
	public enum AudioRolloffMode { Logarithmic, Linear }

	public sealed class HideInInspectorAttribute : Attribute
	{
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		/// <summary>Both are scaled by timeScale; 0 freezes Invoke and WaitForSeconds.</summary>
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		// Host side: this frame's touches, mouse button 0 and axes.
		public static Touch[] touches = new Touch[0];
		public static bool mouseButton, mouseButtonDown, mouseButtonUp;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseButton; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseButtonUp; }

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void Save() { }

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString(string key)
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is string ? (string)value : "";
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		// Host side: what the scripts asked for.
		public static int requestedLevel = -1;
		public static bool quitRequested;
		public static string openedURL;

		public static void LoadLevel(int index) { requestedLevel = index; }
		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { openedURL = url; }
	}

	/// <summary>Each asset is a blank placeholder of the asked type, named after its path.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = path;
			return asset;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
