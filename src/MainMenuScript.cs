/*
 * Runs the main menu scene. Start seeds saved preferences and wires each menu button's click event
 * to a listener here. It also sets up the click sound and starts the ad configuration once per
 * run. It then requests a banner, plus an interstitial when returning from gameplay, and may open
 * the rating dialog while the menu buttons are disabled through EnableButtons. The class is also
 * the network handler's delegate, so the config request's success or failure callback finishes ad
 * initialization. The rating buttons and the Android back key in Update close the dialog and
 * re-enable the buttons, and the "rateus" preference carries the dialog's state between visits.
 */
using UnityEngine;
using PelderixAdSdk;
using System;


public class MainMenuScript : PELDERIXNetworkHandlerDelegate {	
									
	private AudioClip 			sound_mainMenu;
	private AudioClip 			sound_buttonClick;
	private AudioSource 		audio_button;
	
	public GameObject			ratingDialog;	
	private DialogButton		button_likeit;
	private DialogButton		button_notnow;
	private DialogButton		button_bug;

	/// <summary>
	/// Level number used to build mission keys such as "l1m2" and the "selectedLevel" name; it
	/// starts at 1.
	/// </summary>
	private int					index = 1;
	private int					missionIndex = 1;

	/// <summary>
	/// Created only on Android in Start; Update calls exitClassObject, so the back-key path depends
	/// on Start having run on that platform.
	/// </summary>
	private AndroidJavaClass 		exitClass;
	private AndroidJavaObject 		exitClassObject;
	
	private GameObject 			lockedMissionDialog;
	
	public GameObject[]			briefArray;
	private GameObject			selectedMission;
	
	//cash and rank
	private TextMesh 			text_cash;
	private TextMesh 			text_rank;
	
	private SceneSwitcher 		sceneSwitcher;
	
