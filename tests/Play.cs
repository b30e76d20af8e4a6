using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

// Drives the example's scenes as a player would.
static class Play {
	static Dictionary<FieldInfo, object> launch;

	// The scene as at a launch: the game's static state as the process began, read from fresh
	// preferences.
	public static void Start(string scene, bool android = false) {
		if (launch == null) {
			launch = new Dictionary<FieldInfo, object>();
			foreach (Type type in new[] { typeof(GameConstants), typeof(PelderixAdSdk.MelrovikAds) })
				foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
					if (!field.IsLiteral) launch[field] = field.GetValue(null);
		}
		foreach (KeyValuePair<FieldInfo, object> field in launch) field.Key.SetValue(null, field.Value);
		Host.Start(scene, android);
		GameConstants.SelectedWeaponName = PlayerPrefs.GetString("Selected Gun");
	}

	// A level after Begin, with play started.
	public static void Level(int n) {
		Start("Level" + n);
		Host.Wait(1);
		Host.Run("click BeginButton");
		Host.Wait(3);
	}

	// Runs the commands; returns what the game logged and the commands showed.
	public static string Run(params string[] commands) {
		return Log(() => {
			foreach (string command in commands) {
				string shown = Host.Run(command);
				if (shown != null) Console.WriteLine(shown);
			}
		});
	}
	public static string Log(Action action) {
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return log.ToString();
	}

	// A mouse drag of dx, dy pixels from the screen's centre, then two seconds for the aim and a
	// shot's recoil to settle.
	public static void Aim(int dx, int dy) {
		Run("mouse 640 400 down", "mouse " + (640 + dx) + " " + (400 + dy) + " drag", "mouse 640 400 up", "wait 2");
	}

	public static GameObject Find(string name) { return Host.Named(name); }
	public static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
	public static bool Active(string name) { return Find(name).activeInHierarchy; }
	public static FPS Gun() { return GameObject.FindGameObjectWithTag("FPS").GetComponent<FPS>(); }
	public static string Animation(string name) {
		UnityEngine.Animation animation = Find(name).GetComponent<UnityEngine.Animation>();
		return animation.isPlaying ? animation.playing.name : "stopped";
	}
	public static bool Failed() { return Active("gameover_failed_bg"); }
	public static bool Won() { return Active("gameover_complete_bg"); }
}
