// Stand-ins for the ad, analytics and sign-in services: calls log, no ad is shown, and nobody is
// signed in here.
using UnityEngine;

public class HZInterstitialAd {
	public static void show(string tag) { Debug.Log("HZInterstitialAd.show"); }
}

public class FlurryAgent {
	public static readonly FlurryAgent Instance = new FlurryAgent();
	public void logEvent(string eventName) { Debug.Log("FlurryAgent.logEvent " + eventName); }
	public void onEndSession() { Debug.Log("FlurryAgent.onEndSession"); }
}

public class GooglePlayCenterWrapper {
	public const string achievement_1 = "achievement_1";
	public const string achievement_2 = "achievement_2";
	public const string achievement_3 = "achievement_3";
	public const string achievement_4 = "achievement_4";
	public const string achievement_5 = "achievement_5";
	public static bool isSignedIn() { return false; }
	public static void beginSignIn() { Debug.Log("GooglePlayCenterWrapper.beginSignIn"); }
	public static void showAcievements() { Debug.Log("GooglePlayCenterWrapper.showAcievements"); }
	public static void unlockAchievement(string id) { Debug.Log("GooglePlayCenterWrapper.unlockAchievement " + id); }
}
