/*
 * Countdown after which a hunting animal attacks: when killTime runs out, the animal plays its
 * attack, the target then plays run_death, and the FPS object is told the mission failed. A
 * slow-motion bullet or a Hitted tag on the animal stops the chain at each stage.
 */
using UnityEngine;
using System.Collections;

public class KillScript : MonoBehaviour {
	public float killTime;
	public GameObject target;
	public GameObject huntingAnimal;
	
	// Update is called once per frame
	void Update () {
		
		if(GameConstants.isGamePaused) {
			return;
		}
		
		// -1 marks a kill already triggered; while the checks below fail, killTime keeps falling
		// below zero and the test repeats every frame.
		if(killTime <= 0 && killTime != -1) {
				if(!GameConstants.isSlowMotionBullet )
			     if(huntingAnimal!=null && !GameConstants.isGameOver  && !GameConstants.isGamePaused ) 
				 {
				 	if(huntingAnimal.tag != "Hitted")
					{
						killTime = -1;
						killTarget();
						return;
					}
				 }
			} else if(killTime == -1) {
				return;
			}
		
		killTime -= 1.0f * Time.deltaTime;
	}
	
	private void killTarget() {
	 print("GameConstants.isGameOver   "+GameConstants.isGameOver);
	 if(!GameConstants.isGameOver && !GameConstants.isGamePaused) 
		{
			iTween.Stop(huntingAnimal);
			
			Enemy enemyScript = huntingAnimal.GetComponent<Enemy>();
			enemyScript.currentAnimation_ = Enemy.CurrentAnimation.None;
			
			//play attack animation
			huntingAnimal.transform.GetChild(0).animation.Stop();
			huntingAnimal.transform.GetChild(0).animation["Attack_Run"].speed =1.3f;
		 
		 	// Lion_Prefab only cross-fades into Attack_Run; other animals queue Attack after it.
		 	if(huntingAnimal.name.Equals("Lion_Prefab"))
			huntingAnimal.transform.GetChild(0).animation.CrossFade("Attack_Run");
			else
			{
				huntingAnimal.transform.GetChild(0).animation.CrossFade("Attack_Run");
				huntingAnimal.transform.GetChild(0).animation.PlayQueued("Attack");
			}
			
			StartCoroutine(makeTargetDead(0.6f));
			
		}
	}
	
	IEnumerator makeTargetDead(float delay) {
		yield return new WaitForSeconds(delay);
		iTween.Stop(target );
		if(!GameConstants.isSlowMotionBullet )
		{
			// Checked again after the 0.6-second delay, so a hit during the attack spares the
			// target.
			if(huntingAnimal.tag != "Hitted")
			{	
			Enemy enemyScript = target.GetComponent<Enemy>();
			enemyScript.currentAnimation_ = Enemy.CurrentAnimation.None;
			
			target.transform.GetChild(0).animation.Stop();
			target.transform.GetChild(0).animation.Play("run_death");
			
			StartCoroutine(gameOver(0.5f));
			}
		}
	}
	
	IEnumerator gameOver(float delay) {
		yield return new WaitForSeconds(delay);
		GameObject.FindGameObjectWithTag("FPS").SendMessage("MissionFailed");
	}
}
