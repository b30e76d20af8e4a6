using UnityEngine;

/// <summary>
/// With doAlert set, the level's deer run off once the game begins or the first shot is heard.
/// </summary>
public class DeerMovementScript : MonoBehaviour {
	public bool doAlert;
	public GameObject[] deers;
	public float runDistance = 40.0f;
	public float runTime = 10.0f;
	
	public void startDeerRunning() {
		for (int i = 0; i < deers.Length; i++) {
			Enemy enemy = deers[i].GetComponent<Enemy>();
			if(enemy.currentAnimation_ == Enemy.CurrentAnimation.RunLoop) {
				continue;
			}
			enemy.currentAnimation_ = Enemy.CurrentAnimation.RunLoop;
			deers[i].transform.GetChild(0).animation.Play("RunLoop");
			iTween.MoveBy(deers[i], iTween.Hash("z", runDistance, "time", runTime, "easetype", iTween.EaseType.linear));
		}
	}
}
