// The engine stand-in's frame loop, which the host drives (no engine here): Awake and Start, Update,
// coroutines, animations, moving bodies, delayed destroys and OnGUI, then a pending level load.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	internal static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> delayedDestroys = new List<KeyValuePair<Object, float>>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		// The host builds the named scene's objects.
		internal static Action<string> buildScene;
		internal static string pendingLevel;
		// True while AddComponent runs a component's constructor, where assets can't be loaded.
		internal static bool constructing;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// A fresh engine: no objects, prefabs, preferences, input or time.
		internal static void Reset() {
			objects.Clear(); kept.Clear(); coroutines.Clear(); delayedDestroys.Clear(); prefabs.Clear();
			PlayerPrefs.prefs.Clear();
			Physics.touching.Clear();
			pendingLevel = null;
			Time.time = Time.timeSinceLevelLoad = Time.deltaTime = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			Input.Reset();
		}

		// Keeps the object out of the scene as an asset that Resources.Load hands out.
		internal static void AddPrefab(string path, GameObject prefab) {
			foreach (Transform t in prefab.GetComponentsInChildren<Transform>()) objects.Remove(t.gameObject);
			prefabs[path] = prefab;
		}

		internal static MethodInfo Method(Type type, string name) {
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
			return methods[key] = m;
		}
		internal static object Invoke(object target, MethodInfo m, object[] args) {
			try {
				object r = m.Invoke(target, args);
				if (r is System.Collections.IEnumerator) ((MonoBehaviour)target).StartCoroutine((System.Collections.IEnumerator)r);
				return r;
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}
		internal static void Call(object target, string name) {
			MethodInfo m = Method(target.GetType(), name);
			if (m != null && m.GetParameters().Length == 0) Invoke(target, m, new object[0]);
		}

		// The components of type T on active objects.
		internal static List<T> Active<T>() where T : Component {
			List<T> list = new List<T>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy) list.AddRange(go.GetComponents<T>());
			return list;
		}
		static bool Runs(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Step(float dt) {
			Time.frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (MonoBehaviour b in Active<MonoBehaviour>()) {
				if (!Runs(b) || b.started) continue;
				b.TryAwake();
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in Active<MonoBehaviour>()) if (Runs(b) && b.started) Call(b, "Update");
			foreach (Coroutine c in coroutines.ToArray()) {
				if (!c.owner) { coroutines.Remove(c); continue; }
				if (c.frame == Time.frameCount || !c.owner.gameObject.activeInHierarchy) continue;
				c.wait -= Time.deltaTime;
				if (c.wait > 0) continue;
				if (!c.Advance()) coroutines.Remove(c);
			}
			foreach (Animation a in Active<Animation>()) a.Step();
			Physics.Step();
			foreach (KeyValuePair<Object, float> d in delayedDestroys.ToArray())
				if (d.Value <= Time.time) { delayedDestroys.Remove(d); Object.Destroy(d.Key); }
			foreach (MonoBehaviour b in Active<MonoBehaviour>()) if (Runs(b) && b.started) Call(b, "OnGUI");
			Input.EndFrame();
			if (pendingLevel != null) LoadPending();
		}

		// Ends the scene's objects but those kept, then has the host build the named scene.
		static void LoadPending() {
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !kept.Contains(go)) Object.Destroy(go);
			coroutines.RemoveAll(c => !c.owner);
			Physics.touching.Clear();
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevelName = level;
			buildScene(level);
		}
	}
}
