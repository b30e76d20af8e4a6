/*
 * Plays levels and checks what the game shows: texts, active objects, animations, the camera's
 * field of view, preferences and scene loads. Play.Start puts the static game fields back to their
 * launch values before each scene, so neither tests nor the levels within one test carry state
 * over through them. Most tests begin with Play.Level, which has already clicked Begin and waited
 * three seconds. Play.Aim drags from the screen centre and then waits two seconds, so a shot sent
 * right after it fires along the settled aim.
 */
using UnityEngine;
using Xunit;

public class LevelTests {
	[Fact]
	public void LevelStartActivatesTheSelectedGunAndShowsTheObjective() {
		Play.Start("Level2");
		// Set after Play.Start has copied the Selected Gun preference into this field, so the
		// level sees MK11 once the wait lets it run.
		GameConstants.SelectedWeaponName = "MK11";
		Host.Wait(2);
		Assert.True(Play.Active("MK11"));
		Assert.False(Play.Active("Rifle"));
		Assert.Equal("/10", Play.Text("Bullet_Num"));
		Assert.Equal("Kill 2 deer", Play.Text("ObjectiveText"));
		Assert.Equal("700", Play.Text("ObjectivePrice"));
		Assert.Equal("0/2", Play.Text("Text_Kill"));
		Assert.True(Play.Find("Timer(Clone)").GetComponent<GameTimer>().isPaused);
		Assert.Equal(30, Camera.main.fieldOfView);
	}

	[Fact]
	public void BeginZoomsOutLoadsTheGunAndStartsPlay() {
		Play.Start("Level6");
		Host.Wait(1);
		Play.Run("click BeginButton");
		// Right after the click the binocular plays ZoomOut and the deer already runs, but firing
		// stays off until the three-second wait has passed.
		Assert.Equal("ZoomOut", Play.Animation("binocular"));
		Assert.Equal(Enemy.CurrentAnimation.RunLoop, Play.Find("Deer_1").GetComponent<Enemy>().currentAnimation_);
		Assert.False(GameConstants.isFireEnabled);
		Host.Wait(3);
		Assert.True(GameConstants.isFireEnabled);
		Assert.Equal("5", Play.Text("Current_Bullet_Num"));
		Assert.True(Play.Active("PauseButton"));
		Assert.False(Play.Find("Timer(Clone)").GetComponent<GameTimer>().isPaused);
		Assert.Equal(60, Camera.main.fieldOfView);
		Assert.True(Play.Find("Deer_1").transform.position.z > 35);
	}

	[Fact]
	public void ADragTurnsTheViewInsideTheLimits() {
		// Each drag turns from where the last one left off: +6 pixels gives about 13 degrees, +100
		// is held at the 50-degree limit, and -6 from there comes back about 13 degrees to 37.
		Play.Level(1);
		Play.Aim(6, 0);
		Assert.InRange(Play.Find("Player").transform.eulerAngles.y, 12.5f, 13.5f);
		Play.Aim(100, 0);
		Assert.InRange(Play.Find("Player").transform.eulerAngles.y, 49.5f, 50.5f);
		Play.Aim(-6, 0);
		Assert.InRange(Play.Find("Player").transform.eulerAngles.y, 36.5f, 37.5f);
	}

	[Fact]
	public void OnAndroidAMovedTouchTurnsTheViewAndATouchOnTheFireButtonFires() {
		// Passing true starts the level as on Android; the 60-pixel touch move from 640 to 700
		// turns the view to about 18 degrees, and a touch at 1150, 100 fires, taking 5 rounds to
		// 4.
		Play.Start("Level1", true);
		Play.Run("wait 1", "click BeginButton", "wait 3", "touch 640 400 began", "touch 700 400 moved", "touch 700 400 ended", "wait 1");
		Assert.InRange(Play.Find("Player").transform.eulerAngles.y, 17, 19);
		Play.Run("touch 1150 100 began", "touch 1150 100 ended");
		Assert.Equal("4", Play.Text("Current_Bullet_Num"));
	}

	[Fact]
	public void FiringUsesTheMagazineWaitsForTheBoltAndShowsImpacts() {
		Play.Level(1);
		Play.Find("deer movement").GetComponent<DeerMovementScript>().doAlert = true;
		Play.Aim(0, -3);
		// Two presses with no wait between them fire only one round, 5 to 4. Aiming 3 pixels low
		// strikes dirt, and below, 1 pixel low strikes water.
		Play.Run("key Space", "key Space");
		Assert.Equal("4", Play.Text("Current_Bullet_Num"));
		Assert.NotNull(Play.Find("impactDirt(Clone)"));
		Assert.Contains(Play.Gun().GetComponents<AudioSource>(), a => a.clip && a.clip.name == "Sound/GamePlayBackgroundMusic");
		Assert.Equal("RunLoop", Play.Animation("Deer_1 Body"));
		Play.Aim(0, -1);
		Play.Run("key Space");
		Assert.Equal("3", Play.Text("Current_Bullet_Num"));
		Assert.NotNull(Play.Find("impactWater(Clone)"));
	}

