/*
 * Keeps an object resting on the ground by casting a ray down from above it each frame and nudging
 * it up or down at a fixed speed; a dead object casts from an offset origin instead.
 */
using UnityEngine;

public class GravityScript : MonoBehaviour {
	public float originOffsetY;
	public Vector3 deadOriginOffset;
	public float range = 10.0f;
	public float speed = 15.0f;
	public bool isDead;
	public bool canUseGravity;
	
	void Start () {
	}
	
	
	void Update () {
		if(!canUseGravity) {
			return;
		}
		
		RaycastHit hit;
		// Single-bit mask 1 << 9, so the rays hit colliders on that one layer only.
		int layerMask = 512;

		Vector3 origin_ = new Vector3(transform.position.x, transform.position.y + range + originOffsetY, transform.position.z);
		
	  if(!isDead) {
			
			Debug.DrawRay(origin_, Vector3.down * range);
			if (Physics.Raycast(origin_,transform.TransformDirection(Vector3.down), out hit, range, layerMask)) {
				if(hit.transform.tag == "Dirt") {
			        // Ground closer than range - 0.5 means the object has sunk, so it rises; with
			        // range 10, a hit at 9.2 lifts it.
			        if(hit.distance < (range-0.5)) 
			           transform.Translate(Vector3.up * speed * Time.deltaTime);
				} 
			} else {
				origin_ = new Vector3(transform.position.x, transform.position.y + range + originOffsetY, transform.position.z);
				// The second ray, 0.5 longer, leaves a dead band: a surface between range and
				// range + 0.5 keeps the object still, and it falls only when neither ray finds a
				// surface.
				if(!Physics.Raycast(origin_,transform.TransformDirection(Vector3.down), out hit, (range+0.5f), layerMask)) {
				transform.Translate(Vector3.down * speed * Time.deltaTime);
				}
			}
		} else {
			origin_ = new Vector3(transform.position.x + deadOriginOffset.x, transform.position.y + range + deadOriginOffset.y, transform.position.z + deadOriginOffset.z);
			
			Debug.DrawRay(origin_, Vector3.down * range);
			if (Physics.Raycast(origin_,transform.TransformDirection(Vector3.down), out hit, range, layerMask)) {
				if(hit.transform.tag == "Dirt") {
			        if(hit.distance < (range-0.5)) 
			           transform.Translate(Vector3.up * speed * Time.deltaTime);
				}	
			} else {
				origin_ = new Vector3(transform.position.x + deadOriginOffset.x, transform.position.y + range + deadOriginOffset.y, transform.position.z + deadOriginOffset.z);
				if(!Physics.Raycast(origin_,transform.TransformDirection(Vector3.down), out hit, (range+0.5f), layerMask)) {
				transform.Translate(Vector3.down * speed * Time.deltaTime);
				}
				
			}
		}
	}
}
