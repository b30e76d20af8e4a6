/*
 * Runs one sniper level: Start reads the level's target, kill objectives, time limit and weapon
 * from LevelSelection tables indexed by levelNo - 1, then wires the dialog buttons, sounds and
 * on-screen controls. Static GameConstants flags (started, paused, game over, fire enabled) decide
 * which parts of Update run. Each frame, drag input becomes a smoothed, clamped rotation of the
 * grandparent transform, the mission clock counts down, and a fire press casts a ray from screen
 * centre that damages animals and decrements the objective counters. Play begins paused:
 * showObjective waits for BeginButton_OnClick, then playItLoad and startGame enable firing. Zoom
 * and reload steps hand off through isZoom, isReloading and enableZoomButtonClick, and the end
 * screens save cash and unlocked levels to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class FPS : MonoBehaviour
{

	/// <summary>
	/// Muzzle point: muzzle flashes and the slow-motion bullet spawn at its position and rotation,
	/// and blood splats are turned to face it.
	/// </summary>
	public Transform nosel;
	public GameObject LoadingBackground;

	public float fireRate = 0.5f;
	public float speed = 120.0f;

	public float sensitivityXMult = 1.0f;
	public float sensitivityYMult = 1.0f;
	/// <summary>
	/// Start sets both sensitivities to 13 on every platform, so these initial values are replaced
	/// before any input is read.
	/// </summary>
	private float sensitivityX = 3f;
	private float sensitivityY = 3f;
	/// <summary>
	/// Smoothing divisor for aiming: each frame the shown angle moves 1/delayMouse of the way to
	/// the target angle, scaled by Time.timeScale; with 3, a 30 degree gap closes to 20, then about
	/// 13.3.
	/// </summary>
	public float delayMouse = 3.0f;
	/// <summary>
	/// Aim limits in degrees, yaw between minX and maxX and pitch between minY and MaxY;
	/// SetPlayerLimits replaces them, and ClampAngle pushes any angle outside them to the nearer
	/// limit.
	/// </summary>
	private float minX = 290.0f;
	private float maxX = 359.0f;
	private float minY = -80.0f;
	private float MaxY = 70.0f;

	public GameObject prefab_timer;
	private int bulletSpeed = 130;

	/// <summary>
	/// Rounds left in the current magazine: each shot decrements it, and ReloadCompleteEvent
	/// refills it to the weapon's size, which totalBulletsPerMagazine keeps.
	/// </summary>
	public int bulletsPerMagazine = 30;
	/// <summary>
	/// Only read in sums: shots and automatic reloads are allowed while totalBullets +
	/// bulletsPerMagazine is above zero.
	/// </summary>
	public int totalBullets = 20;
	public int health = 10;
	/// <summary>
	/// Countdown that DoDamage spends before health is lost; once it drops below zero it restarts
	/// at 5, so after the first loss six more calls take each further health point.
	/// </summary>
	public int healthHitOffset = 1;
	private int pointsDivider = 1;
	/// <summary>
	/// Time.time before which no shot fires; the fire branch of Update sets it, and the reload
	/// button is also ignored until it passes.
	/// </summary>
	internal float nextFire;
	/// <summary>
	/// Cleared by the first shot, which swaps the background music and can start the deer running.
	/// </summary>
	private bool isFirstBullet = true;


	private bool doNoise = true;
	private bool enableZoomButtonClick = true;

	private GameObject objectiveDialog;
	private AudioSource audio_slowBullet;
	private AudioSource audio_weaponReload;
	private AudioSource audio_gamePlayBackgroundMusic;
	public AudioClip sound_fire;
	public AudioClip sound_load;
	AudioClip sound_explosion1;
	AudioClip sound_slowBullet;
	AudioClip sound_metalHit;
	AudioClip sound_buildingHit;
	AudioClip sound_reloadWeapon;
	AudioClip sound_reloadWeapon1;
	AudioClip sound_scoreCounter;
	AudioClip sound_gameplayBackgroundMusic;



	AnimationState storedState;
	private string achievement;

	private GUISkin timeFont;

	public GameObject[] Detonators;

	RaycastHit hit;
	RaycastHit hit2;
	Ray ray;
	Ray ray2;
	private bool isZoom = false;
	private bool isZooming = false;


	public Texture2D crosshair;
	public Texture2D crosshair2;
	public Texture2D selectedCrosshair;
	public Texture2D fireButton;
	public Texture2D zoomButton;
	public Texture2D reloadButton;

	public Texture2D bar_score;

	public	GUISkin	skin_text_score;
	Rect fireButtonRect;
	Rect zoomButtonRect;
	Rect reloadButtonRect;
	/// <summary>
	/// Recoil pitch offset added to rotationY: each shot sets it to 5, and each frame removes 1/20
	/// of it, so 5 becomes 4.75, then about 4.51.
	/// </summary>
	float stunY = 0.0f;
	/// <summary>
	/// rotationX and rotationY are the smoothed angles applied to the view; the temp pair are the
	/// targets that input and sway push.
	/// </summary>
	float rotationX = 0.0f;
	float rotationY = 0.0f;
	float rotationXtemp = 0.0f;
	float rotationYtemp = 0.0f;
	/// <summary>
	/// Per-frame drag amount written by OnTouchMoved; Update applies it once and then zeroes it, so
	/// a drag is not applied again on later frames.
	/// </summary>
	Vector2 mouseDirection;
	/// <summary>
	/// Base rotation of the grandparent transform; the yaw and pitch quaternions are multiplied
	/// onto it, so the angles are relative to the starting view.
	/// </summary>
	Quaternion originalRotation;
	private Vector3 previousPosition;
	/// <summary>
	/// Last finger y used by the zoom wheel; 0 means no sample yet, and OnTouchUp sets it back to
	/// 0.
	/// </summary>
	private float prevTouchPosY = 0;
	private float minutes;
	/// <summary>
	/// Whole seconds the game timer has counted; the time left is read as ss - seconds plus the
	/// minutes in mm.
	/// </summary>
	private int seconds;
	private SpriteRenderer d;
	private GameObject scope;
	private GameObject binocular_scope;
	private GameObject prefab_muzzle;
	private GameObject prefab_bullet;
	private GameTimer gameTimer;
	private bool isReloading = false;

	public Hashtable missionList;

	/// <summary>
	/// Remaining minutes and seconds of the mission clock, loaded from the level tables; Update
	/// moves 60 seconds from mm into ss each time a minute runs out, so mm * 60 + ss - seconds
	/// stays the true time left.
	/// </summary>
	int ss, mm;

	/// <summary>
	/// Objective counters come from the level tables and each one counts down as qualifying kills
	/// are made; the mission is won when their sum reaches zero.
	/// </summary>
	private int totalHeadshots = 0;
	private int normalKills = 0;
	private int headshotKill = 0;
	private int headshotsKillInRow = 0;
	private int jumpKill = 0;
	private int minutesTokill = 0;
	private int secondsTokill = 0;
	private int deersEscaped = 0;

	private GameObject objectiveText;

	GameOverDialog gameOverDialog;
	GamePauseDialog gamePauseDialog;
	DialogButton pauseButton;


	TextMesh text_kills;
	TextMesh text_time;
	TextMesh text_points;
	TextMesh pause_objective_text;

	public GameObject[] healthBars;
	GameObject Main_Text_Level;
	GameObject Main_Text_Score;
	Rect crossHairRect;


	private GameObject zoomBarButton;
	private bool isZoomBarButtonSelected = false;

	private GameObject kill_text = null;
	/// <summary>
	/// Denominator of the kill counter text, taken from the first nonzero objective in Start.
	/// </summary>
	private int totalKillsToMake = 0;


	private int killCount;
	private int pointsCount;


	AudioClip sound_buttonClick;

	/// <summary>
	/// Scope sway added to the aim targets each frame while zoomed; zeroed whenever the view leaves
	/// the zoom.
	/// </summary>
	float noisedeltaX, noisedeltaY;
	bool isGunRotated = false;

	Rect zoomAdjustRect;
	public Texture2D zoomAdjuster;
	private string targetName;
	private bool otherAnimalOption = false;
	/// <summary>
	/// Shots between bolt cycles for the weapon: currentLoadedBullets counts down per shot and, at
	/// zero, the Load animation plays and the counter is refilled from loadedBullets.
	/// </summary>
	int loadedBullets;
	int currentLoadedBullets;
	/// <summary>
	/// Sway amplitude from SetWeaponStats; 0 gives a still scope.
	/// </summary>
	float noiseValue;
	GameObject scoreBar;
	/// <summary>
	/// Set when a touch starts outside every control, and only then does a drag turn the view;
	/// isZoomAdjusterPressed marks a touch that began on a HUD collider.
	/// </summary>
	bool isTouchingPressed;
	bool isZoomAdjusterPressed;
	TextMesh bulletsText;
	TextMesh totalBulletsText;
	float totalBulletsPerMagazine;
	public Camera hudCam;
	float startLoadingDelay;
	bool isFiring;
	/// <summary>
	/// Position where the current look drag began, written by OnTouchDown.
	/// </summary>
	float sx;
	float sy;
	float maxOffsetX;
	float maxOffsetY;

	void Start ()
	{
		PelderixAdSdk.MelrovikAds.logScreen ("GamePlay Level" + GameConstants.levelNo);
		GameConstants.wasInGamePlay = true;
		// The gun's resting position is saved and the gun is pushed back to z -2.9; the MK11
		// branch of playItLoad puts it back at the saved position.
		gunOriginalPos = transform.localPosition;
		transform.localPosition=new Vector3(gunOriginalPos.x,gunOriginalPos.y,-2.9f);

		hudCam = GameObject.Find ("HUDCamera").camera;
		zoomWheel = GameObject.Find ("ZoomWheel");
		ZoomWheelObj = GameObject.Find("ZoomWheelObj");
		zoomWheel.SetActive(false);
		zoomWheelOriginalRot = zoomWheel.transform.localEulerAngles;
		// Levels count from 1, so level 1 reads element 0 of each LevelSelection table.
		targetName = LevelSelection.targetNames [GameConstants.levelNo - 1];
		// A name containing '&' loses its last character and sets otherAnimalOption, which stops
		// kills of other animals from failing the mission; for example "Deer&" becomes "Deer".
		if (targetName.Contains ("&")) {
			otherAnimalOption=true;
			targetName = targetName.Remove (targetName.Length-1);
			print(targetName);
		}

		if(Application.platform != RuntimePlatform.Android || Application.platform != RuntimePlatform.IPhonePlayer)
		{
			sensitivityX = 15.0f;
			sensitivityY = 15.0f;
		}
		// These assignments come after the platform check and override it, so aiming uses 13
		// everywhere.
		sensitivityX = 13f;
		sensitivityY = 13f;
		GameConstants.gameComplete = false;
		scoreBar = GameObject.Find ("TimeBar");
		GameConstants.Reset ();
		//set kill objectives

		normalKills = LevelSelection.normalKill [GameConstants.levelNo - 1];
		headshotKill = LevelSelection.headshotKill [GameConstants.levelNo - 1];
		headshotsKillInRow = LevelSelection.headshotRowKill [GameConstants.levelNo - 1];
		jumpKill = LevelSelection.jumpKill [GameConstants.levelNo - 1];
		minutesTokill = LevelSelection.minutesToKill [GameConstants.levelNo - 1];
		secondsTokill = LevelSelection.secondsToKill [GameConstants.levelNo - 1];
		deersEscaped = 0;

		GameConstants.currentObjectiveText = LevelSelection.missionObjectives [GameConstants.levelNo - 1];
		GameConstants.currentObjectivePrice = LevelSelection.missionPrice [GameConstants.levelNo - 1];
		ss = LevelSelection.timeSeconds [GameConstants.levelNo - 1];
		mm = LevelSelection.timeMinutes [GameConstants.levelNo - 1];

		// The counter text uses the first nonzero objective in the order normal, headshot,
		// headshot-in-row, jump; for example normal 0 and headshot 3 give "0/3". If all are zero
		// the jump count (0) is used.
		if (normalKills > 0) {
			totalKillsToMake = normalKills;
		} else if (headshotKill > 0) {
			totalKillsToMake = headshotKill;
		} else if (headshotsKillInRow > 0) {
			totalKillsToMake = headshotsKillInRow;
		} else {
			totalKillsToMake = jumpKill;
		}

		totalHeadshots = 0;

		missionList = new Hashtable ();
		missionList.Add ("l1m1", 10);
		missionList.Add ("l1m2", 25);
		missionList.Add ("l1m3", 30);

		missionList.Add ("l2m1", 20);
		missionList.Add ("l2m2", 30);
		missionList.Add ("l2m3", 40);

		missionList.Add ("l3m1", 15);
		missionList.Add ("l3m2", 30);
		missionList.Add ("l3m3", 35);

		GameConstants.isShowingObjective = true;

		// Every Area- and RunPath-tagged object gets a reference to this component through
		// SetPlayer.
		GameObject[] healths = GameObject.FindGameObjectsWithTag ("Area");
		for (int k=0; k<healths.Length; k++) {
			Area area = healths [k].GetComponent<Area> ();
			area.SetPlayer (transform.gameObject.GetComponent<FPS> ());
		}
		healths = GameObject.FindGameObjectsWithTag ("RunPath");
		for (int k=0; k<healths.Length; k++) {
			RunScript scri = healths [k].GetComponent<RunScript> ();
			scri.SetPlayer (transform.gameObject.GetComponent<FPS> ());
		}
		// Lifetime kills and cash are loaded from PlayerPrefs with 0 as the default for a first
		// run.
		GameConstants.totalKills = PlayerPrefs.GetInt ("totalkills", 0);
		GameConstants.totalCash = PlayerPrefs.GetInt ("totalcash", 0);
		GameObject headshot = GameObject.Find ("HeadshotText").gameObject;
		// Alpha 0 hides the headshot text until something else fades it in.
		headshot.renderer.material.color = new Color (1, 1, 1, 0);

		gamePauseDialog = GameObject.Find ("GamePauseDialog").GetComponent<GamePauseDialog> ();
		gameOverDialog = GameObject.Find ("GameOverDialog").GetComponent<GameOverDialog> ();
		objectiveText = GameObject.Find ("ObjectiveText");
		pauseButton = GameObject.Find ("PauseButton").GetComponent<DialogButton> ();
		// Dialog buttons call back through TouchDown_Click_Event. The game-over next button starts
		// wired to QuitButton_OnClick, and MissionSuccessfull rewires it to
		// nextMissionButton_OnClick.
		pauseButton.TouchDown_Click_Event += PauseButton_OnClick;

		gamePauseDialog.pause_resume_button.TouchDown_Click_Event += ResumeGameButton_OnClick;
		gamePauseDialog.pause_quit_button.TouchDown_Click_Event += QuitButton_OnClick;
		gamePauseDialog.pause_restart_button.TouchDown_Click_Event += RestartButton_OnClick;
		gameOverDialog.nextButton.TouchDown_Click_Event += QuitButton_OnClick;
		gameOverDialog.restartButton.TouchDown_Click_Event += RestartButton_OnClick;
		gameOverDialog.mainmenuButton.TouchDown_Click_Event += MainMenuButton_OnClick;

		gameOverDialog.SetTargetObjectiveText (GameConstants.currentObjectiveText);
		gamePauseDialog.SetTargetObjectiveText (GameConstants.currentObjectiveText);


		// The loading overlay is created hidden; the scene-change handlers activate it and send it
		// SyncLoadLevel, and while it is active OnGUI draws no controls.
		LoadingBackground = Instantiate (Resources.Load ("Prefabs/Loading", typeof(GameObject))) as GameObject;
		LoadingBackground.SetActive (false);

		// The prefab asset itself is deactivated, so copies made at the final kill start inactive
		// until bullet.SetActive(true).
		prefab_bullet = Resources.Load ("SlowMotionBullet/SlowMotionBullet", typeof(GameObject)) as GameObject;
		prefab_bullet.SetActive (false);


		kill_text = GameObject.Find ("Text_Kill");
		TextMesh ktext = kill_text.GetComponent<TextMesh> ();

		ktext.text = "0/" + totalKillsToMake;
		selectedCrosshair = crosshair;

		// The crosshair is scaled to 1/1.2 of its size; the vertical offset is divided by 1.16
		// instead of 1.2, so the rectangle sits slightly above exact centre.
		crossHairRect = new Rect (Screen.width / 2 - Utils.getX (selectedCrosshair.width) / 2 / 1.2f, Screen.height / 2 - Utils.getY (selectedCrosshair.height) / 2 / 1.16f, Utils.getX (selectedCrosshair.width) / 1.2f, Utils.getY (selectedCrosshair.height) / 1.2f);

		Main_Text_Level = GameObject.Find ("Text_Level");
		Main_Text_Score = GameObject.Find ("Text_Score");

		Main_Text_Score.GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("totalcash", 0).ToString ("n0");
		Main_Text_Level.GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("totalrank", 0) + "";
		// This overwrites the rank text set on the line above, so the level label shows the level
		// number.
		Main_Text_Level.GetComponent<TextMesh> ().text = GameConstants.levelNo + "";

		Main_Text_Level.SetActive (false);
		Main_Text_Score.SetActive (false);
		pause_objective_text = GameObject.Find ("pause_objective_text").GetComponent<TextMesh> ();
		pause_objective_text.gameObject.SetActive (false);
		sound_buttonClick = Resources.Load ("Sound/Button Click2", typeof(AudioClip)) as AudioClip;

		//timer
		text_time = GameObject.Find ("Text_Time").GetComponent<TextMesh> ();
		prefab_timer = GameObject.Find ("Timer");

		gamePauseDialog.Hide ();
		gameOverDialog.Hide ();
		Screen.orientation = ScreenOrientation.Landscape;

		sound_load = Resources.Load ("Sound/Guns/gunload", typeof(AudioClip)) as AudioClip;
		sound_explosion1 = Resources.Load ("Sound/NearExplosionA", typeof(AudioClip)) as AudioClip;
		sound_slowBullet = Resources.Load ("Sound/Slow Bullet shoot sound effect1", typeof(AudioClip)) as AudioClip; 
		sound_reloadWeapon = Resources.Load ("Sound/Gun Loading", typeof(AudioClip)) as AudioClip;
		sound_reloadWeapon1 = Resources.Load ("Sound/Gun Loading1", typeof(AudioClip)) as AudioClip;
		sound_scoreCounter = Resources.Load ("Sound/countdown", typeof(AudioClip)) as AudioClip;
		sound_gameplayBackgroundMusic = Resources.Load ("Sound/EnvironmentSound", typeof(AudioClip)) as AudioClip;



		fireButton = Resources.Load ("Images/Gameplay/Fire", typeof(Texture2D)) as Texture2D;
		zoomButton = Resources.Load ("Images/Gameplay/Zoom", typeof(Texture2D)) as Texture2D;
		reloadButton = Resources.Load ("Images/Gameplay/Reload", typeof(Texture2D)) as Texture2D;
		timeFont = Resources.Load ("GUISkins/TimeFont", typeof(Texture2D)) as GUISkin;

		prefab_muzzle = GameObject.Find ("Muzzle");

		audio_slowBullet = gameObject.AddComponent<AudioSource> ();
		audio_slowBullet.clip = sound_slowBullet;
		audio_slowBullet.playOnAwake = false;
		audio_slowBullet.Stop ();
		audio_slowBullet.loop = false;
		audio_slowBullet.volume = 2;
		audio_slowBullet.rolloffMode = AudioRolloffMode.Linear;

		audio_weaponReload = gameObject.AddComponent<AudioSource> ();
		audio_weaponReload.clip = sound_reloadWeapon1;
		audio_weaponReload.playOnAwake = false;
		audio_weaponReload.Stop ();
		audio_weaponReload.loop = false;
		audio_weaponReload.volume = 1f;
		audio_weaponReload.rolloffMode = AudioRolloffMode.Linear;

		audio_gamePlayBackgroundMusic = gameObject.AddComponent<AudioSource> ();
		audio_gamePlayBackgroundMusic.clip = sound_gameplayBackgroundMusic;
		audio_gamePlayBackgroundMusic.playOnAwake = true;
		audio_gamePlayBackgroundMusic.Play ();
		audio_gamePlayBackgroundMusic.loop = true;
		audio_gamePlayBackgroundMusic.rolloffMode =AudioRolloffMode.Linear;

		// Control rectangles are in GUI coordinates with the origin at top left, the same space
		// isInBounds converts touches into; startGame later moves the fire button's x leftwards by
		// its width plus 40.
		fireButtonRect = new Rect (Screen.width - Utils.getX (20), Screen.height - Utils.getY (fireButton.height + 8 + 20), Utils.getY (fireButton.width + 40), Utils.getY (fireButton.height + 40));
		zoomButtonRect = new Rect (Utils.getX (0), Screen.height - Utils.getY (zoomButton.height - 10), Utils.getY (zoomButton.width), Utils.getY (zoomButton.height));
		zoomAdjustRect = new Rect (Screen.width / 2 + Utils.getX (240), Screen.height - Utils.getY (530 - zoomAdjuster.height / 2), Utils.getX (zoomAdjuster.width), Utils.getY (zoomAdjuster.height));
		reloadButtonRect = new Rect (Screen.width - Utils.getX (reloadButton.width - 45), Screen.height - Utils.getY (reloadButton.height + 105), Utils.getY (reloadButton.width - 60), Utils.getY (reloadButton.height - 60));

		scope = GameObject.Find ("Scope").gameObject;
		// The scope's z scale is set equal to its x scale.
		scope.transform.localScale = new Vector3 (scope.transform.localScale.x, scope.transform.localScale.y, scope.transform.localScale.x);
		binocular_scope = GameObject.Find ("BinocularScope").gameObject;
		scope.SetActive (false);
		ZoomWheelObj.SetActive (false);

		selectedCrosshair = crosshair;


		// A GameTimer is made from the Timer scene object with duration 4; Update reads elapsed
		// seconds from it, and the pause and resume handlers stop and restart it.
		gameTimer = CreateTimer (4);


		// Weapon table passed to SetWeaponStats as fire rate, magazine size, shot animation speed,
		// shot clip, shots per bolt cycle and sway. For example the Rifle has 5 rounds and cycles
		// after every shot, while the Mini has 30 rounds, cycles every 6 and has no sway.
		if(GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.Rifle.ToString())
		{
			SetWeaponStats(2.0f, 5, 1f, "Single_Shot",1,0.1f);
			startLoadingDelay=0.1f;
			
		}else if(GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.Dragonov.ToString())
		{
			SetWeaponStats(1.7f, 8, 1f, "Single_Shot",2,0.07f);
			startLoadingDelay=0.25f;
		}else if(GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.MK11.ToString())
		{
			SetWeaponStats(1.5f, 10, 1f, "Single_Shot",3,0.055f);
			startLoadingDelay=0.2f;
		}else if(GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.Hawk.ToString())
		{
			SetWeaponStats(1.2f, 15, 1f, "Single_Shot",4,0.03f);
			startLoadingDelay=0.6f;
		}else if(GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.Mini.ToString())
		{
			SetWeaponStats(0.4f, 30, 6f, "Single_Shot",6,0.00f);
			startLoadingDelay=0.6f;
			animation["Single_Shot"].speed=1f;
		}

		// The starting rotation and local position of the grandparent transform are kept as the
		// base for aiming and for resetPosition after a shake.
		originalRotation = transform.parent.parent.rotation;
		previousPosition = transform.parent.parent.localPosition;


		animation.Stop ();
		Utils.makeMultiresObject (objectiveText.transform);

		objectiveText.GetComponent<TextMesh> ().text = GameConstants.currentObjectiveText;

		help = GameObject.Find ("Help");
		help.SetActive (false);
		// Order matters: the gun animation plays, the timer starts and isGameStarted is set, the
		// pause button is hidden, and showObjective then pauses the timer and play until the begin
		// button is pressed.
		ObjectiveDisplayCompleted ();
		StartGameNowEvent (1);
		this.pauseButton.gameObject.SetActive (false);
		showObjective ();
	}

	public void ObjectiveDisplayCompleted ()
	{
		animation.Play ();
	}
	/// <summary>
	/// Called with the finished clip's name; only "Reload" is handled, and it completes the reload
	/// through ReloadCompleteEvent.
	/// </summary>
	public void AnimationEventComplete(string name){
		if (name == "Reload") {
			ReloadCompleteEvent (0);
		}
	}
	/// <summary>
	/// Sets both the magazine size and its current count, starts the shot cycle full, writes the
	/// HUD bullet texts and hides them until startGame shows them; the "Bullet_Num" and
	/// "Current_Bullet_Num" objects must exist when it runs.
	/// </summary>
	public void SetWeaponStats (float fireRate_, int bulletsPerMagazine_, float animationSpeed, string animationName,int _loadedBullets,float _noiseValue)
	{
		fireRate = fireRate_;
		noiseValue=_noiseValue;
		loadedBullets = _loadedBullets;
		bulletsPerMagazine = bulletsPerMagazine_;
		animation [animationName].speed = animationSpeed;
		totalBulletsPerMagazine = bulletsPerMagazine;
		currentLoadedBullets = loadedBullets;
		totalBulletsText = GameObject.Find ("Bullet_Num").GetComponent<TextMesh> ();
		totalBulletsText.text = "/" + bulletsPerMagazine;
		bulletsText = GameObject.Find ("Current_Bullet_Num").GetComponent<TextMesh> ();
		bulletsText.text = "" + bulletsPerMagazine;
		totalBulletsText.gameObject.SetActive (false);
		bulletsText.gameObject.SetActive (false);
	}

	public void SetPlayerLimits (float minX_, float maxX_, float minY_, float maxY_)
	{
		minX = minX_;
		maxX = maxX_;
		minY = minY_;
		MaxY = maxY_;
	}

	/// <summary>
	/// Returns true when the kill took longer than the objective allows, and false when the level
	/// has no objective time. Example: a 3:00 level with a 1:00 objective gives objective = 180 -
	/// 60 = 120, so the check fails once fewer than 120 seconds are left, that is once more than 60
	/// have been used.
	/// </summary>
	public bool checkMissionTime ()
	{
		if (minutesTokill + secondsTokill > 0) {
			 
			// mm and ss are the countdown values that Update shifts each minute, so this sum is
			// the time left.
			int time_left = mm * 60 + (ss - seconds);
			int time_level=LevelSelection.timeMinutes [GameConstants.levelNo - 1] * 60 + LevelSelection.timeSeconds [GameConstants.levelNo - 1];
			int objective_time=(minutesTokill*60 + secondsTokill);
			int objective=time_level-objective_time;
			return objective>time_left;
		} else {
			return false;
		} 
	}

	/// <summary>
	/// The delay lets the kill play out before the failure screen appears, unless the mission has
	/// ended meanwhile.
	/// </summary>
	IEnumerator ShowMissionFailed(float delay){
		yield return new WaitForSeconds(delay);
		if (!GameConstants.isGameOver) {
			GameConstants.isGameOver = true;
			MissionFailed();
		}
	}
	/// <summary>
	/// Stops the clock, blocks firing and leaves the scope view.
	/// </summary>
	public void playerGoAttacked ()
	{
		gameTimer.Pause ();
		GameConstants.isFireEnabled = false;
		zoomOut ();

	}

	/// <summary>
	/// Failure screen: stops music and HUD, pauses every Deer- and Running-tagged enemy, stops the
	/// timer and shows the game-over dialog with a reward of 0, then sets isGameOver.
	/// </summary>
	public void MissionFailed ()
	{
			audio_gamePlayBackgroundMusic.Stop ();
		scope.SetActive (false);
		zoomOut ();
		ZoomWheelObj.SetActive(false);
		if (help.activeSelf) {
			help.SetActive (false);
		}
		PelderixAdSdk.MelrovikAds.logScreen ("GamePlay Level" + GameConstants.levelNo + "Mission Failed");

		totalBulletsText.gameObject.SetActive (false);
		bulletsText.gameObject.SetActive (false);
		scoreBar.SetActive(false);

		GameConstants.isAttacked = false;
		GameConstants.gameComplete = false;


		GameObject[] deers = GameObject.FindGameObjectsWithTag ("Deer");
		for (int i=0; i<deers.Length; i++) {
			Enemy enemy = deers [i].GetComponent<Enemy> ();
			enemy.pauseAnimations ();
		}
		GameObject[] runningDeers = GameObject.FindGameObjectsWithTag ("Running");
		for (int i=0; i<runningDeers.Length; i++) {
			Enemy enemy = runningDeers [i].GetComponent<Enemy> ();
			enemy.pauseAnimations ();
		}
		gameTimer.Pause ();
		text_time.gameObject.SetActive (false);

		
		gameOverDialog.SetHeadshotText (totalHeadshots);

		// Kills made is the target count minus what is still owed; for example 5 to make with 2
		// left gives 3.
		int killsMade = totalKillsToMake - (normalKills + headshotKill + headshotsKillInRow + jumpKill);
		gameOverDialog.SetRewardValue (0 + "");
		gameOverDialog.SetTotalPoints (GameConstants.totalCash.ToString ("n0"));
		gameOverDialog.SetTotalKills (killsMade);
		gameOverDialog.Show (false);
		Main_Text_Level.SetActive (true);
		Main_Text_Score.SetActive (true);
		GameConstants.isGameOver = true;
		pauseButton.gameObject.SetActive (false);
		gameObject.animation.Stop ();


		// On failure the next and restart buttons swap places; the next button here still leads to
		// QuitButton_OnClick.
		GameObject btn_next=GameObject.Find("gameover_button_next");
		Vector3 temp_next_btn_position=btn_next.transform.position;
		GameObject btn_restart=GameObject.Find("gameover_button_restart");
		btn_next.transform.position=btn_restart.transform.position;
		btn_restart.transform.position=temp_next_btn_position;
		
		// The result panel slides to the resolution-adjusted x over 0.6 seconds, starting after
		// 0.3 seconds.
		float destX=Utils.getMultiResX(2.57f);
		iTween.MoveTo (gameOverDialog.result.gameObject, iTween.Hash ("x", destX, "time", 0.6f, "islocal", true, "delay", 0.3f));
		showAdsOnGameover ();

	}


	/// <summary>
	/// Success screen. The time objective is checked first, so a kill made too slowly goes down the
	/// failure path and returns before any cash is added or levels unlocked.
	/// </summary>
	public void MissionSuccessfull ()
	{
			audio_gamePlayBackgroundMusic.Stop ();
		totalBulletsText.gameObject.SetActive (false);
		bulletsText.gameObject.SetActive (false);
		ZoomWheelObj.SetActive(false);
						
		GameConstants.isGameCompleted = false;
		PelderixAdSdk.MelrovikAds.logScreen ("GamePlay Level" + GameConstants.levelNo + "Mission Complete");


		if (checkMissionTime ()) {
								GameConstants.isGameOver = true;
								MissionFailed ();
								return;
						}

		GameObject[] deers = GameObject.FindGameObjectsWithTag ("Deer");
		for (int i=0; i<deers.Length; i++) {
			Enemy enemy = deers [i].GetComponent<Enemy> ();
			enemy.pauseAnimations ();
		}
		
		GameConstants.gameComplete = false;
		// The level's price is added to the cash total here and saved to PlayerPrefs further down.
		GameConstants.totalCash += GameConstants.currentObjectivePrice;
		
		/*achievements section*/
		if (Application.platform == RuntimePlatform.Android) {
			UnityEngine.Debug.Log ("Unity : achievement unlocked  "+GameConstants.levelNo);
			if (GameConstants.levelNo == 3) {
				UnityEngine.Debug.Log ("Unity : achievement unlocked");
				achievement = GooglePlayCenterWrapper.achievement_1;
				UnlockAchievement ();
			} else if (GameConstants.levelNo == 7) {
				achievement = GooglePlayCenterWrapper.achievement_2;
				UnlockAchievement ();
			} else if (GameConstants.levelNo == 11) {
				achievement = GooglePlayCenterWrapper.achievement_3;
				UnlockAchievement ();
			} else if (GameConstants.levelNo == 15) {
				achievement = GooglePlayCenterWrapper.achievement_4;
				UnlockAchievement ();
			} else if (GameConstants.levelNo == 20) {
				achievement = GooglePlayCenterWrapper.achievement_5;
				UnlockAchievement ();
			}
		} 

		

						GameConstants.isGameOver = true;
						// The next button's handler is switched from quit to loading the next
						// mission.
						gameOverDialog.nextButton.TouchDown_Click_Event -= QuitButton_OnClick;
						gameOverDialog.nextButton.TouchDown_Click_Event += nextMissionButton_OnClick;
						gameOverDialog.SetTotalPoints (GameConstants.totalCash.ToString ("n0"));
						gameOverDialog.SetHeadshotText (totalHeadshots);

						gameOverDialog.SetRewardValue (GameConstants.currentObjectivePrice.ToString ("n0"));
						gameOverDialog.SetTotalKills (totalKillsToMake);
						gameOverDialog.Show (true);
						Main_Text_Level.SetActive (true);
						Main_Text_Score.SetActive (true);
						Main_Text_Score.GetComponent<TextMesh> ().text = GameConstants.totalCash.ToString ("n0");
						text_time.gameObject.SetActive (false);
						scope.SetActive (false);

						selectedCrosshair = crosshair;
						this.pauseButton.gameObject.SetActive (false);
						if(GameObject.Find("TimeBar")!=null)
						GameObject.Find("TimeBar").SetActive(false);
		
		// The next button is given the "next" sprite and its scale is reset to 1.
		GameObject btn_next=GameObject.Find("gameover_button_next");
		SpriteRenderer _sprite = btn_next.transform.GetComponent<SpriteRenderer>();
		_sprite.sprite = Resources.Load("Images/GameOver/next", typeof(Sprite)) as Sprite;
		btn_next.transform.localScale=new Vector3(1f,1f,1f);

		PlayerPrefs.SetInt ("totalcash", GameConstants.totalCash);

		// Unlocks at most up to 20 levels. Finishing the newest level raises the count: with 3
		// unlocked, finishing level 3 stores 4 unlocked and next level 4. Replaying an older level
		// only sets next level to the current unlocked count.
		if (PlayerPrefs.GetInt ("unlockedlevels") < 20) {
						UnityEngine.Debug.Log ("next Level "+(GameConstants.levelNo+1));							
			if ((GameConstants.levelNo + 1) > PlayerPrefs.GetInt ("unlockedlevels", 1)) {
				int last_unlocked = PlayerPrefs.GetInt ("unlockedlevels", 1);
				PlayerPrefs.SetInt ("unlockedlevels", (last_unlocked + 1));
				PlayerPrefs.SetInt ("nextlevel", (GameConstants.levelNo + 1));
				PlayerPrefs.Save ();
			} else {
				PlayerPrefs.SetInt ("nextlevel", PlayerPrefs.GetInt ("unlockedlevels", 1));
				PlayerPrefs.Save ();
			}
		}

		float destX = Utils.getMultiResX(2.57f);
		print("wm clsk lkds lvkdsv sdl    "+destX);
		iTween.MoveTo (gameOverDialog.result.gameObject, iTween.Hash ("x", destX, "time", 0.6f, "islocal", true, "delay", 0.3f));
		showAdsOnGameover ();

	}

	public void showAdsOnGameover ()
	{
	}


	/// <summary>
	/// Unlocks the achievement stored in the achievement field when signed in; otherwise it starts
	/// sign-in, and onSignInSucceededEventListener unlocks the same stored achievement afterwards.
	/// </summary>
	public void UnlockAchievement ()
	{
		if (GooglePlayCenterWrapper.isSignedIn ()) {
			GooglePlayCenterWrapper.unlockAchievement (achievement);
			GooglePlayCenterWrapper.showAcievements ();
		} else {
			GooglePlayCenterWrapper.beginSignIn ();
		}
	}
	public void onSignInSucceededEventListener ()
	{
		GooglePlayCenterWrapper.unlockAchievement (achievement);
		GooglePlayCenterWrapper.showAcievements ();
	}

	/// <summary>
	/// Restores normal time, counts a finished level in the ad and rating counters, then loads the
	/// following level scene, or the main menu after level 20.
	/// </summary>
	public void nextMissionButton_OnClick (GameObject sender)
	{
		Time.timeScale = 1;
		PelderixAdSdk.MelrovikAds.logScreen ("GamePlay Level" + GameConstants.levelNo + "Next Mission");
		
		GameConstants.Action = 1;
		PlayButtonSound ();
			
		LoadingBackground.SetActive (true);
		GameConstants.Reset ();
		PlayerPrefs.SetInt ("ad_flag", PlayerPrefs.GetInt ("ad_flag", 0) + 1); //increcrease the level complete count for showing ads
		PlayerPrefs.SetInt ("rateus", PlayerPrefs.GetInt ("rateus", 0) + 1);
		PlayerPrefs.Save ();
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			FlurryAgent.Instance.logEvent ("Maine Menu Button Click");
				}
		if (GameConstants.levelNo < 20) {
			GameConstants.levelNo++;
			LoadingBackground.SendMessage ("SyncLoadLevel", "Level" + (GameConstants.levelNo));
		} else {
			LoadingBackground.SendMessage ("SyncLoadLevel", "MainMenu");
		}

	}

	/// <summary>
	/// Replaces the reload clip with the one named after the weapon plus "Starting" and plays it
	/// after the given delay in seconds.
	/// </summary>
	public void StartLoadingWeapon (float delay)
	{
		sound_reloadWeapon1 = Resources.Load ("Sound/" + GameConstants.SelectedWeaponName + "Starting", typeof(AudioClip)) as AudioClip;

		audio_weaponReload.Stop ();
		audio_weaponReload.clip = sound_reloadWeapon1;
		audio_weaponReload.PlayDelayed (delay);
	}


	/// <summary>
	/// Starts the game timer and marks the level as started, which lets Update run its timer and
	/// input code.
	/// </summary>
	public void StartGameNowEvent (int s)
	{
		gameTimer.StartTime ();
		GameConstants.isGameStarted = true;
	}

	/// <summary>
	/// While zoomed, turning fire back on restores the scope overlay and the scope crosshair and
	/// hides the zoom wheel object.
	/// </summary>
	public void SetFireEnable (bool e)
	{
		GameConstants.isFireEnabled = e;
		if (isZoom) {
			scope.SetActive (true);
			selectedCrosshair = crosshair2;
			ZoomWheelObj.SetActive(false);
		}
	}

	/// <summary>
	/// Pauses only a running game: HUD hidden, dialog shown, timer, shot sound, reload sound and
	/// Areas paused. The interstitial request sits outside the check, so it runs on every call,
	/// including the Escape key path in Update.
	/// </summary>
	public void PauseButton_OnClick (GameObject sender)
	{
		if (!GameConstants.isGamePaused && !GameConstants.isGameOver) {

			totalBulletsText.gameObject.SetActive (false);
			bulletsText.gameObject.SetActive (false);
			scoreBar.SetActive(false);

			PlayButtonSound ();
			GameConstants.isGamePaused = true;
			gamePauseDialog.Show ();
			pause_objective_text.gameObject.SetActive (true);
			Main_Text_Level.SetActive (true);
			Main_Text_Score.SetActive (true);
			text_time.gameObject.SetActive (true);
			gameTimer.Pause ();
			if (audio_slowBullet.isPlaying) {
				audio_slowBullet.Stop ();
			}
			if (audio_weaponReload.isPlaying) {
				audio_weaponReload.Pause ();
			}
			
			GameObject[] healths = GameObject.FindGameObjectsWithTag ("Area");
			
			for (int k=0; k<healths.Length; k++) {
				Area area = healths [k].GetComponent<Area> ();
				area.Pause ();
			}
		}
		PelderixAdSdk.MelrovikAds.getInterestitial ("Pause", "pictureZone");
	}

	/// <summary>
	/// Shows the objective dialog with play paused. With no IntroAnimals object the view starts in
	/// the binocular scope at field of view 30 with isZoom and doNoise set, which lets the first
	/// block of Update sway and steer the view while paused.
	/// </summary>
	public void showObjective ()
	{
		if (!GameObject.Find ("IntroAnimals")) {
			isZoom = true;
			doNoise = true;
			binocular_scope.SetActive (true);
			Camera.main.fieldOfView = 30;
			scoreBar.SetActive(false);
		} else {
			binocular_scope.SetActive (false);
		}
		GameConstants.isGamePaused = true;
		GameConstants.isFireEnabled = false;
		GameConstants.isShowingObjective = true;
		
		gameTimer.Pause ();
		GameObject[] healths = GameObject.FindGameObjectsWithTag ("Area");
		objectiveDialog = GameObject.FindGameObjectWithTag ("GameObjectiveDialog");
		// The objective dialog's children are read by index: 1 is the begin button, 2 the
		// objective text and 3 the price.
		DialogButton beginButton = objectiveDialog.transform.GetChild (1).GetComponent<DialogButton> ();
		beginButton.TouchDown_Click_Event += BeginButton_OnClick;
		// The begin button keeps punching sideways on a loop to draw attention.
		iTween.PunchPosition(beginButton.gameObject, iTween.Hash("x",0.5f,"time", 1,"delay",0.4f,"looptype","loop","easetype",iTween.EaseType.easeOutQuad));
		TextMesh objectiveTextMesh = objectiveDialog.transform.GetChild (2).GetComponent<TextMesh> ();
		objectiveTextMesh.text = RemoveSpecialCharacters (GameConstants.currentObjectiveText);
		
		TextMesh priceMesh = objectiveDialog.transform.GetChild (3).GetComponent<TextMesh> ();
		priceMesh.text = GameConstants.currentObjectivePrice.ToString ("n0");
		
		for (int k=0; k<healths.Length; k++) {
			Area area = healths [k].GetComponent<Area> ();
			area.Pause ();
		}
	}

	/// <summary>
	/// Returns the text with only newline characters removed; for example "Kill\n3 deer" becomes
	/// "Kill3 deer". Other characters pass through unchanged.
	/// </summary>
	public static string RemoveSpecialCharacters (string str)
	{
		string n = string.Empty;
		foreach (char c in str) {
			if (c == '\n')
				continue;
			n += c;
		}
		return n;
	}

	/// <summary>
	/// Runs only while paused. It leaves the binocular view and waits before playItLoad: for the
	/// binocular's ZoomOut clip length, or 0 when the intro animals are shown instead. On level 6
	/// the deer may start running at once.
	/// </summary>
	public void BeginButton_OnClick (GameObject sender)
	{
		if (GameConstants.isGamePaused) {
			PlayButtonSound ();
			isZoom = false;
			noisedeltaX = noisedeltaY = 0;
			binocular_scope.SetActive (false);
			Camera.main.fieldOfView = 60;
			scoreBar.SetActive(true);

			objectiveDialog.SetActive (false);
			pause_objective_text.gameObject.SetActive (false);


			if(!GameObject.Find("IntroAnimals"))
			{
				GameObject.Find("binocular").animation.Play();
				StartCoroutine(playItLoad(GameObject.Find("binocular").animation["ZoomOut"].length));
			}else
			{
				GameObject.Find("IntroAnimals").SetActive(false);
				StartCoroutine(playItLoad(0));
			}
			if(GameConstants.levelNo==6)
			{
				GameObject obj=GameObject.Find("deer movement");
				if(obj.GetComponent<DeerMovementScript>().doAlert)
				obj.SendMessage("startDeerRunning");
			}
		}
	}

	/// <summary>
	/// After the delay the gun plays Hold and then Load; the reload sound starts 0.34 seconds after
	/// Hold ends. Other weapons play Load backwards and then forwards, followed by a Delay clip at
	/// speed 100. Play starts once Hold plus Load time has passed.
	/// </summary>
	IEnumerator playItLoad(float delay){
		yield return new WaitForSeconds(delay);
		if(GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.MK11.ToString()){
			animation.CrossFade("Hold");
			sound_load = Resources.Load ("Sound/Guns/MK11Starting", typeof(AudioClip)) as AudioClip;
			audio_weaponReload.clip=sound_load;
			audio_weaponReload.PlayDelayed(animation["Hold"].length+0.34f);
			transform.localPosition=gunOriginalPos;
			storedState=animation.PlayQueued("Load",QueueMode.CompleteOthers);
			storedState.speed=1f;
		}else{
			animation.CrossFade("Hold");
			audio_weaponReload.clip=sound_load;
			audio_weaponReload.PlayDelayed(animation["Hold"].length+0.34f);
			storedState=animation.PlayQueued("Load",QueueMode.CompleteOthers);
			storedState.speed=-1f;
			storedState=animation.PlayQueued("Load",QueueMode.CompleteOthers);
			storedState.speed=1f;
			storedState=animation.PlayQueued("Delay",QueueMode.CompleteOthers);
			storedState.speed=100;
		}
		
		animation.PlayQueued ("Idle",QueueMode.CompleteOthers);
		float time=animation["Hold"].length+animation["Load"].length;
		StartCoroutine(startGame(time)); 
	}
	/// <summary>
	/// Acts only if the game is still paused when the delay ends, then enables firing, closes the
	/// objective state, resumes the timer and Areas, and shows the HUD and pause button.
	/// </summary>
	IEnumerator startGame (float delay)
	{
		yield return new WaitForSeconds (delay);
		if (GameConstants.isGamePaused) {

			totalBulletsText.gameObject.SetActive (true);
			bulletsText.gameObject.SetActive (true);

			PlayButtonSound ();
			GameConstants.isGamePaused = false;
			GameConstants.isFireEnabled = true;
			GameConstants.isShowingObjective = false;

			gamePauseDialog.Hide ();
			Main_Text_Level.SetActive (false);
			Main_Text_Score.SetActive (false);
			text_time.gameObject.SetActive (true);
			
			gameTimer.Resume ();
			
			GameObject[] healths = GameObject.FindGameObjectsWithTag ("Area");
			
			for (int k=0; k<healths.Length; k++) {
				Area area = healths [k].GetComponent<Area> ();
				area.Resume ();
			}
			fireButtonRect.x = Screen.width - Utils.getX (fireButton.width + 40);
			this.pauseButton.gameObject.SetActive (true);
		}
	}
	
	/// <summary>
	/// Restores normal time and reloads the current scene through the loading overlay; restartCount
	/// is increased first.
	/// </summary>
	public void RestartButton_OnClick (GameObject sender)
	{
		PelderixAdSdk.MelrovikAds.logScreen ("GamePlay Level" + GameConstants.levelNo + " Restart Level");
		
		GameConstants.restartCount++;
		Time.timeScale = 1;
		PlayButtonSound ();
		
		LoadingBackground.SetActive (true);
		GameConstants.Reset ();
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			FlurryAgent.Instance.logEvent ("Replay Button Click ");
		}
		LoadingBackground.SendMessage ("SyncLoadLevel", Application.loadedLevelName);

	}

			/// <summary>
			/// Restores normal time and leaves to the main menu with Action set to 1.
			/// </summary>
			public void QuitButton_OnClick (GameObject sender)
			{
		Time.timeScale = 1;
				GameConstants.Action = 1;
				HomeButton_OnClick (null);
			}

	/// <summary>
	/// Undoes a pause: HUD, timer and Areas come back, and Deer-tagged enemies have their
	/// animations resumed.
	/// </summary>
	public void ResumeGameButton_OnClick (GameObject sender)
	{
		if (GameConstants.isGamePaused) {
						Time.timeScale = 1;
			totalBulletsText.gameObject.SetActive (true);
			bulletsText.gameObject.SetActive (true);
			scoreBar.SetActive(true);
			PlayButtonSound ();
			GameConstants.isGamePaused = false;
			gamePauseDialog.Hide ();
			Main_Text_Level.SetActive (false);
			Main_Text_Score.SetActive (false);
			text_time.gameObject.SetActive (true);
			pause_objective_text.gameObject.SetActive (false);
			
			
			
			
			gameTimer.Resume ();
			
			GameObject[] healths = GameObject.FindGameObjectsWithTag ("Area");
			for (int k=0; k<healths.Length; k++) {
				Area area = healths [k].GetComponent<Area> ();
				area.Resume ();
			}
			GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Deer");
			for (int i = 0; i<enemies.Length; i++) {
				Enemy enm = enemies [i].GetComponent<Enemy> ();
				enm.resumeAnimations ();
			}

		}
	}

	/// <summary>
	/// Shows the loading overlay, resets the shared state, counts the exit in the ad and rating
	/// counters and loads the main menu.
	/// </summary>
	public void HomeButton_OnClick (GameObject sender)
	{
		LoadingBackground.SetActive (true);
		GameConstants.Reset ();
		PelderixAdSdk.MelrovikAds.logScreen ("GamePlay Level" + GameConstants.levelNo + " Home Button Clicked");
		
		PlayButtonSound ();
		PlayerPrefs.SetInt ("ad_flag", PlayerPrefs.GetInt ("ad_flag", 0) + 1); //increcrease the level complete count for showing ads
		PlayerPrefs.SetInt ("rateus", PlayerPrefs.GetInt ("rateus", 0) + 1);
		PlayerPrefs.Save ();
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			FlurryAgent.Instance.logEvent ("Maine Menu Button Click");
						}
		LoadingBackground.SendMessage ("SyncLoadLevel", "MainMenu");
	}

	/// <summary>
	/// Same as HomeButton_OnClick except that GameConstants.Action is set to 0.
	/// </summary>
	public void MainMenuButton_OnClick (GameObject sender)
	{
		LoadingBackground.SetActive (true);

		GameConstants.Reset ();
		PlayButtonSound ();
		PlayerPrefs.SetInt ("ad_flag", PlayerPrefs.GetInt ("ad_flag", 0) + 1); //increcrease the level complete count for showing ads
		PlayerPrefs.SetInt ("rateus", PlayerPrefs.GetInt ("rateus", 0) + 1);
		
		
		PlayerPrefs.Save ();
		GameConstants.Action = 0;
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
					FlurryAgent.Instance.logEvent ("Maine Menu Button Click");
				}
		LoadingBackground.SendMessage ("SyncLoadLevel", "MainMenu");
	}

	/// <summary>
	/// Saves the lifetime kill count from GameConstants.
	/// </summary>
	public void SetTotalKills (int kil)
	{
		PlayerPrefs.SetInt ("totalkills", GameConstants.totalKills);
		PlayerPrefs.Save ();
	}

	public void setPointsText (int p)
	{
	}

	/// <summary>
	/// Example with healthHitOffset 1 and health 10: the first call leaves offset 0; the second
	/// drops it to -1, resets it to 5, hides healthBars[9] and leaves health 9. If health is 1 when
	/// a loss comes due, MissionFailed is called instead of hiding a bar.
	/// </summary>
	public void DoDamage ()
	{
		healthHitOffset--;
		if (healthHitOffset < 0) {
			healthHitOffset = 5;
			if (health - 1 > 0) {
				healthBars [health - 1].SetActive (false);
			} else {
				MissionFailed ();
			}
			health--;
		}
		
	}
	
	/// <summary>
	/// Called by iTween when shakeHelicopter finishes, putting the grandparent back at its start
	/// position.
	/// </summary>
	public void resetPosition ()
	{
		transform.parent.parent.localPosition = previousPosition;
	}
	
	public void shakeHelicopter ()
	{
		// Shakes the grandparent by up to 1 on x and 0.4 on y, then calls resetPosition on this
		// object.
		iTween.ShakePosition (transform.parent.parent.gameObject, iTween.Hash ("x", 1f, "y", 0.4f, "islocal", false, "oncomplete", "resetPosition", "oncompletetarget", transform.gameObject));
		
	}

	/// <summary>
	/// Recoil chain through iTween callbacks: a quick 0.04 second rotation, then a 1.5 second
	/// return in rotateToOrigRot, then resetCanFire clears isGunRotated.
	/// </summary>
	void rotateAfterFire ()
	{
		isGunRotated = true;
		iTween.RotateTo (transform.parent.parent.gameObject, iTween.Hash ("x", (transform.parent.parent.localRotation.x - 3f), "time", 0.04f, "easetype", iTween.EaseType.linear, "islocal", true, "oncomplete", "rotateToOrigRot", "oncompletetarget", transform.gameObject));

	}

	void rotateToOrigRot ()
	{
		iTween.RotateTo (transform.parent.parent.gameObject, iTween.Hash ("x", (transform.parent.parent.localRotation.x + 2f), "time", 1.5f, "islocal", true, "oncomplete", "resetCanFire", "oncompletetarget", transform.gameObject));
	}

	void resetCanFire ()
	{
		isGunRotated = false;
	}

	/// <summary>
	/// Per frame: aiming is applied in up to two blocks, then the clock, input, firing and hit
	/// handling run while the level is started, not over and not paused.
	/// </summary>
	void Update ()
	{
		// This block depends only on the scope state, not on pause, so the view can be steered and
		// sways during the paused binocular intro.
		if (isZoom && doNoise) {
			
			stunY += (0 - stunY) / 20;
			
			if (isZoom && doNoise) {
				// Sway moves 1/100 of the way toward a random target each frame. Random.Range with
				// ints gives -10 to 9, so with noiseValue 0.1 the target stays within about 0.2
				// degrees.
				noisedeltaX += (Mathf.Cos (Time.time) * Random.Range (-10, 10) / 5 * noiseValue - noisedeltaX) / 100 * Time.timeScale;
				noisedeltaY += (Mathf.Sin (Time.time) * Random.Range (-10, 10) / 5 * noiseValue - noisedeltaY) / 100 * Time.timeScale;
			}

			// Targets collect the scaled drag plus sway; the shown angles then follow them through
			// the delayMouse smoothing.
			rotationXtemp += mouseDirection.x * sensitivityX * sensitivityXMult + noisedeltaX;
			rotationYtemp += mouseDirection.y * sensitivityY * sensitivityYMult + noisedeltaY;
			
			rotationX += (rotationXtemp - rotationX) / delayMouse * Time.timeScale;
			rotationY += (rotationYtemp - rotationY) / delayMouse * Time.timeScale;
			
			// A full turn either way resets both the angle and its target to 0, so the values
			// cannot keep growing.
			if (rotationX >= 360.0f) {
				rotationX = 0;
				rotationXtemp = 0;
			}
			if (rotationX <= -360.0f) {
				rotationX = 0;
				rotationXtemp = 0;
			}
			
			rotationX = ClampAngle (rotationX, minX, maxX);
			
			rotationY = ClampAngle (rotationY, minY, MaxY);
			
			// Both targets are clamped as well, so dragging past the limit does not build up
			// a backlog that must be undone before the aim moves again.
			rotationXtemp = ClampAngle (rotationXtemp, minX, maxX);
			rotationYtemp = ClampAngle (rotationYtemp, minY, MaxY);
			
			// Yaw turns about the up axis and pitch about the left axis, with recoil added to
			// pitch, and both are applied on top of the starting rotation.
			Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
			Quaternion yQuaternion = Quaternion.AngleAxis (rotationY + stunY, Vector3.left);
			
			transform.parent.parent.rotation = originalRotation * xQuaternion * yQuaternion;
			mouseDirection = Vector2.zero;
		}

		// Normal aiming while firing is allowed; the same steps as above, gated by the shared game
		// flags.
		if ((GameConstants.isFireEnabled) && !GameConstants.isGamePaused && !GameConstants.isGameOver && !GameConstants.isAttacked) {
			
			stunY += (0 - stunY) / 20;
			
			if (isZoom && doNoise) {
				noisedeltaX += (Mathf.Cos (Time.time) * Random.Range (-10, 10) / 5 * noiseValue - noisedeltaX) / 100 * Time.timeScale;
				noisedeltaY += (Mathf.Sin (Time.time) * Random.Range (-10, 10) / 5 * noiseValue - noisedeltaY) / 100 * Time.timeScale;
			}
			rotationXtemp += mouseDirection.x * sensitivityX * sensitivityXMult + noisedeltaX;
			rotationYtemp += mouseDirection.y * sensitivityY * sensitivityYMult + noisedeltaY;
			
			rotationX += (rotationXtemp - rotationX) / delayMouse * Time.timeScale;
			rotationY += (rotationYtemp - rotationY) / delayMouse * Time.timeScale;
			
			if (rotationX >= 360.0f) {
				rotationX = 0;
				rotationXtemp = 0;
			}
			
			if (rotationX <= -360.0f) {
				rotationX = 0;
				rotationXtemp = 0;
			}
			
			rotationX = ClampAngle (rotationX, minX, maxX);
			rotationY = ClampAngle (rotationY, minY, MaxY);
			rotationXtemp = ClampAngle (rotationXtemp, minX, maxX);
			rotationYtemp = ClampAngle (rotationYtemp, minY, MaxY);

			
			Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
			Quaternion yQuaternion = Quaternion.AngleAxis (rotationY + stunY, Vector3.left);

			transform.parent.parent.rotation = originalRotation * xQuaternion * yQuaternion;
			mouseDirection = Vector2.zero;
			
		}
		
		// The clock and input only run once the game has started and while it is neither over nor
		// paused.
		if (GameConstants.isGameStarted && !GameConstants.isGameOver && !GameConstants.isGamePaused) {
			if (Input.GetKeyUp (KeyCode.Escape)) {
				PauseButton_OnClick (null);
			}
			
			if (GameConstants.isFireEnabled) {
				
				// The clock only advances while firing is enabled.
				seconds = gameTimer.GetElapsedTime ();
							
				

				int rem = ss - seconds;
				
				// Once the seconds of the current minute have run out, a minute is borrowed from mm.
				// Example: mm=2, ss=0 reads 2:00 at start; a second later rem is -1, so ss becomes 60
				// and mm becomes 1, and the display reads 1:59. Time is up at 0:00.
				if (rem < 0 || (rem == 0 && mm == 0)) {
					if (mm != 0) {
						ss += 60;
						mm--;
					} else {
						//timeover
						// mission Fail
						gameOverDialog.SetTargetObjectiveText ("Time's Up !");
						
						// On level 4 a timeout also retags the lion and plays its death clip.
						if (GameConstants.levelNo == 4) {
							GameObject.Find ("Lion_Prefab").tag = "Hitted";
							GameObject.Find ("Lion_Prefab").transform.GetChild (0).gameObject.animation.Play ("Death");
						}
						MissionFailed ();
						GameConstants.isGameOver = true;
						return;
					}
				}

				// At exactly ten seconds left in the last minute, the time text's Animator is
				// switched on and the text turns red.
				if (ss - seconds == 10 && mm == 0) {
					Animator ani = text_time.gameObject.GetComponent<Animator>();
					ani.enabled=true;
					print(text_time.gameObject.name);
					text_time.color=Color.red;
				}
				// Displayed as minutes and two-digit seconds, for example 1:05.
				text_time.text = mm + ":" + (ss - seconds).ToString ("00");
				
			}
			
			// Input is ignored during reloads and while a zoom step is running.
			if (GameConstants.isFireEnabled && !isReloading && enableZoomButtonClick) {
				// ray goes through the centre of the main camera and decides what a shot hits;
				// ray2 goes from the HUD camera through the pointer and finds HUD colliders such
				// as the zoom wheel.
				ray = Camera.main.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0));
				
				ray2 = hudCam.ScreenPointToRay (Input.mousePosition);
				
				
				int touches = Input.touchCount;
				isFiring = false;
				
				// On desktop the mouse acts as a single touch: press or Space is a touch down, a
				// held button is a move with an empty Touch, and any other frame is a touch up.
				if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer) {
					if (Input.GetMouseButtonDown (0) || Input.GetKey (KeyCode.Space)) {
						OnTouchDown (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
					} else if (Input.GetMouseButton (0)) {
						OnTouchMoved (new Vector2 (Input.mousePosition.x, Input.mousePosition.y), (new Touch ()));
					} else {
						OnTouchUp (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
					} 
				} else {
					if (touches > 0) {
						Touch touch = Input.GetTouch (0);
						if (touch.phase == TouchPhase.Began) {
							OnTouchDown (touch.position);
						}
						
						if (touch.phase == TouchPhase.Moved) {
							OnTouchMoved (touch.position, touch);			
						} else if (touch.phase == TouchPhase.Ended) {
							OnTouchUp (touch.position);
						}
					}
				}
				
				// Any finger that begins or moves inside the fire button sets isFiring, so one
				// finger can fire while another aims.
				for (int i = 0; i < touches; i++) {
					Touch touch = Input.GetTouch (i);
					
					if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved) {
						if (isInBounds (fireButtonRect, touch.position)) {
							isFiring = true;
						} 
					}
				}
				if (isFiring && (totalBullets + bulletsPerMagazine) > 0) {
					if (Time.time > nextFire) {

						// One round is taken from the magazine and the counter text updated before
						// the sound and animation.
						bulletsPerMagazine--;
						bulletsText.text = "" + bulletsPerMagazine;
						bulletSpeed = 150;
						audio.PlayOneShot (sound_fire);
						if(ZoomWheelObj.activeSelf)
						{
							ZoomWheelObj.GetComponent<Animator>().SetBool("playanim",true);
						}
						// Bolt cycle: when the loaded count reaches 0 the next shot waits one Load
						// clip length (two for the MK11) and the count is refilled; otherwise the
						// wait is 0.4 seconds. With the Mini's 6, every sixth shot waits the
						// longer time.
						currentLoadedBullets--;
						animation.CrossFade ("Single_Shot");
						if (currentLoadedBullets == 0) {
							
							if(GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.MK11.ToString()){ 
								nextFire = Time.time + (animation ["Load"].length) * 2;
							}else{
								nextFire = Time.time + animation ["Load"].length;
							}
							currentLoadedBullets = loadedBullets;
						} else {
							nextFire = Time.time + 0.4f;
						}
						animation.PlayQueued ("Idle");
						stunY = 5.0f;
						// The first shot switches the background music and may send
						// startDeerRunning to the deer movement object.
						if (isFirstBullet) {
							audio_gamePlayBackgroundMusic.clip = Resources.Load ("Sound/GamePlayBackgroundMusic", typeof(AudioClip)) as AudioClip; 
							audio_gamePlayBackgroundMusic.Play ();
							isFirstBullet = false;
							GameObject obj=GameObject.Find("deer movement");
							if(obj.GetComponent<DeerMovementScript>().doAlert)
								obj.SendMessage("startDeerRunning");
						}
						// An empty magazine starts an automatic reload once the shot clip has
						// finished.
						if (bulletsPerMagazine <= 0 && (totalBullets + bulletsPerMagazine) > 0) {
							StartCoroutine (startReload (animation ["Single_Shot"].length));
						}
						
						// The muzzle flash only appears when the scope overlay is off, and each
						// flash is destroyed after 1.5 seconds.
						if (!scope.activeSelf) {
							
							GameObject muzzle = (GameObject)Instantiate (prefab_muzzle, nosel.transform.position, nosel.transform.rotation);
							Destroy (muzzle.gameObject, 1.5f);
						}
						
						if (Physics.Raycast (ray, out hit, Mathf.Infinity)) {
							if (hit.collider != null) {
								GameObject splat = null;
								// Dirt and Water tags get impact effects; the dirt effect is
								// turned to x 270 and each effect is destroyed after 2 seconds.
								if (hit.collider.tag == "Dirt") {
									
									splat = (GameObject)Instantiate (Resources.Load ("Models/BulletImpacts/Resources/effects/impactDirt"), hit.point, Quaternion.Euler (hit.normal));
									splat.transform.eulerAngles = new Vector3 (270, 0, 0);
									
								} else if (hit.collider.tag == "Water") {
									splat = (GameObject)Instantiate (Resources.Load ("Models/BulletImpacts/Resources/effects/impactWater"), hit.point, Quaternion.Euler (hit.normal));
								}
								
								if (splat != null) {
									splat.particleSystem.Play ();
									Destroy (splat, 2.0f);
								}
								Enemy enemy = null;
								// Animal hits go to the Enemy on the collider's root. isHit blocks
								// repeat damage, and retagging the root to "Hitted" stops
								// OnTouchMoved from showing the target crosshair over it.
								if (hit.collider.tag == "DeerCollider") {
									enemy = hit.collider.transform.root.GetComponent<Enemy> ();
									if (!enemy.isHit) {
										// A body hit takes two health steps and a head hit four,
										// where the head is any collider whose name contains
										// "Head"; each head hit adds to totalHeadshots.
										enemy.decreaseHealth ();
										enemy.decreaseHealth ();
										hit.transform.root.tag = "Hitted";
										if (hit.collider.name.Contains ("Head")) {
											enemy.decreaseHealth ();
											enemy.decreaseHealth ();
											totalHeadshots++;
											GameConstants.wasHeadShot = true;
										}	
										
										// Only a hit that takes health below zero counts as a
										// kill; lesser hits end here without an effect.
										if (enemy.GetHealth () < 0) {
											// Killing an animal whose root name lacks the target
											// name fails the mission after 1.2 seconds, unless
											// otherAnimalOption allows it.
											if(!hit.transform.root.name.Contains (targetName) && !otherAnimalOption){
												print(hit.transform.root.name+"    "+targetName);
												StartCoroutine(ShowMissionFailed(1.2f));
											} else if (hit.transform.root.name.Contains (targetName)) {

												// The objective counters are checked one after
												// another, so one head kill can lower several of
												// them, and the counter text shows progress for
												// whichever was lowered last.
												if (normalKills > 0) {
													normalKills--;			
													TextMesh text = kill_text.GetComponent<TextMesh> ();
													text.text = (totalKillsToMake - normalKills) + "/" + totalKillsToMake;
													
												} 
												
												if (headshotKill > 0 && hit.collider.name.Contains ("Head")) {
													GameConstants.wasHeadShot = true;
													headshotKill--;
													enemy.decreaseHealth ();
													enemy.decreaseHealth ();
													TextMesh text = kill_text.GetComponent<TextMesh> ();
													text.text = (totalKillsToMake - headshotKill) + "/" + totalKillsToMake;
													
												}
												
												if (headshotsKillInRow > 0) {
													if (hit.collider.name.Contains ("Head")) {
														GameConstants.wasHeadShot = true;
														headshotsKillInRow--;
														enemy.decreaseHealth ();
														enemy.decreaseHealth ();
														TextMesh text = kill_text.GetComponent<TextMesh> ();
														text.text = (totalKillsToMake - headshotsKillInRow) + "/" + totalKillsToMake;
														
													} else {
														// For the headshots-in-row objective, a kill that is
														// not a head hit fails the mission after 2 seconds.
														gameOverDialog.SetTargetObjectiveText ("Headshots in a row failed.");
														StartCoroutine(ShowMissionFailed(2f));
														
													}
												}
												
												if (jumpKill > 0) {
													jumpKill--;
													
													TextMesh text = kill_text.GetComponent<TextMesh> ();
													text.text = (totalKillsToMake - jumpKill) + "/" + totalKillsToMake;
													
												}
											}
											// The mission is won when every objective counter is
											// at or below zero.
											int killsLeft = normalKills + headshotKill + headshotsKillInRow + jumpKill;
											
											if (killsLeft <= 0) {
												
												// Final kill: controls and scope are hidden, firing
												// stops, and a slow-motion bullet is spawned at the
												// muzzle aimed at the hit collider. isGameCompleted
												// is set, so a pending startReload does nothing, and
												// the animal's tweens stop while the gun's parent
												// eases back 0.5 on z.
												scope.SetActive (false);
												ZoomWheelObj.SetActive(false);
												selectedCrosshair = crosshair;
												if (help.activeSelf) {
													help.SetActive (false);
												}
												GameConstants.isFireEnabled = false;
												enemy.isHeadshotLocked = true;
												bulletSpeed = 0;
												
												pauseButton.SetActive (false);
												
												animation.Stop ();


												GameObject bullet = (GameObject)Instantiate (prefab_bullet, nosel.transform.position, nosel.transform.rotation);
												
												bullet.SetActive (true);
												Bullet bullet_ = bullet.GetComponent<Bullet> ();
												bullet_.setTargetObject (hit.collider.gameObject);
												bullet_.showCamera ();	
												GameConstants.isSlowMotionBullet = true;
												GameConstants.isGameCompleted = true;
												iTween.MoveBy(transform.parent.gameObject,iTween.Hash("z",-0.5,"time",1.3f,"easetype",iTween.EaseType.linear,"delay",0.01f));
												iTween.Stop(hit.transform.root.gameObject);
												audio_slowBullet.PlayOneShot (sound_slowBullet);
												totalBulletsText.gameObject.SetActive (false);
												bulletsText.gameObject.SetActive (false);
												
											} else {
												// Kills that do not finish the mission: if the bolt
												// cycle is due, Load is queued (backwards then
												// forwards for the MK11) with its sound 0.34 seconds
												// after the shot clip, then a blood splat facing the
												// muzzle is spawned and the enemy's HitMe is called.
												if (currentLoadedBullets == 0) {
													if( GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.MK11.ToString()){
														storedState=animation.PlayQueued("Load",QueueMode.CompleteOthers);
														storedState.speed=-1f;

														storedState=animation.PlayQueued("Load",QueueMode.CompleteOthers);
														storedState.speed=1f;

													}else{
														storedState=animation.PlayQueued("Load",QueueMode.CompleteOthers);
														storedState.speed=1f;
													}
													audio_weaponReload.Stop ();
													audio_weaponReload.clip = sound_load;
													audio_weaponReload.PlayDelayed (animation ["Single_Shot"].length + 0.34f);
													currentLoadedBullets = loadedBullets;
												}
												animation.PlayQueued ("Idle");
												splat = (GameObject)Instantiate (Resources.Load ("BloodSplat/BloodSplat"), hit.point, Quaternion.Euler (hit.normal));
												
												splat.transform.LookAt (nosel);
												enemy.HitMe ();
												
											}
										}
									}
									
								}
							}
						}
					}
				}
			}	
		}
		
		
	}

	public void stopMusic(){
		audio_gamePlayBackgroundMusic.Stop ();
	}

	/// <summary>
	/// Refills the magazine to the weapon's size, matching the sizes passed to SetWeaponStats; a
	/// reload that began in the scope zooms back in, otherwise the zoom button is re-enabled.
	/// </summary>
	public void ReloadCompleteEvent (int r)
	{
		isReloading = false;
		if (GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.Rifle.ToString()) {
			bulletsPerMagazine = 5;
		} else if (GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.Dragonov.ToString()) {
			bulletsPerMagazine = 8;
		} else if (GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.MK11.ToString()) {
			bulletsPerMagazine = 10;
		} else if (GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.Hawk.ToString()) {
			bulletsPerMagazine = 15;
		} else if (GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.Mini.ToString()) {
			bulletsPerMagazine = 30;
		}

		if (isZoom) {
			zoomIn ();	
		} else {
			enableZoomButtonClick = true;
		}
		
		bulletsText.text = "" + bulletsPerMagazine;
	}

	/// <summary>
	/// Continues into Reload if a reload is pending; otherwise it completes the zoom-out and clears
	/// the zoom state.
	/// </summary>
	public void ZoomOutCompleteEvent (int r)
	{
		
		if (isReloading) {
			Reload ();
		} else {
			enableZoomButtonClick = true;
			isZoom = false;
			zoomWheel.SetActive(false);
		}
	}

	/// <summary>
	/// Waits for the shot clip and then begins a reload unless the mission is already complete;
	/// when zoomed it leaves the scope first, and zoomOut carries on into Reload.
	/// </summary>
	private IEnumerator startReload (float delay)
	{
		yield return new WaitForSeconds (delay);
		
		if (!GameConstants.isGameCompleted) {
			zoomAdjustRect.position = new Vector2 (Screen.width / 2 + Utils.getX (240), Utils.getY (150 - zoomAdjuster.height / 2));
			isReloading = true;
			Camera.main.fieldOfView = 60;
			noisedeltaX = 0;
			noisedeltaY = 0;
			isFiring = false;
			
			if (isZoom) {
				zoomOut ();	
				zoomWheel.SetActive (false);
			} else {
				Reload ();
			}
		}
	}

	/// <summary>
	/// This restores field of view 60, the zoom wheel's rotation and the gun model. It also moves
	/// the zoom adjuster rectangle to its unzoomed spot.
	/// </summary>
	void zoomOut ()
	{
		Camera.main.fieldOfView = 60;
		zoomWheel.transform.localEulerAngles = zoomWheelOriginalRot;
		noisedeltaX = 0;
		noisedeltaY = 0;

		zoomAdjustRect.position=new Vector2(Screen.width / 2 + Utils.getX (240),Utils.getY (150 - zoomAdjuster.height / 2));
			scope.SetActive (false);
		ZoomWheelObj.SetActive(false);
		if (help.activeSelf) {
			help.SetActive (false);
		}
		selectedCrosshair = crosshair;
		
		// Shows the gun's child objects again, which ZoomInCompleteEvent hid.
		for (int i=0; i<transform.childCount; i++) {
			transform.GetChild (i).gameObject.SetActive (true);
		}
		// During a reload, isZoom stays true and the zoom button stays locked, so
		// ReloadCompleteEvent zooms back in when the reload ends.
		if (isReloading) {
			Reload ();
		} else {
			enableZoomButtonClick = true;
			isZoom = false;
			ZoomWheelObj.SetActive(false);
		if (help.activeSelf) {
			help.SetActive (false);
		}

		}
	}

	/// <summary>
	/// Hides the gun's children, shows the scope and tweens the field of view down by 30 over 0.6
	/// seconds, from 60 to 30 for example; UpdateFieldOfView applies each step and
	/// ZoomInCompleteEvent2 unlocks the zoom button at the end.
	/// </summary>
	public void ZoomInCompleteEvent ()
	{
		for (int i=0; i<transform.childCount; i++) {
			transform.GetChild (i).gameObject.SetActive (false);
		}
		scope.SetActive (true);
		ZoomWheelObj.SetActive(true);
		selectedCrosshair = crosshair2;
		iTween.ValueTo(this.gameObject,iTween.Hash("from",Camera.main.fieldOfView,"to",Camera.main.fieldOfView-30,"time",0.6,"onUpdate","UpdateFieldOfView","oncomplete","ZoomInCompleteEvent2"));
	}
	/// <summary>
	/// The tween's value, which comes as a float, is the field of view.
	/// </summary>
	public void UpdateFieldOfView(float view){
		Camera.main.fieldOfView=view;
	}
	/// <summary>
	/// Runs when the zoom-in tween ends: the zoom button works again and the zoom state and wheel
	/// are on.
	/// </summary>
	public void ZoomInCompleteEvent2 ()
	{
		enableZoomButtonClick = true;
		isZoom = true;
		zoomWheel.SetActive(true);

	}

	GameObject zoomWheel;
	Vector3 zoomWheelOriginalRot;
	Vector3 gunOriginalPos;
	GameObject ZoomWheelObj;
	GameObject help;
	/// <summary>
	/// The help overlay shows on zoom until the "Playing First" preference is set, which the first
	/// zoom-wheel drag does.
	/// </summary>
	private void zoomIn ()
	{
		if(PlayerPrefs.GetInt("Playing First",0)==0)
		{
			help.SetActive(true);
		}
		ZoomInCompleteEvent();
	}
	
	/// <summary>
	/// Plays the Reload clip and a reload sound, the MK11 one or the rifle one, 0.15 seconds later;
	/// the clip's end reaches ReloadCompleteEvent through AnimationEventComplete.
	/// </summary>
	private void Reload ()
	{
		animation.Play ("Reload");
		if(GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.MK11.ToString()){
			sound_reloadWeapon1 = Resources.Load ("Sound/Guns/MK11Reloading", typeof(AudioClip)) as AudioClip;
			}else{
				sound_reloadWeapon1 = Resources.Load ("Sound/Guns/RifleReloading", typeof(AudioClip)) as AudioClip;
			}
		audio_weaponReload.Stop ();
		audio_weaponReload.clip = sound_reloadWeapon1;
		audio_weaponReload.PlayDelayed (0.15f);
	}

	/// <summary>
	/// A touch is matched in this order: zoom button, fire button or Space, reload button, a HUD
	/// collider, and finally empty screen, which starts a look drag.
	/// </summary>
	void OnTouchDown (Vector2 touch)
	{
		// Zoom toggles only when no zoom step or reload is running, and the button stays locked
		// until the step reports completion.
		if (isInBounds (zoomButtonRect, touch) && enableZoomButtonClick && !isReloading) {
			isZoom = !isZoom;
			enableZoomButtonClick = false;
			if (isZoom) {
				zoomWheel.SetActive(true);
				zoomIn ();
			} else {
				zoomWheel.SetActive(false);
				if (help.activeSelf) {
					help.SetActive (false);
				}

				zoomOut ();
			}
			
		} else if (isInBounds (fireButtonRect, touch) || Input.GetKey (KeyCode.Space)) {
			if ((totalBullets + bulletsPerMagazine) > 0) {
				isFiring = true;
			}
		} else if (isInBounds (reloadButtonRect, touch)) {
			
			// A manual reload needs no reload running, a magazine that is not full and the shot
			// cooldown passed.
			if (!isReloading && bulletsPerMagazine != totalBulletsPerMagazine && Time.time > nextFire) {
				zoomAdjustRect.position=new Vector2(Screen.width / 2 + Utils.getX (240),Utils.getY (150 - zoomAdjuster.height / 2));
				isReloading = true;
				Camera.main.fieldOfView = 60;
				noisedeltaX = 0;
				noisedeltaY = 0;
				isFiring = false;
				
				if (isZoom) {
					zoomOut ();	
				} else {
					Reload ();
				}
			}
		
		} else if (Physics.Raycast (ray2.origin, ray2.direction, out hit2, 500)) {
			isZoomAdjusterPressed = true;
		} else if (!isInBounds (fireButtonRect, touch) && !isInBounds (zoomButtonRect, touch) && !isInBounds (zoomAdjustRect, touch)) {
			sx = touch.x;
			sy = touch.y;
			isTouchingPressed = true;
		}
	}
	
	/// <summary>
	/// Chooses the crosshair (the scope one over a live Deer), turns the zoom wheel when the
	/// pointer is over it, and otherwise turns drag into aim input if the touch began on empty
	/// screen.
	/// </summary>
	void OnTouchMoved (Vector2 touch, Touch touchFinger)
	{
		if (scope.renderer.isVisible) {
			selectedCrosshair = crosshair2;
		} else {
			selectedCrosshair = crosshair;
		}
		if (Physics.Raycast (ray, out hit, Mathf.Infinity) && hit.collider != null && hit.collider.transform.root.tag == "Deer") {
			Enemy enemy = hit.collider.transform.root.GetComponent<Enemy> ();
			if (enemy && !enemy.isHit) {
				selectedCrosshair = crosshair2;
			}
		}
		
		if (Physics.Raycast (ray2.origin, ray2.direction, out hit2, 500)) {
			if (hit2.transform.name.Contains ("Zoom")) {
				// The wheel angle follows the finger's vertical motion and is clamped to 0 to 60
				// degrees, and the field of view is 30 minus 0.3 per degree. Example: the wheel at
				// 10 and a 5 pixel move upward give 15 degrees and a field of view of 25.5.
				float _zoomWheelHeight=60;
				float _fovInc=18/_zoomWheelHeight;
                PlayerPrefs.SetInt ("Playing First", 1);
				help.SetActive(false);
				float sy = 0;
				if (prevTouchPosY == 0) {
					prevTouchPosY = touch.y;
				}
				sy = zoomWheel.transform.localEulerAngles.x + (touch.y-prevTouchPosY);
				prevTouchPosY = touch.y;
				float clampedValue=Mathf.Clamp (sy, 0, _zoomWheelHeight);
				zoomWheel.transform.localEulerAngles = new Vector3 (clampedValue, zoomWheel.transform.localEulerAngles.y, zoomWheel.transform.localEulerAngles.z);
				print(_zoomWheelHeight+"    "+ clampedValue+"     ");
				Camera.main.fieldOfView = 30f -_fovInc*clampedValue;
			}
			
		} else if (isTouchingPressed) {
			
			// Devices use the finger's own delta scaled by 0.7; desktop uses the mouse axes scaled
			// by 5; both are multiplied by the frame time.
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
				
				mouseDirection = new Vector2 (touchFinger.deltaPosition.x, touchFinger.deltaPosition.y) * 0.7f * Time.deltaTime;
			} else {
				mouseDirection = new Vector2 (Input.GetAxis ("Mouse X"), Input.GetAxis ("Mouse Y")) * 5.0f * Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// Applies one 360 degree wrap step and then clamps; for example 370 becomes 10 and, with the
	/// default yaw limits, is then raised to 290.
	/// </summary>
	static float ClampAngle (float angle, float min, float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}

	/// <summary>
	/// A look drag ends only when released outside the controls; the wheel's last y is cleared so
	/// the next wheel drag does not jump.
	/// </summary>
	void OnTouchUp (Vector2 touch)
	{
		if (!isInBounds (fireButtonRect, touch) && !isInBounds (zoomButtonRect, touch) && !isInBounds (zoomAdjustRect, touch) && isTouchingPressed) {
			isTouchingPressed = false;
		}
		
		if (isZoomAdjusterPressed) {
			isZoomAdjusterPressed = false;
		}
		prevTouchPosY = 0;
	}

	/// <summary>
	/// Points the muzzle at the hit point and, when given a bullet, aims it at the field hit's
	/// point and sends it along the muzzle's forward axis at bulletSpeed.
	/// </summary>
	void SetWeaponPosition (GameObject bullet, Vector3 hitPoint, float bulletSpeed)
	{
		nosel.LookAt (hitPoint);
		if (bullet != null) {
			bullet.transform.LookAt (hit.point);
			bullet.rigidbody.velocity = nosel.TransformDirection (0, 0, bulletSpeed);
		}
	}

	/// <summary>
	/// Controls are drawn only during live play with the loading overlay hidden; the crosshair is
	/// left out while the scope overlay is up, and the buttons while the objective is shown.
	/// </summary>
	void OnGUI ()
	{
		if (!LoadingBackground.activeSelf && !GameConstants.isGamePaused && !GameConstants.isGameOver && GameConstants.isFireEnabled && GameConstants.isGameStarted) {

			if (!scope.activeSelf) {
			   GUI.DrawTexture (crossHairRect, selectedCrosshair);
			}
			
			if (!GameConstants.isShowingObjective) {
				
				GUI.DrawTexture (fireButtonRect, fireButton);
				
				GUI.DrawTexture (zoomButtonRect, zoomButton);
			
				GUI.DrawTexture (reloadButtonRect, reloadButton);
				
			}
		}
	}

	/// <summary>
	/// Touch and mouse positions count y from the bottom while GUI rectangles count from the top,
	/// so y is flipped first; with a 720 pixel screen a touch at y 700 is tested at 20.
	/// </summary>
	bool isInBounds (Rect rect, Vector2 position)
	{
		Vector2 position1 = new Vector2 (position.x, Screen.height - position.y);
		return rect.Contains (position1);
	}

	/// <summary>
	/// Copies the Timer object found in Start, takes its GameTimer and sets the given duration.
	/// </summary>
	GameTimer CreateTimer (int delay_)
	{
		GameObject _go = (GameObject)Instantiate (prefab_timer, Vector3.zero, Quaternion.identity);
		GameTimer component = (GameTimer)_go.GetComponent ("GameTimer");
		component.SetTimeDuration (delay_);
		
		return component;
	}

	void PlayButtonSound ()
	{
		audio.PlayOneShot (sound_buttonClick);
	}
	/// <summary>
	/// Ends the ad and analytics sessions when the application quits.
	/// </summary>
	void OnApplicationQuit(){
		PelderixAdSdk.MelrovikAds.onApplicationQuit();
		FlurryAgent.Instance.onEndSession();
	}
}