	[Fact]
	public void HeadshotsCountAgainstAHeadshotObjectiveAndBodyShotsDoNot() {
		Play.Level(11);
		// On level 11 the opening shot, straight ahead, counts 1/2. The shot 6 pixels right and 1
		// low hits Wolf_2, which is marked hit but adds no kill, and three seconds later the
		// mission has neither failed nor been won.
		Play.Run("key Space");
		Assert.Equal("1/2", Play.Text("Text_Kill"));
		Assert.True(Play.Find("Wolf_1").GetComponent<Enemy>().isHit);
		Play.Aim(6, -1);
		Play.Run("key Space", "wait 3");
		Assert.Equal("1/2", Play.Text("Text_Kill"));
		Assert.True(Play.Find("Wolf_2").GetComponent<Enemy>().isHit);
		Assert.False(Play.Failed() || Play.Won());
	}

	[Fact]
	public void KillingAnotherAnimalFailsAfterADelayUnlessTheLevelAllowsIt() {
		Play.Level(1);
		// Aiming 12 pixels left and 1 low hits another animal. On level 1 the failure shows
		// between 1 and 1.3 seconds after the shot, while level 3 lets the same shot pass and
		// counts no kill toward 0/1.
		Play.Aim(-12, -1);
		Play.Run("key Space", "wait 1");
		Assert.False(Play.Failed());
		Host.Wait(0.3f);
		Assert.True(Play.Failed());

		Play.Level(3);
		Play.Aim(-12, -1);
		Play.Run("key Space", "wait 2");
		Assert.False(Play.Failed());
		Assert.Equal("0/1", Play.Text("Text_Kill"));
	}

	[Fact]
	public void ABodyKillFailsHeadshotsInARow() {
		Play.Level(7);
		Play.Run("key Space");
		Assert.Equal("1/2", Play.Text("Text_Kill"));
		Play.Aim(6, -1);
		Play.Run("key Space", "wait 2.5");
		Assert.True(Play.Failed());
		Assert.Equal("Headshots in a row failed.", Play.Text("text_target_objective"));
	}

	[Fact]
	public void TheLastKillSendsTheSlowBulletAndWinsTheMission() {
		Play.Start("Level8");
		// These preferences are set after Play.Start. The win below adds to them: a reward of
		// 2,400 on 1,000 gives 3,400, and 8 unlocked levels become 9.
		PlayerPrefs.SetInt("totalcash", 1000);
		PlayerPrefs.SetInt("unlockedlevels", 8);
		Host.Wait(1);
		Play.Run("click BeginButton", "wait 3", "key Space");
		Assert.Equal("1/1", Play.Text("Text_Kill"));
		Assert.True(GameConstants.isSlowMotionBullet);
		Assert.NotNull(Play.Find("SlowMotionBullet(Clone)"));
		Host.Wait(4);
		Assert.False(GameConstants.isSlowMotionBullet);
		Assert.True(Play.Find("Deer_1").GetComponent<GravityScript>().isDead);
		Assert.True(Play.Won());
		Assert.Equal(3400, PlayerPrefs.GetInt("totalcash"));
		Assert.Equal(9, PlayerPrefs.GetInt("unlockedlevels"));
		Assert.Equal("1", Play.Text("text_kills_value"));
		Assert.Equal("1", Play.Text("text_headshot_value"));
		Assert.Equal("2,400", Play.Text("text_reward_value"));
		Assert.Equal("3,400", Play.Text("text_total_points_value"));
	}

	[Fact]
	public void AKillAfterTheTimeObjectiveFailsTheMission() {
		Play.Level(9);
		// The 42 seconds, on top of the three that Play.Level waits, come before the two kills,
		// and the mission then fails with totalcash reading 0.
		Host.Wait(42);
		Play.Run("key Space");
		Play.Aim(6, 0);
		Play.Run("key Space", "wait 4");
		Assert.True(Play.Failed());
		Assert.Equal(0, PlayerPrefs.GetInt("totalcash"));
	}

