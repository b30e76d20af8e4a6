using UnityEngine;

/// <summary>
/// Fits values designed for a 960×640 screen to the device's screen.
/// </summary>
public class Utils {
	public static float getX(float x) {
		return x * Screen.width / 960f;
	}
	public static float getY(float y) {
		return y * Screen.height / 640f;
	}
	// HUD values are laid out for the 960×640 aspect; a wider screen spreads them wider.
	public static float getMultiResX(float x) {
		return x * ((float)Screen.width / Screen.height) / (960f / 640f);
	}
	public static void makeMultiresObject(Transform obj) {
		obj.localPosition = new Vector3(getMultiResX(obj.localPosition.x), obj.localPosition.y, obj.localPosition.z);
	}
	public static bool isInternetConnected() {
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
