/*
 * Starts the main menu and store scenes, presses their buttons and checks the panels shown, the
 * preferences written and the lines the game logs, such as OpenURL addresses and ad, store or
 * sign-in calls, which Play.Run hands back as text. The assembly attribute turns off xUnit's
 * parallel running for every test class in the assembly.
 */
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time, each from a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {
	[Fact]
	public void FirstStartSelectsTheRifleUnlocksLevelsAndAsksForAds() {
		Play.Start("MainMenu");
		string log = Play.Run("wait 1");
		Assert.Equal("Rifle", PlayerPrefs.GetString("Selected Gun"));
		Assert.Equal("Rifle", GameConstants.SelectedWeaponName);
		Assert.Equal(1, PlayerPrefs.GetInt("l1m1"));
		Assert.Equal(1, PlayerPrefs.GetInt("l3m1"));
		Assert.True(GameObject.Find("PlayButton").activeSelf);
		// A first start initialises the ads with null and asks for a banner for MainMenu, but not
		// for an interstitial.
		Assert.Contains("MelrovikAds.init null", log);
		Assert.Contains("MelrovikAds.getBanner MainMenu", log);
		Assert.DoesNotContain("getInterestitial", log);
	}

	[Fact]
	public void PlayAndStoreOpenTheirPanels() {
		Play.Start("MainMenu");
		Play.Run("wait 1", "click PlayButton");
		Assert.True(Play.Active("LevelSelectionPanel"));
		Assert.False(Play.Active("MainMenuPanel"));
		Play.Start("MainMenu");
		Play.Run("wait 1", "click StoreButton");
		Assert.True(Play.Active("WeaponSelectionPanel"));
	}

	[Fact]
	public void MoreRateUsAndLikeOpenTheirAddresses() {
		Play.Start("MainMenu");
		string log = Play.Run("wait 1", "click MoreButton", "click RateUsButton", "click FBlike");
		Assert.Contains("OpenURL: " + AdNetworkID_Android.MORE_APPS_URL, log);
		Assert.Contains("OpenURL: " + AdNetworkID_IOS.APP_STORE_URL, log);
		Assert.Contains("OpenURL: https://www.facebook.com/TheZenteRel", log);
		// Started as Android, Rate Us opens the market link built from the package name instead of
		// the App Store address used above.
		Play.Start("MainMenu", true);
		log = Play.Run("wait 1", "click RateUsButton");
		Assert.Contains("OpenURL: market://details?id=" + AdNetworkID_Android.PACKAGE_NAME, log);
	}

	[Fact]
	public void SignInAndAchievementsBeginSignIn() {
		Play.Start("MainMenu");
		string log = Play.Run("wait 1", "click GCLogin", "click Achivements");
		// Splitting on the call name gives one more piece than there are calls, so two sign-in
		// starts give three pieces; Achievements begins sign-in rather than showing achievements.
		Assert.Equal(2, log.Split("GooglePlayCenterWrapper.beginSignIn").Length - 1);
		Assert.DoesNotContain("showAcievements", log);
	}

	[Fact]
	public void TheRatingDialogAfterALevelDisablesTheMenuUntilAnswered() {
		Play.Start("MainMenu");
		// With rateus at 1 the rating dialog covers the menu. Like It opens the App Store and
		// stores -1, after which Play works; Not Now and Bug store 0.
		PlayerPrefs.SetInt("rateus", 1);
		Play.Run("wait 1", "click PlayButton");
		Assert.True(Play.Active("RatingDialog"));
		Assert.False(Play.Active("LevelSelectionPanel"));
		string log = Play.Run("click button_likeit");
		Assert.Contains("OpenURL: " + AdNetworkID_IOS.APP_STORE_URL, log);
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
		Assert.False(Play.Active("RatingDialog"));
		Play.Run("click PlayButton");
		Assert.True(Play.Active("LevelSelectionPanel"));

		foreach (string button in new[] { "button_notnow", "button_bug" }) {
			Play.Start("MainMenu");
			PlayerPrefs.SetInt("rateus", 1);
			Play.Run("wait 1", "click " + button);
			Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
			Assert.False(Play.Active("RatingDialog"));
		}
	}

	[Fact]
	public void AndroidsBackKeyAnswersNotNowElseShowsTheExitDialog() {
		Play.Start("MainMenu", true);
		PlayerPrefs.SetInt("rateus", 1);
		// On Android the first Escape answers the rating dialog as Not Now. The second shows the
		// exit dialog with an interstitial, which a nonzero AdShowTime or no network holds back.
		string log = Play.Run("wait 1", "key Escape");
		Assert.False(Play.Active("RatingDialog"));
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
		Assert.DoesNotContain("ShowExitDialog", log);
		log = Play.Run("key Escape");
		Assert.Contains("ShowExitDialog", log);
		Assert.Contains("HZInterstitialAd.show", log);

		GameConstants.AdShowTime = 1;
		Assert.DoesNotContain("HZInterstitialAd.show", Play.Run("key Escape"));
		GameConstants.AdShowTime = 0;
		Application.internetReachability = NetworkReachability.NotReachable;
		log = Play.Run("key Escape");
		// Reachability is set back by hand, because Play.Start restores only GameConstants and
		// MelrovikAds fields.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Assert.Contains("ShowExitDialog", log);
		Assert.DoesNotContain("HZInterstitialAd.show", log);
	}

	[Fact]
	public void TheCoinStoreSellsOnlyWhatIsPaidFor() {
		Play.Start("More");
		PlayerPrefs.SetInt("totalcash", 1200);
		PlayerPrefs.SetInt("unlockedlevels", 3);
		Host.Wait(1);
		Assert.Equal("1,200", Play.Text("text_total_cash"));
		Assert.Equal("3", Play.Text("text_total_rank"));
		GameConstants.purchasingWeapon = true;
		// An unpaid click and a bare success message both leave cash at 1,200. PayForTest adds
		// 50,000 to give 51,200, consumes the product and clears purchasingWeapon.
		Assert.Contains("offer2: unpaid", Play.Run("click Offer2"));
		Assert.Equal(1200, PlayerPrefs.GetInt("totalcash"));
		Assert.False(GameConstants.purchasingWeapon);
		Assert.StartsWith("refused", Play.Run("send MorePanel StoreSuccessfullPurchaseEventListener " + AdNetworkID_Android.PACKAGE_NAME + ".offer2"));
		Assert.Equal(1200, PlayerPrefs.GetInt("totalcash"));

		StoreScript store = Play.Find("MorePanel").GetComponent<StoreScript>();
		GameConstants.purchasingWeapon = true;
		string log = Play.Log(() => StoreScript.PayForTest(store, AdNetworkID_Android.PACKAGE_NAME + ".offer2"));
		Assert.Equal(51200, PlayerPrefs.GetInt("totalcash"));
		Assert.Equal("51,200", Play.Text("text_total_cash"));
		Assert.Contains("consumeProduct " + AdNetworkID_Android.PACKAGE_NAME + ".offer2", log);
		Assert.False(GameConstants.purchasingWeapon);

		// Both the Back button and, on Android, Escape return from the coin store to weapon
		// selection.
		Play.Run("click \"Back Btn\"");
		Assert.True(Play.Active("WeaponSelectionPanel"));
		Assert.False(Play.Active("MorePanel"));
		Play.Start("More", true);
		Play.Run("wait 1", "key Escape");
		Assert.True(Play.Active("WeaponSelectionPanel"));
	}
}
