/*
 * Draws a countdown time bar with OnGUI and runs a timer that counts seconds since level load
 * minus paused time. StartTime marks the start, Pause and Resume add up paused seconds, and Toggle
 * reports each completed interval of the duration set by SetTimeDuration. The bar shrinks in
 * proportion to elapsed time, so SetTimeDuration must run before the timer starts.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {
	private bool isStarted;
	public bool isPaused;
	
	private float timeDelay;
	private float offsetx;
	
    public Texture2D  texture_gameplay_timebar_clock;
    public Texture2D  texture_gameplay_timebar;
    public Texture2D  texture_gameplay_timerbar_back;
    
    private Rect timebar_rect;
		
	/// <summary>
	/// Loads the time bar's textures, which must exist under Resources/GamePlay.
	/// </summary>
	void Awake() {
		
		
		 texture_gameplay_timebar_clock = (Texture2D) Resources.Load("GamePlay/timebar_clock", typeof(Texture2D));
        texture_gameplay_timebar = (Texture2D) Resources.Load("GamePlay/timebar", typeof(Texture2D));
        texture_gameplay_timerbar_back = (Texture2D) Resources.Load("GamePlay/timebar_back", typeof(Texture2D));
    
    // The textures must be loaded before this line, because the bar rectangle is sized from the
    // timebar texture.
    timebar_rect = new Rect(Utils.getX(525), Utils.getY(25), Utils.getX(texture_gameplay_timebar.width), Utils.getX(texture_gameplay_timebar.height));
		
	}
	
	/// BEGIN: Time methods  //
	public void ResetTime() {
		timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
	}
	void OnGUI() {
		
		GUI.depth = 2;
		
		DrawBackground(520, 20, texture_gameplay_timerbar_back, -5, -5);
		
		DrawTimeBarBackground(525, 25, texture_gameplay_timebar, -5, -5);
		
		DrawBackground(445, 0, texture_gameplay_timebar_clock, -10, -10);
		
	}
	
	private void DrawBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY) {
		// Offsets are percentages of the texture size; an offsetY of -5 on a 40-pixel texture
		// draws it 38 pixels tall.
		offsetX =  texture_.width  * (offsetX/100);
		offsetY = texture_.height  * (offsetY/100);
		
		GUI.DrawTexture(new Rect(Utils.getX(x), Utils.getY(y), Utils.getX(texture_.width), Utils.getY(texture_.height + offsetY)), texture_);
	}
	
	private void DrawTimeBarBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY) {
		offsetX = Utils.getX(texture_.width) * (offsetX/100);
		offsetY = Utils.getY(texture_.height) * (offsetY/100);
		
		if(!isPaused && isStarted) {
			// Width falls by offsetx per unpaused second: a 200-pixel bar with a 20-second
			// duration loses 10 pixels a second and reaches zero at 20 seconds, both values passed
			// through Utils.getX.
			timebar_rect.width = Utils.getX(texture_gameplay_timebar.width) - Utils.getX(offsetx) * (float)(Time.timeSinceLevelLoad - start - paused_seconds);
		}
		
		GUI.DrawTexture(timebar_rect, texture_);
	}
	/// END: Time methods  //
	
	/// BEGIN: New Timer Scripts //
	private double start = -1.0;
	private double startTime = -1.0f;
	private double seconds = -1.0f;
	
	private double start_paused_seconds = -1.0f;
	private double paused_seconds = -1.0f;
	/// END: New Timer Scripts   //
	public void reset() {
		ResetTime();
		isStarted = false;
		isPaused = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		start = Time.timeSinceLevelLoad;
		startTime = 0.0f;
	}
	public void StartTime() {
		reset();
		startTime = 0.0f;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
	}
	public void Pause() {
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	public void Resume() {
		isPaused = false;
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}
	
	public void SetTimeDuration(float t) {
		timeDelay = t;
		// Pixels of bar removed per second; t must be non-zero.
		offsetx = texture_gameplay_timebar.width/timeDelay;
	}
	
	public void Increment(float t) {
		// Moving start later removes elapsed time; if start would then lie in the future, the
		// timer is reset instead.
		start += t;
		
		if(start > Time.timeSinceLevelLoad) {
			reset();
		}
	
	}
	public void Decrement(float t) {
		start -= t;
		
		// Moving start earlier adds elapsed time; if start would drop below zero, the timer is
		// reset instead.
		if(start < 0) {
			reset();
		}
	}
	
	public int GetElapsedTime() {
		if(!isPaused) {
		seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}
		
		return (int)seconds;
	}
	
	
	/// returns TRUE while timer is toggling
	public bool Toggle() {
		if(!isPaused) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			
			// startTime holds the elapsed seconds at the last tick, so with a duration of 5 this
			// returns true near 5, 10 and 15 seconds.
			if((seconds - startTime) >= timeDelay) {
				startTime = seconds;
				return true;
			}
			else
				return false;
		}
		else
			return false;
	}
}
