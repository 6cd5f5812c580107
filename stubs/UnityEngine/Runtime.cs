// Stand-in for the Unity engine's Time, Debug, Input, Screen, Camera, Application and PlayerPrefs: fixed desktop values, headless.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	// A fixed step of 1/30 s per frame, so runs repeat exactly; the time is counted from the frames, so it does not drift.
	public static class Time
	{
		const int c_nFramesPerSecond = 30;

		internal static int s_nFrameCount;

		public static float time { get { return (float)((double)s_nFrameCount / c_nFramesPerSecond); } }
		public static float deltaTime { get { return 1f / c_nFramesPerSecond; } }
		public static float smoothDeltaTime { get { return deltaTime; } }

		internal static void Advance() { s_nFrameCount++; }
	}

	// Prints to standard output, one line a message.
	public static class Debug
	{
		public static void Log(object message) { Write("", message); }
		public static void LogError(object message) { Write("Error: ", message); }

		static void Write(string sPrefix, object message)
		{
			string s = message == null ? "Null" : message.ToString();
			Console.Out.WriteLine(sPrefix + s.Replace("\r\n", " ").Replace('\n', ' '));
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4,
	}

	public struct Touch
	{
		public TouchPhase phase;
	}

	// No touches, no keys; the mouse stands where the player's last touch was.
	public static class Input
	{
		public static bool multiTouchEnabled = true;
		public static int touchCount { get { return 0; } }
		internal static Vector3 s_vMousePosition = Vector3.zero;
		public static Vector3 mousePosition { get { return s_vMousePosition; } }
		public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException("index", "Index out of bounds."); }
		public static bool GetKey(KeyCode key) { return false; }
		// A touch from the player presses the first button for one frame and lifts it the frame after.
		internal static int s_nPressFrame = -1;
		public static bool GetMouseButton(int button) { return button == 0 && Time.s_nFrameCount == s_nPressFrame; }
		public static bool GetMouseButtonDown(int button) { return GetMouseButton(button); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Time.s_nFrameCount == s_nPressFrame + 1; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	// A fixed desktop window.
	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	// A camera keeps the state set on it; screen and world points map one to one.
	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		// The enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera cam in Object.FindObjectsOfType(typeof(Camera)))
					if (cam.enabled && cam.gameObject.tag == "MainCamera") return cam;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
		public Vector3 WorldToViewportPoint(Vector3 position) { return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z); }
	}

	public enum RuntimePlatform
	{
		Android = 11,
		LinuxPlayer = 13,
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaLocalAreaNetwork = 2,
	}

	public static class Application
	{
		internal static string s_sLoadedLevelName = "";
		static string s_sPersistentDataPath;

		public static int targetFrameRate = -1;
		public static bool runInBackground;

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static string loadedLevelName { get { return s_sLoadedLevelName; } }

		// The level is loaded at the end of the frame (or at the start of the next one the player runs).
		public static void LoadLevel(string name) { EngineLoop.RequestLevel(name); }
		public static AsyncOperation LoadLevelAsync(string levelName) { return EngineLoop.RequestLevel(levelName); }

		public static void Quit() { EngineLoop.s_bQuitRequested = true; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		// A folder under the system's temp folder.
		public static string persistentDataPath
		{
			get
			{
				if (s_sPersistentDataPath == null)
				{
					s_sPersistentDataPath = Path.Combine(Path.GetTempPath(), "TowerPersistentData");
					Directory.CreateDirectory(s_sPersistentDataPath);
				}
				return s_sPersistentDataPath;
			}
		}
	}

	// Values in memory; once a file is named (EngineLoop.PrefsFile) they are loaded from it and saved to it on every Set.
	// The file is one JSON object: key -> number (int) or string.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_dicValues = new Dictionary<string, object>();
		internal static string s_sFile;

		internal static void SetFile(string sPath)
		{
			s_sFile = sPath;
			s_dicValues.Clear();
			if (sPath == null || !File.Exists(sPath)) return;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(sPath)))
			{
				foreach (JsonProperty p in doc.RootElement.EnumerateObject())
				{
					if (p.Value.ValueKind == JsonValueKind.String) s_dicValues[p.Name] = p.Value.GetString();
					else s_dicValues[p.Name] = p.Value.GetInt32();
				}
			}
		}

		static void Set(string key, object value)
		{
			s_dicValues[key] = value;
			if (s_sFile == null) return;
			using (FileStream fs = File.Create(s_sFile))
			using (Utf8JsonWriter w = new Utf8JsonWriter(fs, new JsonWriterOptions { Indented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
			{
				w.WriteStartObject();
				foreach (KeyValuePair<string, object> p in s_dicValues)
				{
					if (p.Value is int n) w.WriteNumber(p.Key, n);
					else w.WriteString(p.Key, (string)p.Value);
				}
				w.WriteEndObject();
			}
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static int GetInt(string key) { return s_dicValues.TryGetValue(key, out object v) && v is int n ? n : 0; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return s_dicValues.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
	}
}
