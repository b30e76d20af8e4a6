/*
 * Moves this object along the helipath iTween path by 0.00002 of the path per unpaused frame
 * (50,000 frames a lap), facing a point 0.1 ahead and wrapping at the end; the first collision
 * plays its sound once.
 */
using UnityEngine;

public class ItweenMoveTest : MonoBehaviour {
	
	
	private float percentage = 0;
	private Vector3[] path;
	public AudioClip sound_helicopterFallingDown;
	bool isHeliCollided;
	// Use this for initialization
	void Start () {
		
		path = iTweenPath.GetPath("helipath");
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!GameConstants.isGamePaused && !GameConstants.isGameOver) {
			iTween.PutOnPath(this.transform.gameObject, path, percentage);
			percentage = percentage + 0.00002f;
		}
		this.transform.LookAt(iTween.PointOnPath(path, percentage + 0.1f));
		
		if(percentage >= 1) {
			percentage = 0;
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		if(!isHeliCollided) {
			audio.Play();
			isHeliCollided = true;
		}
	}
}
