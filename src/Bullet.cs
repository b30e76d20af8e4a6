using UnityEngine;

/// <summary>
/// The slow-motion bullet of the last kill: it flies to the collider that was hit, kills the
/// animal and wins the mission.
/// </summary>
public class Bullet : MonoBehaviour {
	private GameObject targetObject;
	private float speed = 20F;
	
	void Update () {
		if(targetObject) {
			transform.LookAt(targetObject.transform);
			rigidbody.velocity = transform.TransformDirection(new Vector3(0, 0, speed));
		}
	}
	
	public void setTargetObject(GameObject obj) {
		targetObject = obj;
		rigidbody.isKinematic = false;
	}
	
	// The bullet's own camera follows it to the animal.
	public void showCamera() {
		transform.GetChild(0).gameObject.SetActive(true);
	}
	
	void OnCollisionEnter(Collision collision) {
		if(!targetObject || collision.collider.gameObject != targetObject) {
			return;
		}
		targetObject.transform.root.SendMessage("HitMe");
		targetObject = null;
		rigidbody.isKinematic = true;
		GameConstants.isSlowMotionBullet = false;
		GameObject.FindGameObjectWithTag("FPS").SendMessage("MissionSuccessfull");
		Destroy(gameObject);
	}
}
