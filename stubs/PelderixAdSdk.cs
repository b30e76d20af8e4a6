// Stand-in for the ad SDK: no ad is shown and no ad server is reached; each call logs, and setConfig
// hands the handler a network failure.
using UnityEngine;

namespace PelderixAdSdk {
	public class MelrovikAds {
		public const int BannerTopLeftPosition = 0;
		public static bool melrovikAdsSdk_initialized = false;

		public static void setConfig(bool testMode, string packageName, string appName, string version, NetworkHandler handler) {
			Debug.Log("MelrovikAds.setConfig " + packageName);
			melrovikAdsSdk_initialized = true;
			handler.handlerDelegate.NetworkCallFailure("no ad server");
		}
		public static void init(string data) { Debug.Log("MelrovikAds.init " + (data ?? "null")); }
		public static void getBanner(string screen, int position, bool show) { Debug.Log("MelrovikAds.getBanner " + screen); }
		public static void getInterestitial(string screen, string zone) { Debug.Log("MelrovikAds.getInterestitial " + screen); }
		public static void logScreen(string screen) { Debug.Log("MelrovikAds.logScreen " + screen); }
		public static void logSocial(string network, string action, string target) { Debug.Log("MelrovikAds.logSocial " + network + " " + action); }
		public static void onApplicationQuit() { Debug.Log("MelrovikAds.onApplicationQuit"); }
	}

	public class NetworkHandler {
		internal PELDERIXNetworkHandlerDelegate handlerDelegate;
		public NetworkHandler(PELDERIXNetworkHandlerDelegate handlerDelegate) { this.handlerDelegate = handlerDelegate; }
	}

	public class PELDERIXNetworkHandlerDelegate : MonoBehaviour {
		public virtual void NetworkCallFailure(string errorMsg) { }
		public virtual void NetworkCallSuccess(string data) { }
	}
}