	void OnApplicationQuit(){
		Debug.Log ( "   *****   Unity3D :     OnApplicationQuit()    called" );
		// Passes the quit notice on to the ad SDK.
		MelrovikAds.onApplicationQuit();	
	}
				/**   MainMenu Start() Function
	 			* 	 - Loads the App's Main Menu
				**/		
	void Start () {
					
		// keeping the AdMob game Object across scenes
		DontDestroyOnLoad(GameObject.Find("AdMob"));
		
		// -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen on while the menu and
		// later scenes run.
		Screen.sleepTimeout = -1;
		
		//previous Game
		if(PlayerPrefs.GetString("Selected Gun", "none").Equals("none")){
			// Only when no weapon has been saved yet (the "none" default) are Rifle stored and
			// GameConstants set; a weapon chosen earlier is left as it is.
			PlayerPrefs.SetString ("Selected Gun", "Rifle");
			PlayerPrefs.Save();
			GameConstants.SelectedWeaponName = "Rifle";
		}
		
		sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		// Mission 1 of levels 1 to 3 is marked unlocked on every menu load, so the key check in
		// missionSelectionButton_OnClickListener passes for those missions; the selected level is
		// also reset to Level1.
		PlayerPrefs.SetInt("l1m1", 1);
		PlayerPrefs.SetInt("l2m1", 1);
		PlayerPrefs.SetInt("l3m1", 1);
		PlayerPrefs.SetString("selectedLevel", "Level1");
		
			// Each listener is added once per Start; GameObject.Find returns null for a missing or
			// inactive object, and GetComponent on that null would throw.
			GameObject.Find("PlayButton").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(playButton_OnClickListener);
			GameObject.Find("MoreButton").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(moreButton_OnClickListener);
			GameObject.Find("RateUsButton").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(RateusButton_OnClickListener);
			GameObject.Find("StoreButton").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(storeButton_OnClickListener);
			GameObject.Find("FBlike").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(fblikeButton_OnClickListener);
		
			// Google Game Services
			GameObject.Find("GCLogin").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(GameCenterButton_OnClickListener);
			GameObject.Find("Achivements").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(AchievementButton_OnClickListener);
			
			// GameObject.Find only returns active objects, so the dialog must be active in the
			// scene when Start runs for this to be found.
			lockedMissionDialog = GameObject.Find("LockedMissionDialog");
		
		// buttons music
		sound_buttonClick = (AudioClip)Resources.Load("Sound/Button Click2", typeof(AudioClip));
		audio_button = gameObject.AddComponent<AudioSource>();
		audio_button.clip = sound_buttonClick;
		audio_button.playOnAwake = false;
		audio_button.Stop();  
		audio_button.loop = false;
		audio_button.volume = 1f;
		audio_button.rolloffMode = AudioRolloffMode.Linear;		
		
		// The config and its network request run once per app run; later menu visits go straight
		// to the banner request, and the result comes back through NetworkCallSuccess or
		// NetworkCallFailure.
		if(!MelrovikAds.melrovikAdsSdk_initialized){
			Screen.sleepTimeout = -1;
			NetworkHandler networkHandler = new NetworkHandler(this);
			MelrovikAds.setConfig(false, "com.pelderix.sniper.jungleanimalhunting", "Jungle Animal Hunting - Sniper", "6", networkHandler);
		}
		MelrovikAds.getBanner("MainMenu", MelrovikAds.BannerTopLeftPosition, true);
		// The flag is cleared before the request, so only the first menu load after gameplay asks
		// for an interstitial.
		if(GameConstants.wasInGamePlay){
			GameConstants.wasInGamePlay = false;
			MelrovikAds.getInterestitial("MainMenu", "pictureZone");
		}
		
		MelrovikAds.logScreen("MainMenu");
		
		//rating
		ratingDialog.SetActive(false);
		if(PlayerPrefs.GetInt("rateus", 0) == 1 && PlayerPrefs.GetInt("rateus", 0) != 3){
			// The rating buttons are looked up only after the dialog is activated, because Find
			// skips inactive objects; the menu buttons stay disabled until one of them calls
			// EnableButtons(true).
			ratingDialog.SetActive(true);
			ratingDialog.SendMessage("showRateUs", this.gameObject);
			GameObject.Find("button_likeit").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(likeItButton_OnClickListener);
			GameObject.Find("button_notnow").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(notNowButton_OnClickListener);
			GameObject.Find("button_bug").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(bugButton_OnClickListener);
			
			EnableButtons(false);
		}
		// A stored 2 is reset to 0, while -1 from the like-it button is kept, and the dialog only
		// opens for a stored 1.
		if(PlayerPrefs.GetInt("rateus", 0) == 2){
			PlayerPrefs.SetInt("rateus", 0);
		}
		PlayerPrefs.Save();
		
		//exit dialog
		if(Application.platform == RuntimePlatform.Android){
			// Through the Android Java bridge, the static instance() call returns the activity
			// object, which prepares the exit dialog now so Update can later show it.
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}
		
	}
	
	
	/// <summary>
	/// Either callback initializes the ads: on failure with null, on success with the downloaded
	/// data.
	/// </summary>
	public override void NetworkCallFailure (string errorMsg ){
		MelrovikAds.init(null);
	}
	
	public override void NetworkCallSuccess ( string data ){
		MelrovikAds.init(data);
	}
	
	//Game Center
	public void GameCenterButton_OnClickListener(GameObject obj)
	{	
		PlayButtonSound();
		
         // Sign-in is started only when not already signed in; a tap while signed in just plays
         // the click.
         if(!GooglePlayCenterWrapper.isSignedIn()){
			GooglePlayCenterWrapper.beginSignIn();
             Debug.Log("Unity ***  Signing In ");
         }
	}
	
	/// <summary>
	/// Shows the achievements as soon as a sign-in completes.
	/// </summary>
	public void onSignInSucceededEventListener(){
		PlayButtonSound();
		GooglePlayCenterWrapper.showAcievements();
	}	
	
