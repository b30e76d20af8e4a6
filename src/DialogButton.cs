using UnityEngine;
using System;

/// <summary>
/// A HUD button: a tap on its collider raises TouchDown_Click_Event while the button is enabled.
/// </summary>
public class DialogButton : MonoBehaviour {
	public event Action<GameObject> TouchDown_Click_Event;
	public int Tagging;
	public Sprite normalSprite;
	public Sprite selectedSprite;
	private bool isEnabled = true;
	
	void OnMouseDown() {
		if(isEnabled && TouchDown_Click_Event != null) {
			TouchDown_Click_Event(gameObject);
		}
	}
	
	// Enables or disables taps; the object itself stays as it is.
	public void SetActive(bool val) {
		isEnabled = val;
	}
	public void Normal() {
		GetComponent<SpriteRenderer>().sprite = normalSprite;
	}
	public void Selected() {
		GetComponent<SpriteRenderer>().sprite = selectedSprite;
	}
}
