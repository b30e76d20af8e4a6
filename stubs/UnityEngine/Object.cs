// Stand-in for UnityEngine's objects and components (no engine here): objects kept in one scene list,
// components found by type, destroyed objects that compare equal to null, and Instantiate's copies.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		string name_;
		internal bool destroyed;
		public virtual string name { get { return name_; } set { name_ = value; } }

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if ((object)a == (object)b) return true;
			if ((object)b == null) return !a;
			if ((object)a == null) return !b;
			return false;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original) {
			// Only a GameObject can be copied: a component passed in fails the cast, while Unity
			// clones that component's object and returns the matching component.
			GameObject copy = Copy((GameObject)original, null, new Dictionary<object, object>());
			copy.name = original.name + "(Clone)";
			return copy;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Copies the object, its children and its components' fields; fields that point into the
		// copied hierarchy point at the copies, as the engine's Instantiate does.
		static GameObject Copy(GameObject src, Transform parent, Dictionary<object, object> map) {
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.active = src.active;
			go.transform.parent = parent;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components) {
				if (c is Transform) continue;
				// A shallow copy: list and array fields stay shared with the original and private
				// unserialized fields carry over, unlike Unity, which rebuilds serialized fields
				// and does not copy the others.
				Component clone = (Component)c.MemberwiseClone();
				clone.Attach(go);
				map[c] = clone;
			}
			foreach (Transform child in src.transform.children) Copy(child.gameObject, go.transform, map);
			if (parent == null) {
				foreach (object o in map.Values) {
					if (!(o is Component) || o is Transform) continue;
					for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							object v = f.GetValue(o);
							if (v != null && map.ContainsKey(v)) f.SetValue(o, map[v]);
						}
				}
				foreach (object o in map.Values) if (o is MonoBehaviour) ((MonoBehaviour)o).TryAwake();
			}
			return go;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) {
			if (!obj) return;
			if (t > 0) { Engine.delayedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); return; }
			// A zero delay destroys at once, while Unity waits until the end of the frame; a
			// Transform is removed like any other component, where Unity refuses with an error.
			GameObject go = obj as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				go.transform.parent = null;
				Engine.objects.Remove(go);
			} else if (obj is Component) {
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
			obj.destroyed = true;
		}
		public static void DontDestroyOnLoad(Object target) {
			if (target) Engine.kept.Add(target is Component ? ((Component)target).gameObject : (GameObject)target);
		}
		public override bool Equals(object o) { return (object)this == o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		/// <summary>
		/// Any string is taken as a tag, while Unity throws for a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) {
			this.name = name;
			new Transform().Attach(this);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Sets only the flag: no OnEnable or OnDisable is sent, and a behaviour not yet awoken
		/// gets Awake at the next engine step rather than at once as in Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new() {
			T c;
			Engine.constructing = true;
			try { c = new T(); } finally { Engine.constructing = false; }
			c.Attach(this);
			if (c is MonoBehaviour) ((MonoBehaviour)(object)c).TryAwake();
			return c;
		}
		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type) {
			foreach (Component c in components) if (c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component {
			List<T> list = new List<T>();
			foreach (Component c in components) if (c is T) list.Add((T)c);
			return list.ToArray();
		}
		/// <summary>
		/// Includes components on inactive children, which Unity's default overload leaves out.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> list = new List<T>(GetComponents<T>());
			foreach (Transform child in transform.children) list.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return list.ToArray();
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public void SendMessage(string methodName) { Send(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Send(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Send(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Send(methodName, value, options); }

		// Calls the method on every component that has it, whatever its access, with an argument
		// that fits the parameter's type (the host's text is converted to it); returns what the
		// last receiver returned.
		internal object Send(string methodName, object value, SendMessageOptions options) {
			bool received = false;
			object result = null;
			foreach (Component c in components.ToArray()) {
				MethodInfo m = Engine.Method(c.GetType(), methodName);
				if (m == null || c.destroyed) continue;
				received = true;
				ParameterInfo[] ps = m.GetParameters();
				object[] args = new object[ps.Length];
				if (ps.Length == 1 && (args[0] = Convert(value, ps[0].ParameterType)) == Unfit) {
					Debug.LogError("Failed to call function " + methodName + " of class " + c.GetType().Name + ": the value does not fit its parameter");
					continue;
				}
				result = Engine.Invoke(c, m, args);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			return result;
		}
		static readonly object Unfit = new object();
		static object Convert(object value, Type type) {
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			if (value is GameObject && typeof(Component).IsAssignableFrom(type)) return ((GameObject)value).GetComponent(type);
			if (value is GameObject && type == typeof(string)) return ((GameObject)value).name;
			if (type.IsEnum) return Enum.Parse(type, value.ToString());
			return value is string ? System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture) : Unfit;
		}

		/// <summary>
		/// Matches the exact name only, while Unity also takes a path such as a/b.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.objects.ToArray()) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal virtual void Attach(GameObject go) {
			gameObject = go;
			destroyed = false;
			go.components.Add(this);
		}

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal override void Attach(GameObject go) {
			base.Attach(go);
			awoken = started = false;
		}
		internal void TryAwake() {
			if (awoken || !gameObject.activeInHierarchy) return;
			awoken = true;
			Engine.Call(this, "Awake");
		}
		public Coroutine StartCoroutine(System.Collections.IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine, frame = Time.frameCount };
			if (c.Advance()) Engine.coroutines.Add(c);
			return c;
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal float wait;
		internal int frame;
		// Runs the routine to its next yield; false when it has ended.
		internal bool Advance() {
			if (!routine.MoveNext()) return false;
			// Any yield but WaitForSeconds waits one frame, so a yielded coroutine or nested
			// routine is not waited on as it is in Unity.
			WaitForSeconds w = routine.Current as WaitForSeconds;
			wait = w != null ? w.seconds : 0;
			return true;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
