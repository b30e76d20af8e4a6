public class AdNetworkID_Android {
	public const string PACKAGE_NAME = "com.pelderix.sniper.jungleanimalhunting";
	public const string MORE_APPS_URL = "market://search?q=pub:Pelderix";
}
