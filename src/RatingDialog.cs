using UnityEngine;

/// <summary>
/// The rating dialog: it comes up in front of the menu that asks for it.
/// </summary>
public class RatingDialog : MonoBehaviour {
	public void showRateUs(GameObject menu) {
		Vector3 menuPosition = menu.transform.position;
		transform.position = new Vector3(menuPosition.x, menuPosition.y, menuPosition.z - 1);
	}
}
