using UnityEngine;

public class GamePauseDialog : MonoBehaviour {
	// buttons of the pause dialog
	public DialogButton pause_resume_button;
	public DialogButton pause_quit_button;
	public DialogButton pause_restart_button;
	
	// Texts of the dialog
	private TextMesh text_target_objective;
	public TextMesh pause_levelnum_text;
	private Transform pauseBG;
	// Use this for initialization
	void Start () {
		// Child lookups assume the PauseBg hierarchy; pause_levelnum_text must be assigned in the
		// inspector before Start runs.
		pauseBG = transform.FindChild("PauseBg");
		pause_resume_button = pauseBG.transform.FindChild("pause_resume_button").GetComponent<DialogButton>();
		pause_quit_button = pauseBG.transform.FindChild("pause_quit_button").GetComponent<DialogButton>();
		pause_restart_button = pauseBG.transform.FindChild("pause_restart_button").GetComponent<DialogButton>();
		pause_levelnum_text.text="Level : "+GameConstants.levelNo;
		text_target_objective = pauseBG.transform.FindChild("pause_objective_text").GetComponent<TextMesh>();
	}
	
	/// <summary>
	/// Freezing timeScale also stops WaitForSeconds coroutines and iTween, so resuming must restore
	/// timeScale elsewhere.
	/// </summary>
	public void Show() {
		gameObject.SetActive(true);
		Time.timeScale = 0;
	}
	// stop time in the background
	public void stopTime()
	{
	 Time.timeScale = 0;
	
	}
	/// <summary>
	/// Hiding does not restore Time.timeScale.
	/// </summary>
	public void Hide() {
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Sets the target objective text.
	/// </summary>
	/// <param name="value">Value.</param>
	public void SetTargetObjectiveText(string value) {
		text_target_objective.text = value;
	}
}
