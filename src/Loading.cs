using UnityEngine;

/// <summary>
/// The loading screen's script: it loads the named scene.
/// </summary>
public class Loading : MonoBehaviour {
	public void SyncLoadLevel(string levelName) {
		Application.LoadLevel(levelName);
	}
}
