public class AdNetworkID_IOS {
	public const string APP_STORE_URL = "itms-apps://itunes.apple.com/app/jungle-animal-hunting-sniper";
}
