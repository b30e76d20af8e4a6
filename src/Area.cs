using UnityEngine;

/// <summary>
/// The ground around the player: an animal that reaches it while the game runs does the player
/// damage.
/// </summary>
public class Area : MonoBehaviour {
	private FPS player;
	private bool isPaused;
	
	public void SetPlayer(FPS p) {
		player = p;
	}
	public void Pause() {
		isPaused = true;
	}
	public void Resume() {
		isPaused = false;
	}
	
	void OnCollisionEnter(Collision collision) {
		if(!isPaused && !GameConstants.isGameOver && collision.transform.root.GetComponent<Enemy>()) {
			player.DoDamage();
		}
	}
}