	//Achievemnet Button Listenr
	private void AchievementButton_OnClickListener(GameObject sender)
	{		
		PlayButtonSound();
		MelrovikAds.logSocial("Google", "Achievements", "Google/Achievement");
		
		// Signed-in players see the achievements at once; otherwise sign-in starts and a later tap
		// is needed, unless onSignInSucceededEventListener runs.
		if(GooglePlayCenterWrapper.isSignedIn()){
			GooglePlayCenterWrapper.showAcievements();
			Debug.Log(" Unity *** Achievements   ");
		}else{
			GooglePlayCenterWrapper.beginSignIn();
			Debug.Log("Unity ***  Signing In ");
		}
	}
	
	//Mission Buttons Listener
	private void missionSelectionButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		// The button's Tagging is the mission number; with index 1 and Tagging 2 the key read is
		// "l1m2".
		int missionIndex = sender.GetComponent<DialogButton>().Tagging;
		
		// GetInt defaults to 0, so a missing key counts as locked; an unlocked mission becomes the
		// highlighted one and the previous one goes back to normal.
		if(PlayerPrefs.GetInt("l" + index + "m" + missionIndex) == 1){
			GameConstants.levelNo = index;
			selectedMission.GetComponent<DialogButton>().Normal ();
			sender.GetComponent<DialogButton>().Selected();
			selectedMission = sender;
		}else{
			sender.GetComponent<DialogButton>().Normal();
			lockedMissionDialog.SetActive(true);
			// While the locked-mission dialog is up, every object tagged "Button" is disabled;
			// lockedMissionOkButton_OnClickListener turns them back on.
			GameObject[] anotherButtons = GameObject.FindGameObjectsWithTag("Button"); 
			int count = anotherButtons.Length;
			
			for(int i=0; i < count; i++)
			{
				anotherButtons[i].gameObject.GetComponent<DialogButton>().SetActive(false);
			}
		}
	}
	
	//LockdedMissionButton Listener
	public void lockedMissionOkButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		GameObject[] anotherButtons = GameObject.FindGameObjectsWithTag("Button"); 
		int count = anotherButtons.Length;
		// Hides the dialog and re-enables all objects tagged "Button", undoing the locked-mission
		// branch above.
		lockedMissionDialog.SetActive(false);
		for(int i=0; i < count; i++)
		{
			anotherButtons[i].gameObject.GetComponent<DialogButton>().SetActive(true);
		}	
	}
	
	//Rating Dialog Buttons Listener
	public void likeItButton_OnClickListener(GameObject sender)
	{
			PlayButtonSound();
			// -1 marks the player as having liked the game, so the check in Start never opens the
			// dialog again.
			PlayerPrefs.SetInt("rateus", -1);
			PlayerPrefs.Save();
			ratingDialog.SetActive(false);
		
		// Android gets a store link built from the package name, and other platforms get the fixed
		// store URL.
		if(Application.platform == RuntimePlatform.Android){
			Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
		}else{
			Application.OpenURL(AdNetworkID_IOS.APP_STORE_URL);
		}
			
			
			PlayButtonSound();
			EnableButtons(true);
		// Analytics events are logged only on Android and iOS devices.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			FlurryAgent.Instance.logEvent("Like It Button Click");
		}
	}
	
	public void RateusButton_OnClickListener(GameObject sender)
	{
		if(Application.platform == RuntimePlatform.Android){
			PlayButtonSound();
			Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
		}else{
			PlayButtonSound();
			Application.OpenURL(AdNetworkID_IOS.APP_STORE_URL);
		}
	}
	
	public void notNowButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		ratingDialog.SetActive(false);
		EnableButtons(true);
		
		// Resets the state to 0, so Start does not reopen the dialog until something stores 1
		// again.
		PlayerPrefs.SetInt("rateus", 0);
		PlayerPrefs.Save();
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			FlurryAgent.Instance.logEvent("Not Now Button Click");
		}
	}
	
	public void bugButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		ratingDialog.SetActive(false);
		EnableButtons(true);

		PlayerPrefs.SetInt("rateus", 0);
		PlayerPrefs.Save();

		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
		FlurryAgent.Instance.logEvent("Bug Button Click ");
		}
	}
	
	/// <summary>
	/// Turns the seven main menu buttons on or off by name; Start passes false while the rating
	/// dialog is open, and the dialog's buttons pass true.
	/// </summary>
	public void EnableButtons(bool val)
	{
		GameObject.Find("PlayButton").GetComponent<DialogButton>().SetActive(val);
		GameObject.Find("MoreButton").GetComponent<DialogButton>().SetActive(val);
		GameObject.Find("RateUsButton").GetComponent<DialogButton>().SetActive(val);
		GameObject.Find("StoreButton").GetComponent<DialogButton>().SetActive(val);
		GameObject.Find("FBlike").GetComponent<DialogButton>().SetActive(val);
		GameObject.Find("GCLogin").GetComponent<DialogButton>().SetActive(val);
		GameObject.Find("Achivements").GetComponent<DialogButton>().SetActive(val);
	}
	
	//Back Button Action
	void Update () {
		// On Android, the back key closes an open rating dialog as Not Now; otherwise it shows the
		// exit dialog, and when online it also shows an interstitial if AdShowTime is even (4
		// shows one, 3 does not).
		if(Input.GetKeyUp(KeyCode.Escape) && (Application.platform == RuntimePlatform.Android) && this.gameObject.activeSelf)
		{
			if(ratingDialog != null){
				if(ratingDialog.activeSelf)
				{
					notNowButton_OnClickListener(ratingDialog);
				}
				else
				{
					if(Utils.isInternetConnected())
					{
						exitClassObject.Call("ShowExitDialog");
					
				if( (GameConstants.AdShowTime % 2) == 0)
				{
					HZInterstitialAd.show(string.Empty);
				}
			}
			else
			{
				exitClassObject.Call("ShowExitDialog");
			}
		}
	}
	else
	{
	// Taken when ratingDialog is null and behaves the same as the branch above.
	if(Utils.isInternetConnected())
	{
		exitClassObject.Call("ShowExitDialog");
		
			if( (GameConstants.AdShowTime % 2) == 0)
			{
				HZInterstitialAd.show(string.Empty);
			}
		}
		else
		{
			exitClassObject.Call("ShowExitDialog");
			}
		}
	}
	}
	
	//	Starting from Main Menu to Level Selection Scene
	void playButton_OnClickListener(GameObject obj)
	{
		PlayButtonSound();
		// The main menu scene is passed as the scene to return to.
		sceneSwitcher.LoadLevelSelectionScene(sceneSwitcher.GetMainMenuScene());
	}
	
	void GameStartButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		// Stores the level as a name, so index 1 gives "Level1", before the weapon selection scene
		// loads.
		PlayerPrefs.SetString("selectedLevel", "Level"+index);
		PlayerPrefs.Save();
		Application.LoadLevel("WeaponSelectionScene");
	}
	
	//Store Listener
	void storeButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		
		// The store is the weapon selection scene, opened with the main menu as its origin.
		sceneSwitcher.LoadWeaponSelectionScene(sceneSwitcher.GetMainMenuScene());
	
	}
	
	//Facebook Listener
	void fblikeButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		// The social action is logged before the page opens.
		MelrovikAds.logSocial("Facebook", "PageLike", "facebook.com/TheZenteRel");
		Application.OpenURL("https://www.facebook.com/TheZenteRel");
	}
	
	void moreButton_OnClickListener(GameObject obj)
	{
		PlayButtonSound();
		// The link opens on every platform, but the click is logged only on Android and iOS.
		Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			FlurryAgent.Instance.logEvent("More Button Clicked ");
		}
	}
	
	
	
	/// <summary>
	/// Only logs the click on mobile; nothing else happens.
	/// </summary>
	void feedbackButton_OnClickListener(GameObject obj)
	{
		PlayButtonSound();
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
		FlurryAgent.Instance.logEvent("Feedback Button Clicked");
		}
	}
	
	void PlayButtonSound()
	{
		// PlayOneShot lets quick taps overlap instead of cutting each other off.
		audio_button.PlayOneShot(sound_buttonClick);
	}
	
}
