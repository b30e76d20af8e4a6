using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

// The engine's part: it builds scenes, runs frames of 1/30 s, and turns commands into the taps,
// keys, mouse moves, contacts and messages the engine would deliver.
public static class Host {
	public const float Frame = 1f / 30;

	public static void Start(string scene, bool android) {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		// A level started directly plays with the gun that the main menu's first run selects; later
		// loads take their level number from the game.
		if (scene.StartsWith("Level")) {
			PlayerPrefs.SetString("Selected Gun", "Rifle");
			GameConstants.levelNo = int.Parse(scene.Substring(5));
		}
		Engine.buildScene = name => { Scenes.Build(name); Console.WriteLine("Loaded scene " + name); };
		Scenes.Prefabs();
		Application.loadedLevelName = scene == "More" ? "MainMenu" : scene;
		Scenes.Build(scene);
	}

	public static void Wait(float seconds) {
		for (int i = 0; i < Math.Round(seconds / Frame); i++) Engine.Step(Frame);
	}

	// The named object, an active one first.
	public static GameObject Named(string name) {
		GameObject found = GameObject.Find(name);
		return found ? found : Engine.objects.Find(go => go.name == name);
	}

	// Runs one command; returns what it shows, or null.
	public static string Run(string line) {
		List<string> w = new List<string>();
		foreach (Match m in Regex.Matches(line, "\"([^\"]*)\"|(\\S+)")) w.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
		GameObject go = w.Count > 1 ? Named(w[1]) : null;
		if (w.Count > 1 && !go && w[0] != "wait" && w[0] != "key" && w[0] != "mouse" && w[0] != "touch") return "no object named " + w[1];
		switch (w[0]) {
		case "wait": Wait(float.Parse(w[1])); return null;
		case "click":
			if (!go.activeInHierarchy) return w[1] + " is not active";
			go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			return null;
		case "key":
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
			Input.SetKey(key, true); Engine.Step(Frame);
			Input.SetKey(key, false); Engine.Step(Frame);
			return null;
		case "mouse":
			Vector3 to = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
			Input.mouseAxes = w[3] == "drag" ? new Vector2(to.x - Input.mousePosition.x, to.y - Input.mousePosition.y) : Vector2.zero;
			Input.mousePosition_ = to;
			Input.mouseDown = w[3] == "down";
			Input.mouseHeld = w[3] != "up";
			Engine.Step(Frame);
			return null;
		case "touch":
			// One touch for one frame; the engine's mouse position follows the touch, as on a phone.
			Vector3 at = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
			TouchPhase phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[3], true);
			Vector2 moved = phase == TouchPhase.Moved ? new Vector2(at.x - Input.mousePosition.x, at.y - Input.mousePosition.y) : Vector2.zero;
			Input.touches.Add(new Touch { phase = phase, position = at, deltaPosition = moved });
			Input.mousePosition_ = at;
			Engine.Step(Frame);
			Input.touches.Clear();
			return null;
		case "collide":
			GameObject other = Named(w[2]);
			if (!other) return "no object named " + w[2];
			Physics.Contact(go.GetComponentsInChildren<Collider>()[0], other.GetComponentsInChildren<Collider>()[0]);
			return null;
		case "send":
			if (w[2] == "StoreSuccessfullPurchaseEventListener") return "refused: only billing's answer reaches " + w[2];
			object arg = null;
			if (w.Count > 3) arg = Named(w[3]) ? (object)Named(w[3]) : w[3];
			object result = go.Send(w[2], arg, SendMessageOptions.RequireReceiver);
			return result == null ? null : w[2] + " returned " + result;
		case "show": return Show(go);
		case "prefs":
			StringBuilder prefs = new StringBuilder();
			foreach (KeyValuePair<string, object> p in PlayerPrefs.prefs) prefs.Append(p.Key + "=" + p.Value + "\n");
			return prefs.ToString().TrimEnd();
		}
		return "unknown command: " + line;
	}

	static string Show(GameObject go) {
		StringBuilder s = new StringBuilder(go.name + ": active=" + go.activeInHierarchy + " pos=" + go.transform.position + " rot=" + go.transform.eulerAngles);
		TextMesh text = go.GetComponent<TextMesh>();
		if (text) s.Append(" text=\"" + text.text + "\"" + (text.color.g == 0 ? " red" : ""));
		Animation animation = go.GetComponent<Animation>();
		if (animation) s.Append(" animation=" + (animation.isPlaying ? animation.playing.name : "stopped"));
		Camera camera = go.GetComponent<Camera>();
		if (camera) s.Append(" fov=" + camera.fieldOfView);
		GUITexture texture = go.GetComponent<GUITexture>();
		if (texture) s.Append(" inset=" + texture.pixelInset);
		foreach (AudioSource a in go.GetComponents<AudioSource>())
			if (a.isPlaying && a.clip) s.Append(" sound=" + a.clip.name.Substring(a.clip.name.LastIndexOf('/') + 1));
		return s.ToString();
	}
}
