// Stand-in for the Unity engine (UnityEngine): time, application, scene loads, preferences, input,
// screen, random numbers, logging and resources. Not Unity's code; the host sets what a device would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public const float fixedDeltaTime = 0.02f;
		public static float time { get { return (float)World.time; } }
		public static float deltaTime { get { return World.deltaTime; } }
		public static float timeScale { get { return World.timeScale; } set { World.timeScale = value; } }
		public static float realtimeSinceStartup { get { return (float)World.realtime; } }
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "";
		public static NetworkReachability internetReachability;
		internal static RuntimePlatform device;
		public static RuntimePlatform platform { get { return device; } }
		public static int targetFrameRate;
		public static List<string> screenshots = new List<string>();

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) { World.levelToLoad = index; }
		public static void LoadLevel(string name) { World.levelToLoad = name; }
		// There is no browser: the link is written to standard output.
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		// There is no renderer: the request is only noted.
		public static void CaptureScreenshot(string file) { screenshots.Add(file); }

		internal static void Reset()
		{
			loadedLevel = 0; loadedLevelName = ""; targetFrameRate = 0; screenshots.Clear(); device = RuntimePlatform.LinuxPlayer;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}

	// Kept in memory for the process.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T Get<T>(string key, T empty) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : empty; }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public enum KeyCode { None, F, H, J, K, P, T, U }

	public static class Input
	{
		internal static Touch[] next = new Touch[0], now = new Touch[0];
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		internal static Vector2? click;

		public static Touch[] touches { get { return (Touch[])now.Clone(); } }
		public static int touchCount { get { return now.Length; } }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }

		// At the start of a frame: the host's touches arrive, and a click reaches the collider under
		// it through the main camera (OnMouseDown).
		internal static void Click()
		{
			now = next;
			next = new Touch[0];
			if (click == null) return;
			GameObject cam = GameObject.FindWithTag("MainCamera");
			RaycastHit hit;
			if (cam && cam.camera && Physics.Raycast(cam.camera.ScreenPointToRay(new Vector2(click.Value.x, Screen.height - click.Value.y)), out hit))
				hit.collider.gameObject.SendMessage("OnMouseDown");
		}

		internal static void NextFrame()
		{
			now = new Touch[0];
			click = null;
			before = new HashSet<KeyCode>(held);
		}

		internal static void Reset() { next = now = new Touch[0]; held.Clear(); before.Clear(); click = null; }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	public static class Random
	{
		static System.Random rng = new System.Random(0);
		static int seedValue;
		public static int seed { get { return seedValue; } set { seedValue = value; rng = new System.Random(value); } }
		public static float value { get { return (float)rng.NextDouble(); } }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		// The prefab that the host registered under that name, else null.
		public static Object Load(string path) { Object o; return World.prefabs.TryGetValue(path, out o) ? o : null; }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}

	// Editor drawing: nothing.
	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
