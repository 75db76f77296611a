/*
 * Measures play time for a level and ends the level when a set duration runs out. Elapsed seconds
 * are Time.timeSinceLevelLoad minus the start mark and minus the total time spent paused; Pause
 * and Resume keep that total, and reset or StartTime clear it. Each OnGUI draws the count against
 * the mode's limit and calls Toggle, and once a full duration has passed while the game is not
 * over, it sends SetGameOverWithCrash(2) to the object tagged GamePlay.
 */
using UnityEngine;


public class GameTimer : MonoBehaviour 
{
	public static int UniversalTime;
	public double start;
	private double startTime;
	public double seconds;
	private bool isStarted;
	private double start_paused_seconds;
	private double paused_seconds;
	public bool isPaused;
	private float timeDelay;
	private float offsetx;
	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar;
	public Texture2D texture_gameplay_timerbar_back;
	private Rect timebar_rect;
	public GUISkin TimerShow;
	public bool isComplete = true;

	void Awake()
	{
		this.texture_gameplay_timebar_clock = (Texture2D) Resources.Load( "GamePlay/timebar_clock", typeof( Texture2D ) );
		this.texture_gameplay_timebar = (Texture2D) Resources.Load( "GamePlay/timebar", typeof( Texture2D ) );
		this.texture_gameplay_timerbar_back = (Texture2D) Resources.Load( "GamePlay/timebar_back", typeof( Texture2D ) );
		this.TimerShow = (GUISkin) Resources.Load( "GUISkins/Game Play/TimerSkin", typeof( GUISkin ) );
		this.timebar_rect = new Rect(Utils.getX(522), Utils.getY(22), Utils.getX(this.texture_gameplay_timebar.width), Utils.getX(this.texture_gameplay_timebar.height));
	}

	public void ResetTime(){
				timebar_rect.width = Utils.getX (this.texture_gameplay_timebar.width);
				this.start = Time.timeSinceLevelLoad;
		}
	
	private void OnGUI()
	{
		GUI.depth = 2;
		GUI.skin = this.TimerShow;
		TimerShow.label.fontSize = (int) Utils.getX (22);

		// This static copy of the elapsed seconds is refreshed on every GUI pass.
		GameTimer.UniversalTime = (int)seconds;
		if (isComplete) 
		{
			if(PlayerPrefs.GetInt("Mode") == 1 && PlayerPrefs.GetInt("MaxEarning") != 2  )
			{
				GUI.Label(new Rect(Utils.getX(620), Utils.getY(170), Utils.getX(100), Utils.getY(60)), ""+(int)seconds+"/100");
				GUI.Label(new Rect(Utils.getX(550), Utils.getY(170), Utils.getX(100), Utils.getY(60))," Time");
			}
			else if(PlayerPrefs.GetInt("MaxEarning") != 2)
			{
				GUI.Label(new Rect(Utils.getX(620), Utils.getY(170), Utils.getX(100), Utils.getY(60)), ""+(int)seconds+"/500");
				GUI.Label(new Rect(Utils.getX(550), Utils.getY(170), Utils.getX(100), Utils.getY(60))," Time");
			}
		}

		if( Toggle() && !GamePlayScript.isGameOver )
		{
			this.isComplete = false;
			GameObject.FindGameObjectWithTag ("GamePlay").SendMessage ("SetGameOverWithCrash", 2);
		
		}
	}
	
	
	public void reset()
	{	
		this.ResetTime();
		this.isStarted = false;
		this.isPaused = false;
		this.start_paused_seconds = 0;
		this.paused_seconds = 0;
		this.start = Time.timeSinceLevelLoad;
		this.startTime = 0;
	}
	
	public void StartTime()
	{
		this.reset();
		this.startTime = 0;
		this.start = Time.timeSinceLevelLoad;
		this.isStarted = true;
	}
	
	public void Pause()
	{
		this.start_paused_seconds = Time.timeSinceLevelLoad;
		this.isPaused = true;
	}
	
	public void Resume()
	{
		this.isPaused = false;
		// For example, pausing at 40 s and resuming at 52 s adds 12 s, and that time is kept out
		// of the elapsed count.
		this.paused_seconds += Time.timeSinceLevelLoad - this.start_paused_seconds;
	}
	
	public void SetTimeDuration(float t)
	{
		this.timeDelay = t;
		// The bar texture is loaded in Awake, so the width is known here; a 200-pixel bar over 100
		// s gives 2 pixels per second.
		this.offsetx = this.texture_gameplay_timebar.width / this.timeDelay;
	}
	
	public void Increment(float t)
	{
		// Moving the start mark later takes time off the elapsed count, and a mark past the
		// present resets the timer.
		this.start += t;
		
		if(this.start > Time.timeSinceLevelLoad)
		{
			this.reset();
		}
	}

	public void Decrement(float t)
	{
		this.start -= t;
		
		if(this.start < 0 )
		{
			this.reset();
		}
	}
	
	public int GetElapsedTime()
	{
		if( ! this.isPaused)
		{	
			// Level loaded at 0, start 2, 5 s paused and now 30 gives 23; while paused, the last
			// computed value is returned.
			this.seconds = Time.timeSinceLevelLoad - this.start - this.paused_seconds;
			return (int)(this.seconds);
		}
		
		return (int)(this.seconds);
	}
	
	public bool Toggle()
	{
		if( ! this.isPaused)
		{	
			this.seconds = Time.timeSinceLevelLoad - this.start - this.paused_seconds;
			// startTime stores the moment it last fired, so with a duration of 100 it fires near
			// 100 s, then near 200 s, and so on.
			if(this.seconds - this.startTime >= this.timeDelay)
			{
				this.startTime = this.seconds;
				return true;
			}
			
			return false;
		}
		else
		return false;
	}
}
