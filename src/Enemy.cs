using UnityEngine;

/// <summary>
/// An animal. Its model, with its animations and colliders, is child 0.
/// </summary>
public class Enemy : MonoBehaviour {
	public enum CurrentAnimation { None, Idle, RunLoop }
	public CurrentAnimation currentAnimation_ = CurrentAnimation.Idle;
	
	public int health = 1;
	public bool isHit;
	public bool isHeadshotLocked;
	
	public void decreaseHealth() {
		isHit = true;
		health--;
	}
	public int GetHealth() {
		return health;
	}
	
	// The animal stops where it is and plays its death on the ground.
	public void HitMe() {
		currentAnimation_ = CurrentAnimation.None;
		iTween.Stop(gameObject);
		GravityScript gravity = GetComponent<GravityScript>();
		if(gravity) {
			gravity.isDead = true;
		}
		transform.GetChild(0).animation.Play("Death");
	}
	
	public void pauseAnimations() {
		transform.GetChild(0).animation.Stop();
	}
	public void resumeAnimations() {
		if(currentAnimation_ != CurrentAnimation.None) {
			transform.GetChild(0).animation.Play(currentAnimation_.ToString());
		}
	}
}
