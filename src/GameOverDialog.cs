/*
 * End-of-level dialog that shows a success or failure background and plays a matching sound. It
 * then reveals the kill, headshot, reward and total values one after another, each with a small
 * scale pulse. Callers fill the values through the Set methods before Show, because showStats
 * copies the cached strings into the text meshes only after its delay. Start must run before Show,
 * since it resolves every child object by name under the Results node. When restartCount is at
 * least 2, the reveal also opens the recommendation dialog for a weapon tier derived from the
 * level number.
 */
using UnityEngine;
using System.Collections;

public class GameOverDialog : MonoBehaviour {
	public DialogButton nextButton;
	public DialogButton restartButton;
	public DialogButton mainmenuButton;
	public GameObject recommendationDialog;
	
	private GameObject bg_fail;
	private GameObject bg_complete;
	public Transform result;
	
	private TextMesh text_headshot_value;
	private TextMesh text_reward_value;
	private TextMesh text_target_objective;
	private TextMesh text_total_points_value;
	private TextMesh text_kills_value;

	private string kills_txt;
	private string headshot_txt;
	private string reward_txt;
	private string total_reward_txt;
	
	private int headshots;
	
	// Use this for initialization
	void Start () {
		// Every lookup below depends on these exact child names; a renamed child leaves its field
		// null, and Show or showStats then throws.
		result = transform.FindChild("Results");
		
		bg_fail = transform.FindChild("gameover_failed_bg").gameObject;
		bg_complete = transform.FindChild("gameover_complete_bg").gameObject;
		
		nextButton = result.transform.FindChild("gameover_button_next").GetComponent<DialogButton>();
		restartButton = result.transform.FindChild("gameover_button_restart").GetComponent<DialogButton>();
		mainmenuButton = result.transform.FindChild("gameover_button_mainmenu").GetComponent<DialogButton>();
		
		text_headshot_value = result.transform.FindChild("text_headshot_value").GetComponent<TextMesh>();
		text_reward_value = result.transform.FindChild("text_reward_value").GetComponent<TextMesh>();
		text_target_objective = result.transform.FindChild("text_target_objective").GetComponent<TextMesh>();
		text_total_points_value = result.transform.FindChild("text_total_points_value").GetComponent<TextMesh>();
		text_kills_value = result.transform.FindChild("text_kills_value").GetComponent<TextMesh>();
		
			
	}
	public void Show(bool success) {
		gameObject.SetActive(true);
		
		bg_fail.SetActive(false);
		bg_complete.SetActive(false);
		
		if(success ) {
			bg_complete.SetActive(true);
			restartButton.gameObject.SetActive(false);
			
			// The Results node needs at least two AudioSources: index 1 holds the success sound
			// and index 0 the failure sound.
			AudioSource[] audioSources=result.GetComponents<AudioSource>();
			audioSources[1].PlayOneShot(audioSources[1].clip);
		}
		else{
			bg_fail.SetActive(true);
			mainmenuButton.gameObject.SetActive(false);
			
			AudioSource[] audioSources=result.GetComponents<AudioSource>();
			audioSources[0].PlayOneShot(audioSources[0].clip);
		}
		
		//Restart button is used to replay any level eveytime
		restartButton.gameObject.SetActive(true);
		gameObject.SetActive(true);
		
		// Stats appear 0.9 seconds after the dialog opens, so the background and sound come first.
		StartCoroutine(showStats(0.9f));
		
	}
	
	public void Hide() {
		gameObject.SetActive(false);
	}
	
	public void SetHeadshotText(int value) {
		headshots = value;
		headshot_txt = value +  "";
	}
	public int GetHeadshots() {
		return this.headshots;
	}
	
	public void SetRewardValue(string value) {
		reward_txt = value;
	}
	
	public void SetTargetObjectiveText(string value) {
		text_target_objective.text = value;
	}
	
	public void SetTotalPoints(string value) {
		total_reward_txt = value;
	}
	public void SetTotalKills(int value) {
		kills_txt = value + "";
	}
	
	private IEnumerator showStats(float delay) {
		yield return new WaitForSeconds(delay);
		
		// Each value grows by 0.021 over 0.15 seconds and shrinks back over the next 0.15, with a
		// sound at the peak. The coroutine waits 0.3 seconds before the next value, so the pulses
		// never overlap.
		float scaleVal = 0.021f;
		float t = 0.15f;
		if(GameConstants.restartCount>=2)
	    {
	       showRecommendation();
	    }
		
		text_kills_value.text = kills_txt;
		
		// The base scale is read from the kills text only and reused for the other three texts, so
		// all four must share one scale.
		float oValX = text_kills_value.transform.localScale.x;
		float oValY = text_kills_value.transform.localScale.y;
		
		iTween.ScaleTo(text_kills_value.gameObject, iTween.Hash("x", (oValX + scaleVal),"y", (oValY + scaleVal), "time", t, "islocal", true,  "easetype", iTween.EaseType.linear));
		audio.PlayDelayed(t);
		iTween.ScaleTo(text_kills_value.gameObject, iTween.Hash("delay",t,"x", (oValX),"y", (oValY), "time", t, "islocal", true,  "easetype", iTween.EaseType.linear));


		yield return new WaitForSeconds(t * 2);
		
		text_headshot_value.text = headshot_txt;

		iTween.ScaleTo(text_headshot_value.gameObject, iTween.Hash("x", (oValX + scaleVal),"y", (oValY + scaleVal), "time", t, "islocal", true,  "easetype", iTween.EaseType.linear));
		audio.PlayDelayed(t);
		iTween.ScaleTo(text_headshot_value.gameObject, iTween.Hash("delay",t,"x", (oValX),"y", (oValY), "time", t, "islocal", true,  "easetype", iTween.EaseType.linear));
		
		yield return new WaitForSeconds(t * 2);
		
		text_reward_value.text = reward_txt;

		iTween.ScaleTo(text_reward_value.gameObject, iTween.Hash("x", (oValX + scaleVal),"y", (oValY + scaleVal), "time", t, "islocal", true,  "easetype", iTween.EaseType.linear));
		audio.PlayDelayed(t);
		iTween.ScaleTo(text_reward_value.gameObject, iTween.Hash("delay",t,"x", (oValX),"y", (oValY), "time", t, "islocal", true,  "easetype", iTween.EaseType.linear));
				
				
		
		yield return new WaitForSeconds(t * 2);
		
		text_total_points_value.text = total_reward_txt;
			
		iTween.ScaleTo(text_total_points_value.gameObject, iTween.Hash("x", (oValX + scaleVal),"y", (oValY + scaleVal), "time", t, "islocal", true,  "easetype", iTween.EaseType.linear));
		audio.PlayDelayed(t);
		iTween.ScaleTo(text_total_points_value.gameObject, iTween.Hash("delay",t,"x", (oValX),"y", (oValY), "time", t, "islocal", true,  "easetype", iTween.EaseType.linear));
		
	}
	private void showRecommendation(){
	  // Integer division groups levels in fours: levels 1 to 4 give tier 0, and level 9 gives
	  // (9-1)/4 = 2.
	  int level=(GameConstants.levelNo-1)/4;
	  print("wvw;kvn;wskn  "+level);
	  if(level<0){
	   return;
	  }
	  // No recommendation when the saved weapon index already reaches the tier; otherwise the tier
	  // is sent as the argument of ShowRecommendation.
	  if(PlayerPrefs.GetInt("selectedWeapon",0)>=level)
	  return;
	  
	  this.recommendationDialog.SetActive(true);
	  this.recommendationDialog.SendMessage("ShowRecommendation",level);
	}
	
}
