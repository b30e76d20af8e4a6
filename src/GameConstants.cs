/*
 * Process-wide static state shared by gameplay, dialogs and menus: run flags, score and cash
 * counters, the selected weapon and the current objective. Values last for the whole session and
 * change only by explicit assignment, so nothing clears them between levels; Reset touches just
 * the four run flags.
 */
using UnityEngine;

public static class GameConstants {
	public static bool isGameOver = false;
	public static bool isGamePaused = false;
	public static bool isGameStarted = false;
	public static bool isFireEnabled = true;
	public static bool isShowingObjective = false;
	public static bool isSlowMotionBullet = false;
	public static bool isAttacked = false;
	public static bool isGameCompleted = false;

	public static int totalKills = 0;
	public static int totalHeadshots = 0;
	public static int mm = 0;
	public static int ss = 20;
	public static int totalCash = 0;
	public static int rank = 1;
	
	public static int Action = 0;
	
	public static int levelNo = 1;
	public static int TotalDeerKilled = 0;
	
	public static string sceneToLoad="MainMenu";
	/// <summary>
	/// Read from PlayerPrefs once, when the class is first used; setDefaultGun later writes the
	/// preference but does not update this field.
	/// </summary>
	public static string SelectedWeaponName = PlayerPrefs.GetString("Selected Gun");
	public static int SelectedWeaponPoints = 1;
	public static int SelectedWeaponKillPower = 5;
	
	public static bool purchasingWeapon = false;
	public static bool wasLastBullet = false;
	public static bool gameComplete = false;
	public static int recommendedWeapon = -1;
	
	public static int selectedPrice = 200;
	public static int currentObjectivePrice = 0;
	public static string currentObjectiveText = "This is the objective to Kill 1 deer with headshots";
	public static bool wasInGamePlay = false;
	
	/// <summary>
	/// GameOverDialog offers a weapon recommendation once this reaches 2.
	/// </summary>
	public static int restartCount = 0;
	public static int AdShowTime = 0;
	public static bool wasHeadShot= false;
	
	public static  void setDefaultGun() {
	
	
	 PlayerPrefs.SetString("Selected Gun", "Rifle");
	
	
	}
	public static void Reset() {
		isGameOver = false;
		isGamePaused = false;
		isGameStarted = false;
		isFireEnabled = true;
	}
}
