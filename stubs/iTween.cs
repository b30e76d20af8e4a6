// Stand-in for the iTween tweening asset: each tween is a component on its target that does its work
// over scaled time (x, y, z, time, delay, islocal, easetype, looptype, from, to, onupdate, oncomplete,
// oncompletetarget), and sends its callbacks by SendMessage. Paths are followed in straight lines.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutQuad }
	enum Kind { Move, MoveBy, Scale, Rotate, Value, Shake, Punch }

	Kind kind;
	Hashtable args;
	float time = 1, delay, elapsed;
	bool isLocal, begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveBy); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Punch); }

	public static void Stop(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
	}

	public static void PutOnPath(GameObject target, Vector3[] path, float percent) {
		target.transform.position = PointOnPath(path, percent);
	}
	public static Vector3 PointOnPath(Vector3[] path, float percent) {
		float at = Mathf.Clamp(percent, 0, 1) * (path.Length - 1);
		int i = Math.Min((int)at, path.Length - 2);
		return Vector3.Lerp(path[i], path[i + 1], at - i);
	}

	static void Launch(GameObject target, Hashtable args, Kind kind) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = Number(args, "time", 1);
		tween.delay = Number(args, "delay", 0);
		tween.isLocal = kind == Kind.Scale || (args.ContainsKey("islocal") && (bool)args["islocal"]);
	}
	static float Number(Hashtable args, string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}
	Vector3 Pick(Vector3 current) {
		return new Vector3(Number(args, "x", current.x), Number(args, "y", current.y), Number(args, "z", current.z));
	}

	Vector3 position {
		get { return isLocal ? transform.localPosition : transform.position; }
		set { if (isLocal) transform.localPosition = value; else transform.position = value; }
	}

	void Begin() {
		begun = true;
		switch (kind) {
		case Kind.Move: from = position; to = Pick(from); break;
		case Kind.MoveBy: from = transform.localPosition; to = from + transform.localRotation * Pick(Vector3.zero); break;
		case Kind.Scale: from = transform.localScale; to = Pick(from); break;
		case Kind.Rotate:
			from = isLocal ? transform.localEulerAngles : transform.eulerAngles;
			to = Pick(from);
			to = new Vector3(from.x + Delta(from.x, to.x), from.y + Delta(from.y, to.y), from.z + Delta(from.z, to.z));
			break;
		case Kind.Value: from = new Vector3(Number(args, "from", 0), 0, 0); to = new Vector3(Number(args, "to", 0), 0, 0); break;
		default: from = position; to = Pick(Vector3.zero); break;
		}
	}
	static float Delta(float a, float b) { return ((b - a) % 360 + 540) % 360 - 180; }

	void Update() {
		if (delay > 0) { delay -= Time.deltaTime; return; }
		if (!begun) Begin();
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp(elapsed / time, 0, 1);
		// Any easetype other than linear, or none at all, gives an ease-out quad here, while
		// iTween itself offers many curves and defaults to easeOutExpo.
		float eased = args.ContainsKey("easetype") && args["easetype"].Equals(EaseType.linear) ? t : 1 - (1 - t) * (1 - t);
		Vector3 now = Vector3.Lerp(from, to, eased);
		switch (kind) {
		case Kind.Move: position = now; break;
		case Kind.MoveBy: transform.localPosition = now; break;
		case Kind.Scale: transform.localScale = now; break;
		case Kind.Rotate: if (isLocal) transform.localEulerAngles = now; else transform.eulerAngles = now; break;
		case Kind.Value: if (args.ContainsKey("onupdate")) gameObject.SendMessage((string)args["onupdate"], now.x, SendMessageOptions.DontRequireReceiver); break;
		// Shake and punch both become a sine wobble of 40 radians a second whose size falls
		// linearly to zero; iTween's shake instead moves by random offsets.
		default: position = from + to * ((1 - t) * Mathf.Sin(elapsed * 40)); break;
		}
		if (t < 1) return;
		// Only "loop" repeats here; iTween also has a pingPong loop type.
		if ((string)args["looptype"] == "loop") { elapsed = 0; return; }
		Destroy(this);
		if (args.ContainsKey("oncomplete")) {
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"], SendMessageOptions.DontRequireReceiver);
		}
	}
}
