// Stand-in for UnityEngine's static services (no engine or device here): time, input that the host
// sets for the coming frame, the screen, the application, preferences in memory, assets, logging and
// the device's Java side.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }
	public enum ScreenOrientation { Landscape }
	public enum KeyCode { None, Space, Escape }
	public enum TouchPhase { Began, Moved, Ended }

	public static class Time {
		public static float time, deltaTime, timeSinceLevelLoad;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static bool mouseHeld, mouseDown;
		internal static Vector3 mousePosition_ = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		internal static Vector2 mouseAxes;
		internal static List<Touch> touches = new List<Touch>();

		internal static void Reset() {
			held.Clear(); up.Clear(); touches.Clear();
			mouseHeld = mouseDown = false;
			mouseAxes = Vector2.zero;
			mousePosition_ = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		}
		internal static void SetKey(KeyCode key, bool down) {
			if (down) held.Add(key);
			else if (held.Remove(key)) up.Add(key);
		}
		internal static void EndFrame() { up.Clear(); mouseDown = false; mouseAxes = Vector2.zero; }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return mouseDown; }
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static Vector3 mousePosition { get { return mousePosition_; } }
		public static float GetAxis(string axisName) {
			return axisName == "Mouse X" ? mouseAxes.x : axisName == "Mouse Y" ? mouseAxes.y : 0;
		}
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	// A phone's screen, not the 960×640 design size, unless the host sets it.
	public static class Screen {
		public static int width = 1280, height = 800;
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName = "";
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
	}

	public static class PlayerPrefs {
		internal static SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void Save() { }
	}

	// Hands out the prefab the host registered under the path, else a blank placeholder of the asked
	// type named after the path (missing art).
	public static class Resources {
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }
		public static Object Load(string path, Type type) {
			if (Engine.constructing) throw new InvalidOperationException("Load is not allowed to be called from a MonoBehaviour constructor, call it in Awake or Start instead.");
			GameObject prefab;
			if (Engine.prefabs.TryGetValue(path, out prefab)) return prefab;
			if (type == typeof(GameObject) || type == typeof(Object)) return null;
			Object placeholder = (Object)Activator.CreateInstance(type);
			placeholder.name = path;
			return placeholder;
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	// The device's Java side: a call logs its name.
	public class AndroidJavaObject {
		protected string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName) { Debug.Log("Java: " + className + "." + methodName + "()"); }
	}
	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
		public T CallStatic<T>(string methodName) {
			Debug.Log("Java: " + className + "." + methodName + "()");
			return (T)Activator.CreateInstance(typeof(T), className);
		}
	}
}