	[Fact]
	public void NextMissionLoadsTheNextLevelAndAfterTheLastTheMainMenu() {
		Play.Level(1);
		Play.Run("key Space", "wait 4", "click gameover_button_next", "wait 0.1");
		Assert.Equal("Level2", Application.loadedLevelName);
		Host.Wait(1);
		Assert.Equal("Kill 2 deer", Play.Text("ObjectiveText"));

		Play.Level(20);
		// Level 20 is ended by sending MissionSuccessfull to the Rifle object instead of by a
		// kill, and its Next button leads to MainMenu.
		Play.Run("send Rifle MissionSuccessfull", "click gameover_button_next", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AnEmptyMagazineReloadsByItselfAndThePartEmptyOneOnTheButton() {
		Play.Level(1);
		Play.Aim(0, -3);
		// The reload button at 1210, 250 does nothing while the magazine is full. After one shot
		// and 1.2 seconds it starts Reload, which refills to 5 within 1.6 seconds.
		Play.Run("mouse 1210 250 down", "mouse 1210 250 up");
		Assert.Equal("stopped", Play.Animation("Rifle"));
		Play.Run("key Space", "wait 1.2", "mouse 1210 250 down", "mouse 1210 250 up");
		Assert.Equal("Reload", Play.Animation("Rifle"));
		Host.Wait(1.6f);
		Assert.Equal("5", Play.Text("Current_Bullet_Num"));
		// Five shots 1.2 seconds apart empty the magazine, and Reload then starts with no press.
		for (int i = 0; i < 5; i++) Play.Run("key Space", "wait 1.2");
		Assert.Equal("0", Play.Text("Current_Bullet_Num"));
		Assert.Equal("Reload", Play.Animation("Rifle"));
		Host.Wait(1.5f);
		Assert.Equal("5", Play.Text("Current_Bullet_Num"));
	}

	[Fact]
	public void TheZoomWheelSetsTheFieldOfView() {
		Play.Level(1);
		Play.Run("mouse 80 80 down", "mouse 80 80 up");
		Assert.True(Play.Active("Scope"));
		Assert.True(Play.Active("Help"));
		Host.Wait(1);
		Assert.Equal(30, Camera.main.fieldOfView);
		// A 30-pixel drag down takes 30 to 21, or 0.3 degrees a pixel. The next 60 pixels would
		// reach 3 but stop at 12, and using the wheel hides the help and stores Playing First as
		// 1.
		Play.Run("mouse 1045 440 down", "mouse 1045 440 drag", "mouse 1045 470 drag");
		Assert.Equal(21, Camera.main.fieldOfView, 3);
		Play.Run("mouse 1045 500 drag", "mouse 1045 530 drag", "mouse 1045 530 up");
		Assert.Equal(12, Camera.main.fieldOfView, 3);
		Assert.False(Play.Active("Help"));
		Assert.Equal(1, PlayerPrefs.GetInt("Playing First"));
		Play.Run("mouse 80 80 down", "mouse 80 80 up");
		Assert.Equal(60, Camera.main.fieldOfView);
		Assert.False(Play.Active("Scope"));
		// After the scope is turned off, back to 60, and on again, a 1-pixel drag gives 29.7, so
		// the zoom starts again from 30.
		Play.Run("mouse 80 80 down", "mouse 80 80 up", "wait 1", "mouse 1045 500 down", "mouse 1045 500 drag", "mouse 1045 501 drag");
		Assert.Equal(29.7, Camera.main.fieldOfView, 3);
	}

	[Fact]
	public void TheTimeCountsDownTurnsRedAndRunsOut() {
		Play.Level(1);
		// The readings fit a countdown from 120 seconds at this line that drops part seconds: 60.5
		// left shows 1:00, 59.5 shows 0:59, and 10.5 shows 0:10, now red with its Animator on.
		Assert.Equal("2:00", Play.Text("Text_Time"));
		Host.Wait(59.5f);
		Assert.Equal("1:00", Play.Text("Text_Time"));
		Host.Wait(1);
		Assert.Equal("0:59", Play.Text("Text_Time"));
		Host.Wait(49);
		Assert.Equal("0:10", Play.Text("Text_Time"));
		Assert.Equal(Color.red, Play.Find("Text_Time").GetComponent<TextMesh>().color);
		Assert.True(Play.Find("Text_Time").GetComponent<Animator>().enabled);
		Host.Wait(9);
		Assert.Equal("0:01", Play.Text("Text_Time"));
		Assert.False(Play.Failed());
		Host.Wait(1);
		Assert.True(Play.Failed());
		Assert.Equal("Time's Up !", Play.Text("text_target_objective"));

		Play.Level(4);
		Host.Wait(41);
		Assert.Equal("Hitted", Play.Find("Lion_Prefab").tag);
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsResumeRestartAndQuit() {
		Play.Level(1);
		// Escape pauses: five seconds in the pause dialog leave 2:00. Only the 2.5 and 2 seconds
		// between pauses count, so 4.5 seconds of play read 1:55.
		Play.Run("key Escape");
		Assert.True(Play.Active("GamePauseDialog"));
		Assert.Equal("Level : 1", Play.Text("PauseLevelText"));
		Assert.Equal("Kill 1 deer", Play.Text("pause_objective_text"));
		Host.Wait(5);
		Assert.Equal("2:00", Play.Text("Text_Time"));
		Play.Run("click pause_resume_button", "wait 2.5", "key Escape", "wait 5", "click pause_resume_button", "wait 2");
		Assert.Equal("1:55", Play.Text("Text_Time"));
		// Restart counts one restart, sets the time scale back to 1 and reloads Level1. Quit then
		// opens level selection and stores rateus as 1 without showing the rating dialog.
		Play.Run("click PauseButton", "click pause_restart_button", "wait 0.1");
		Assert.Equal(1, GameConstants.restartCount);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Level1", Application.loadedLevelName);
		Play.Run("wait 1", "click BeginButton", "wait 3", "click PauseButton", "click pause_quit_button", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Play.Active("LevelSelectionPanel"));
		Assert.False(Play.Active("RatingDialog"));
		Assert.Equal(1, PlayerPrefs.GetInt("rateus"));

		// The result's main-menu button: the interstitial, and the rating dialog over the main menu.
		Play.Level(1);
		string log = Play.Run("key Space", "wait 4", "click gameover_button_mainmenu", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Contains("MelrovikAds.getInterestitial MainMenu", log);
		Assert.True(Play.Active("RatingDialog"));
	}

	[Fact]
	public void AFailedMissionShowsTheKillsSoFarAndSwapsNextAndRestart() {
		Play.Start("Level2");
		PlayerPrefs.SetInt("totalcash", 1000);
		// After one headshot kill and a shot at another animal, the failure shows one kill and one
		// headshot with no reward, and the total stays 1,000. Restart and Next swap sides, to x 1
		// and -1, and the main-menu button is hidden.
		Play.Run("wait 1", "click BeginButton", "wait 3", "key Space");
		Play.Aim(-12, -1);
		Play.Run("key Space", "wait 4");
		Assert.True(Play.Failed());
		Assert.Equal("1", Play.Text("text_kills_value"));
		Assert.Equal("1", Play.Text("text_headshot_value"));
		Assert.Equal("0", Play.Text("text_reward_value"));
		Assert.Equal("1,000", Play.Text("text_total_points_value"));
		Assert.Equal(1, Play.Find("gameover_button_restart").transform.localPosition.x, 3);
		Assert.Equal(-1, Play.Find("gameover_button_next").transform.localPosition.x, 3);
		Assert.False(Play.Active("gameover_button_mainmenu"));
	}

	[Fact]
	public void AnimalsReachingTheAreaTakeTheHealthBarByBar() {
		Play.Level(1);
		// HealthBar10 stays after two collisions, one of them during a pause, and goes at the
		// third. After that, 53 more leave the mission running and the 54th fails it.
		Play.Run("collide Area Deer_1", "key Escape", "collide Area Deer_1", "click pause_resume_button");
		Assert.True(Play.Active("HealthBar10"));
		Play.Run("collide Area Deer_1");
		Assert.False(Play.Active("HealthBar10"));
		Assert.True(Play.Active("HealthBar9"));
		for (int i = 0; i < 53; i++) Play.Run("collide Area Deer_1");
		Assert.False(Play.Failed());
		Play.Run("collide Area Deer_1");
		Assert.True(Play.Failed());
		string after = "";
		for (int i = 0; i < 6; i++) after += Play.Run("collide Area Deer_1");
		Assert.DoesNotContain("Mission Failed", after);
	}

	[Fact]
	public void AfterTwoRestartsAFailedLevelRecommendsAGun() {
		Play.Level(5);
		// Two restarts bring the restart count to 2. The failing shot then shows the
		// recommendation naming Dragonov; OK hides it, and Equip opens MainMenu on the weapon
		// panel.
		Play.Run("click PauseButton", "click pause_restart_button", "wait 1", "click BeginButton", "wait 3");
		Play.Run("click PauseButton", "click pause_restart_button", "wait 1", "click BeginButton", "wait 3");
		Play.Aim(-12, -1);
		Play.Run("key Space", "wait 3");
		Assert.True(Play.Active("GunRecommendation"));
		Assert.True(Play.Active("RecommendDragonov"));
		Play.Run("click RecommendOk");
		Assert.False(Play.Active("GunRecommendation"));
		Play.Find("GunRecommendation").SetActive(true);
		Play.Run("click RecommendEquip", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Host.Wait(0.1f);
		Assert.True(Play.Active("WeaponSelectionPanel"));
		Assert.False(Play.Active("MainMenuPanel"));

		Play.Level(5);
		// With the restart count set directly to 2 but the selectedWeapon preference at 1, the
		// failure shows no recommendation.
		GameConstants.restartCount = 2;
		PlayerPrefs.SetInt("selectedWeapon", 1);
		Play.Aim(-12, -1);
		Play.Run("key Space", "wait 3");
		Assert.True(Play.Failed());
		Assert.False(Play.Active("GunRecommendation"));
	}
}
