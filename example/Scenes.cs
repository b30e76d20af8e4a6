using System;
using System.Collections.Generic;
using UnityEngine;

// The scenes' objects and the prefabs that Resources.Load hands out: the names, tags, children,
// colliders and inspector fields that the game's scripts look up.
public static class Scenes {
	static readonly string[] Species = { "Deer", "Boar", "Wolf", "Bear" };
	static readonly float[] TargetYaws = { 0, 13, -13, 26 };

	public static void Build(string name) {
		if (name == "MainMenu" || name == "More") Menu(name == "More");
		else if (name.StartsWith("Level")) Level(int.Parse(name.Substring(5)));
		else throw new ArgumentException("no scene named " + name);
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent ? parent.transform : null;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
	static TextMesh Text(string name, GameObject parent = null) { return Obj(name, parent).AddComponent<TextMesh>(); }
	static DialogButton Button(string name, GameObject parent = null, int tagging = 0) {
		DialogButton button = Obj(name, parent).AddComponent<DialogButton>();
		button.Tagging = tagging;
		return button;
	}
	static GameObject Box(GameObject go, float x, float y, float z) {
		go.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
		return go;
	}
	static T Asset<T>(string path) where T : UnityEngine.Object { return (T)Resources.Load(path, typeof(T)); }

	public static void Prefabs() {
		Engine.AddPrefab("Prefabs/Loading", Obj("Loading").AddComponent<Loading>().gameObject);
		GameObject bullet = Obj("SlowMotionBullet");
		bullet.AddComponent<Rigidbody>().isKinematic = true;
		bullet.AddComponent<SphereCollider>().radius = 0.2f;
		Obj("BulletCamera", bullet).AddComponent<Camera>().gameObject.SetActive(false);
		bullet.AddComponent<Bullet>();
		Engine.AddPrefab("SlowMotionBullet/SlowMotionBullet", bullet);
		foreach (string effect in new[] { "impactDirt", "impactWater" })
			Engine.AddPrefab("Models/BulletImpacts/Resources/effects/" + effect, Obj(effect).AddComponent<ParticleSystem>().gameObject);
		Engine.AddPrefab("BloodSplat/BloodSplat", Obj("BloodSplat"));
		GameObject detonator = Obj("Detonator");
		detonator.AddComponent<DetonatorForce>().power = 10;
		detonator.GetComponent<DetonatorForce>().radius = 5;
		Engine.AddPrefab("Detonator", detonator);
	}

	static void Menu(bool onMore) {
		Obj("HUDCamera").AddComponent<Camera>().tag = "HUDCamera";
		Obj("AdMob");
		GameObject main = Obj("MainMenuPanel");
		foreach (string name in new[] { "PlayButton", "MoreButton", "RateUsButton", "StoreButton", "FBlike", "GCLogin", "Achivements" })
			Button(name, main).tag = "Button";
		Obj("LockedMissionDialog").SetActive(false);
		GameObject rating = Obj("RatingDialog", main);
		rating.AddComponent<RatingDialog>();
		foreach (string name in new[] { "button_likeit", "button_notnow", "button_bug" }) Button(name, rating);
		main.AddComponent<MainMenuScript>().ratingDialog = rating;

		GameObject more = Obj("MorePanel");
		Text("text_total_cash", more);
		Text("text_total_rank", more);
		Button("Back Btn", more);
		GameObject offers = Obj("OfferButtons", more);
		for (int i = 1; i <= 4; i++) Button("Offer" + i, offers, i);
		more.AddComponent<MoreScene>().offerButtons = offers;

		SceneSwitcher switcher = Obj("SceneSwitcher").AddComponent<SceneSwitcher>();
		switcher.mainMenuScene = main;
		switcher.levelSelectionScene = Obj("LevelSelectionPanel");
		switcher.weaponSelectionScene = Obj("WeaponSelectionPanel");
		switcher.moreScene = more;
		switcher.levelSelectionScene.SetActive(false);
		switcher.weaponSelectionScene.SetActive(false);
		main.SetActive(!onMore);
		more.SetActive(onMore);
	}

	static void Level(int n) {
		// The HUD, seen by its own camera far below the world; the zoom wheel lies where the zoom
		// adjuster is drawn, around screen point (1045, 500).
		Obj("HUDCamera", null, 0, -1000, 0).AddComponent<Camera>().tag = "HUDCamera";
		Box(Obj("ZoomWheel", null, 5.85f, -998.56f, 10), 1.5f, 2, 1.5f);
		Obj("ZoomWheelObj", null, 0, -1000, 10).AddComponent<Animator>();
		Obj("Help");
		Obj("Scope").AddComponent<MeshRenderer>();
		Obj("BinocularScope");
		Obj("binocular").AddComponent<Animation>()["ZoomOut"].length = 0.5f;
		Obj("TimeBar");
		Obj("HeadshotText").AddComponent<MeshRenderer>();
		foreach (string name in new[] { "Text_Kill", "Text_Level", "Text_Score", "Bullet_Num", "Current_Bullet_Num" }) Text(name);
		Text("Text_Time").gameObject.AddComponent<Animator>().enabled = false;
		Button("PauseButton");
		Obj("Muzzle");
		Obj("Timer").AddComponent<GameTimer>();
		GameObject bars = Obj("HealthBars");
		GameObject[] healthBars = new GameObject[10];
		for (int i = 0; i < 10; i++) healthBars[i] = Obj("HealthBar" + (i + 1), bars);
		GameObject overlay = Obj("HudOverlay");
		overlay.AddComponent<GUITexture>().pixelInset = new Rect(20, 20, 200, 100);
		overlay.AddComponent<MultiresolutionObject>();

		// The objective dialog: its Begin button, text and price are children 1, 2 and 3.
		GameObject objective = Obj("GameObjectiveDialog");
		objective.tag = "GameObjectiveDialog";
		Obj("ObjectiveBg", objective);
		Button("BeginButton", objective);
		Text("ObjectiveText", objective);
		Text("ObjectivePrice", objective);

		GameObject pause = Obj("GamePauseDialog");
		GameObject pauseBg = Obj("PauseBg", pause);
		foreach (string name in new[] { "pause_resume_button", "pause_quit_button", "pause_restart_button" }) Button(name, pauseBg);
		Text("pause_objective_text", pauseBg);
		pause.AddComponent<GamePauseDialog>().pause_levelnum_text = Text("PauseLevelText", pauseBg);

		GameObject recommendation = Obj("GunRecommendation");
		GunRecommendationScript recommend = recommendation.AddComponent<GunRecommendationScript>();
		recommend.okButton = Button("RecommendOk", recommendation);
		recommend.equipButton = Button("RecommendEquip", recommendation);
		recommend.guns = Obj("RecommendedGuns", recommendation).transform;
		foreach (string gun in Enum.GetNames(typeof(WeaponSelectionScript.WeaponType))) Obj("Recommend" + gun, recommend.guns.gameObject).SetActive(false);

		GameObject over = Obj("GameOverDialog");
		over.AddComponent<AudioSource>().clip = Asset<AudioClip>("Sound/countdown");
		GameObject results = Obj("Results", over);
		results.AddComponent<AudioSource>().clip = Asset<AudioClip>("Sound/MissionFailed");
		results.AddComponent<AudioSource>().clip = Asset<AudioClip>("Sound/MissionComplete");
		Button("gameover_button_next", results).gameObject.AddComponent<SpriteRenderer>().transform.localPosition = new Vector3(1, 0, 0);
		Button("gameover_button_restart", results).transform.localPosition = new Vector3(-1, 0, 0);
		Button("gameover_button_mainmenu", results);
		foreach (string name in new[] { "text_headshot_value", "text_reward_value", "text_target_objective", "text_total_points_value", "text_kills_value" }) Text(name, results);
		Obj("gameover_failed_bg", over);
		Obj("gameover_complete_bg", over);
		over.AddComponent<GameOverDialog>().recommendationDialog = recommendation;

		World(n);

		// The player: the rig that aim turns, its camera, and the guns that GamePlay chooses from.
		GameObject player = Obj("Player", null, 0, 2.2f, 0);
		Obj("Main Camera", player).AddComponent<Camera>().tag = "MainCamera";
		Box(Obj("PlayerCollider", player), 2, 3, 2).tag = "PlayerCollider";
		GameObject holder = Obj("GunHolder", player, 0.3f, -0.3f, 0.5f);
		List<GameObject> weapons = new List<GameObject>();
		foreach (string gun in Enum.GetNames(typeof(WeaponSelectionScript.WeaponType))) {
			GameObject weapon = Obj(gun, holder);
			weapon.tag = "FPS";
			Animation animation = weapon.AddComponent<Animation>();
			foreach (string clip in new[] { "Idle", "Single_Shot", "Load", "Hold", "Delay", "Reload" }) animation[clip].length = 0.5f;
			animation["Load"].length = 1;
			animation["Reload"].length = 1.5f;
			animation["Reload"].endEvent = "AnimationEventComplete";
			animation["Reload"].endEventArg = "Reload";
			weapon.AddComponent<AudioSource>();
			GameObject nosel = Obj("Nosel", weapon, 0, 0, 1);
			Obj("GunModel", weapon).AddComponent<MeshRenderer>();
			FPS fps = weapon.AddComponent<FPS>();
			fps.nosel = nosel.transform;
			fps.crosshair = Asset<Texture2D>("Images/Gameplay/crosshair");
			fps.crosshair2 = Asset<Texture2D>("Images/Gameplay/crosshair2");
			fps.zoomAdjuster = Asset<Texture2D>("Images/Gameplay/zoomAdjuster");
			fps.sound_fire = Asset<AudioClip>("Sound/Guns/" + gun + "Fire");
			fps.healthBars = healthBars;
			weapon.SetActive(false);
			weapons.Add(weapon);
		}
		Obj("GamePlay").AddComponent<GamePlay>().playerWeaponsArray = weapons.ToArray();
	}

	// The ground, water, the animals and the things around them.
	static void World(int n) {
		GameObject ground = Obj("Ground", null, 0, -0.5f, 0);
		Box(ground, 400, 1, 400).tag = "Dirt";
		ground.layer = 9;
		Box(Obj("Water", null, 0, 0, 13), 8, 0.2f, 8).tag = "Water";
		Box(Obj("Area", null, 0, 0, -5), 10, 4, 2).AddComponent<Area>().tag = "Area";
		Obj("RunPath").AddComponent<RunScript>().tag = "RunPath";
		Box(Obj("Hurdle", null, 0, 0.5f, 45), 6, 1, 0.5f).AddComponent<HurdleDetection>();
		Box(Obj("OilTank", null, 15, 1, 40), 2, 2, 2).AddComponent<OilTank>();

		GameObject helicopter = Box(Obj("Helicopter", null, -40, 25, 80), 4, 2, 8);
		AudioClip falling = Asset<AudioClip>("Sound/HelicopterFallingDown");
		helicopter.AddComponent<AudioSource>().clip = falling;
		iTweenPath path = helicopter.AddComponent<iTweenPath>();
		path.pathName = "helipath";
		path.nodes.AddRange(new[] { new Vector3(-40, 25, 80), new Vector3(0, 30, 90), new Vector3(40, 25, 80), new Vector3(-40, 25, 80) });
		helicopter.AddComponent<ItweenMoveTest>().sound_helicopterFallingDown = falling;

		GameObject missile = Obj("Missile", null, 0, 10, 60);
		missile.AddComponent<Rigidbody>().isKinematic = true;
		missile.AddComponent<SphereCollider>();
		missile.AddComponent<MeshRenderer>();
		GameObject trail = Obj("SmokeTrail", missile);
		trail.SetActive(false);
		Obj("MissileCamera", missile).AddComponent<Camera>();
		Missile launched = missile.AddComponent<Missile>();
		launched.smoke_trail = trail;
		launched.prefab_detonator = (GameObject)Resources.Load("Detonator");

		// The level's targets ahead of the player, and one other animal that starts in the air.
		string target = LevelSelection.targetNames[n - 1].TrimEnd('&');
		int i = n - 1, kills = Math.Max(Math.Max(LevelSelection.normalKill[i], LevelSelection.headshotKill[i]), Math.Max(LevelSelection.headshotRowKill[i], LevelSelection.jumpKill[i]));
		List<GameObject> deer = new List<GameObject>();
		for (int k = 0; k < kills; k++) deer.Add(Animal(target == "Lion_Prefab" ? target : target + "_" + (k + 1), TargetYaws[k], 0));
		string otherSpecies = Array.Find(Species, s => s != target);
		GameObject other = Animal(otherSpecies + "_1", -26, 3);
		deer.Add(other);
		// A lion or wolf hunts the other animal.
		if (target == "Lion_Prefab" || target == "Wolf") {
			KillScript kill = deer[0].AddComponent<KillScript>();
			kill.killTime = 45;
			kill.huntingAnimal = deer[0];
			kill.target = other;
		}
		DeerMovementScript movement = Obj("deer movement").AddComponent<DeerMovementScript>();
		movement.deers = deer.FindAll(a => a.name.Contains("Deer")).ToArray();
		movement.doAlert = n == 6;
	}

	// An animal 30 m away at the yaw given: its model (child 0, with the body collider) and head.
	static GameObject Animal(string name, float yaw, float y) {
		GameObject animal = Obj(name, null, 30 * Mathf.Sin(yaw * Mathf.Deg2Rad), y, 30 * Mathf.Cos(yaw * Mathf.Deg2Rad));
		animal.tag = "Deer";
		GameObject body = Box(Obj(name + " Body", animal, 0, 1, 0), 1.5f, 1.5f, 2.5f);
		body.tag = "DeerCollider";
		body.AddComponent<Animation>();
		Box(Obj(name + " Head", body, 0, 1.2f, 0), 0.8f, 0.8f, 0.8f).tag = "DeerCollider";
		animal.AddComponent<Enemy>();
		GravityScript gravity = animal.AddComponent<GravityScript>();
		gravity.canUseGravity = true;
		gravity.originOffsetY = -0.2f;
		gravity.deadOriginOffset = new Vector3(0, -0.2f, 1);
		return animal;
	}
}
