/*
 * When a collider whose root object's name contains Deer touches this hurdle, the colliding object
 * plays Jump, then returns to RunLoop 0.6 seconds later unless the game is over.
 */
using UnityEngine;
using System.Collections;

public class HurdleDetection : MonoBehaviour {
	
	void OnCollisionEnter(Collision collision) {
      foreach (ContactPoint contact in collision.contacts) {
          Debug.DrawRay(contact.point, contact.normal, Color.white);
      }
       
       if(!collision.transform.root.name.Contains("Deer"))
        return;
       
       collision.gameObject.animation.Stop();
       collision.gameObject.animation.Play("Jump");
       
       StartCoroutine(playRunAnim(0.6f,collision.gameObject));
       
    }
    IEnumerator playRunAnim(float delay,GameObject deer){

	     yield return new WaitForSeconds(delay);
	     
	     // Once the game is over, the deer stays in its Jump animation.
	     if(GameConstants.isGameOver)
	     yield break;

	       deer.animation.Stop();
	       deer.animation.Play("RunLoop");
	       
	} 
     
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
