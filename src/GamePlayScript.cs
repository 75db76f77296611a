/*
 * Runs one driving level. Start keeps only the car named by the saved selected_car, points the
 * follow camera at it, builds the countdown GameTimer for the chosen mode and wires the pause,
 * restart, exit and game-over dialog events to the handlers here. The mode comes from the
 * PlayerPrefs key MaxEarning: 0 gives a 500-second timer, 1 a 100-second timer, and 2 is free mode
 * with no timer, which is why most timer calls check MaxEarning first. A timeout reaches
 * SetGameOverWithCrash through the GamePlay tag set in Start. Update handles raycast clicks, and
 * OnGUI draws the HUD and whichever dialogs are shown.
 */
using UnityEngine;


public class GamePlayScript : MonoBehaviour
{

	public GameGUI gameGUI;
	private bool soundOff;
	private string activeCar;
	private GameObject camButton1;
	private GameObject camButton2;
	private Sprite soundButtonSprite1;
    private Sprite soundButtonSprite2;
	private GameTimer gameTimer;
	private GameObject prefab_game_timer;
	public GameObject pausedalog;
	private GUISkin skin_font;
	public GameObject pause_sprite;
	/// <summary>
	/// Static, so these outlive a scene reload and are read by GameTimer; ResetGame clears them
	/// each time Start runs.
	/// </summary>
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isCrashed;
	private GameObject selectedCar;
	private SmoothFollow smoothFollowScript;
	private int totalcash;
	private int totalcoins;
	private int highscore;
	private int level;
	private bool isGameStarted;
	private GameOverDialog gameOverDialog;
	private ConfirmationExitDialog exitDialog;
	private ConfirmationRestartDialog restartDialog;
	private control_help help;
	private Dailogesbutton pauseDialogButton;
	private Rotation rotate;
	public Sprite permannet;
	private SpritesheetAnimation lifebar;
	private Texture2D bg_transparent;
	public GameObject loading;
	public GameObject Licence;
	public GameObject Ok;
	private Camera hcamera;
	/// <summary>
	/// Every raycast in Update writes into this same field, so it only holds the latest hit.
	/// </summary>
	private RaycastHit hit;
	private RaycastHit hit1;
	private int count;
	public GameObject taxiOne;
	public GameObject taxiTwo;
	private AudioClip sound_ignition;
	private AudioClip sound_win;
	private AudioClip sound_fail;
	private AudioClip sound_star;
	private AudioClip sound_touch;
	private AudioClip sound_crash;
	private AudioClip sound_coinMixer;
	private int formula;
	private int[] Level_BestTime;
	private int[] Level_WorstTime;
	private int[] CoinDelay_Array;
	private Texture2D levelName;
	private GameObject coin;
	private CoinScript coinScript;
	private GameObject label;
	public GameObject resume;
	public GameObject mainmenu;
	public GameObject restart;
	public GameObject gameplaySound;
	public GameObject soundButton;
	private AudioSource mainsource;
	private AudioSource BackGroundMusic;
	public AudioClip backGroundmusic;
	private int showUnlockDialog;
	private bool showHintDialog;
	private Texture2D texture_dialog_carUnlock;
	private Texture2D texture_dialog_carHint;
	private Texture2D texture_Bike;
	private Texture2D texture_dialog_sureUnlock;
	private Texture2D texture_dialog_useit;
	private GUISkin button_Ok;
	private GUISkin button_Dismiss;
	private GUISkin button_UnlockIt;
	private GUISkin button_GetIt;
	private GUISkin button_UseIt;
	private GUISkin button_Later;
	private GUISkin skin_font_hint;
	private int unlockedCash;
	private int unlockedCoins;
	private string unlockedName;
	private UnlockCarDialog unlockCarDialog;
	private int totalCars = 5;
	public bool gamegui = true;
	public bool font = true;
	/// <summary>
	/// While true, Start subscribes the three pause-dialog buttons; it is cleared while a
	/// confirmation dialog replaces the pause dialog and set again when that dialog is dismissed.
	/// </summary>
	private bool dialoguecheck = true;
	
	// Use this for initialization

     void Awake() {
		AdmobManager.instance.hideBannerAd ();
		Debug.LogError ("Norrobex - Hide Banner");
	}

	private void ResetGame()
	{
		GamePlayScript.isGameOver = false;
		GamePlayScript.isGamePaused = false;
		GamePlayScript.isCrashed = false;
		
		// Start reads "score" into totalcash first, and this later call replaces it with "cash".
		this.totalcash = PlayerPrefs.GetInt( "cash", 0 );


		// This runs before StartTime, and StartTime calls reset, which clears the paused total, so
		// the time added here doesn't affect the level's timing.
		if(PlayerPrefs.GetInt("MaxEarning") != 2)
		{
			gameTimer.Resume();
		}
		this.isGameStarted = false;
	}

 	void Start () 
	{

		camButton1=GameObject.Find("camButton1");

		camButton2=GameObject.Find("camButton2");


	soundButtonSprite2=Resources.Load<Sprite>("Main Menu/sound2");
	soundButtonSprite1=Resources.Load<Sprite>("Main Menu/sound1");


		// pauseDialogButton is only a temporary holder while each button's Touch_down_click event
		// is subscribed.
		if(dialoguecheck)
		{
		
		pauseDialogButton = resume.GetComponent<Dailogesbutton>();
		pauseDialogButton.Touch_down_click += Button_Resume_OnClick;
		
		pauseDialogButton = mainmenu.GetComponent<Dailogesbutton>();
		pauseDialogButton.Touch_down_click += Button_MainMenu_OnClick;
		
				
		pauseDialogButton = restart.GetComponent<Dailogesbutton>();
		pauseDialogButton.Touch_down_click += Button_Restart_OnClick;
		}
		Camera[] cams = Camera.allCameras;

		// The camera named hcamera is used by every click raycast in Update; if several share the
		// name, the last one found is kept.
		for(int i=0;i<Camera.allCameras.Length;i++){
			if(cams[i].name == "hcamera"){
				hcamera = cams[i];
			}
		}
		level=Application.loadedLevel;
		Level_BestTime = new int[]{17,19,24,23,18,25,25,20, 26, 35, 32, 40, 30, 40, 50, 43, 35, 28, 54, 36};
		Level_WorstTime = new int[]{30,30,30,120,60,30,50,50, 55, 35, 50, 50, 60, 120, 120, 120, 60, 60, 120, 120};
		CoinDelay_Array = new int[]{10,10,10,10,10,17,20,17, 18, 15, 23, 21, 20, 21, 30, 35, 18, 20, 27, 27};
		// Scene index 3 loads Names/l0, index 4 loads Names/l1, and so on.
		levelName= (Texture2D)Resources.Load("Names/l"+(level-3), typeof(Texture2D));
		activeCar= PlayerPrefs.GetString("selected_car");
		Screen.orientation= ScreenOrientation.LandscapeLeft;
		PlayerPrefs.SetFloat("gametime",2000);
		
		
		
		this.sound_ignition = Resources.Load<AudioClip>("Sounds/car1");
		this.sound_win = Resources.Load<AudioClip>("Sounds/win");
		this.sound_fail = Resources.Load<AudioClip>("Sounds/fail");
		this.sound_star = Resources.Load<AudioClip>("Sounds/star");
		this.sound_touch = Resources.Load<AudioClip>("Sounds/click");
		this.sound_crash = Resources.Load<AudioClip>("Sounds/crash");
		this.sound_coinMixer = Resources.Load<AudioClip>("Sounds/coins_mixdown5");
		GameObject[] cars = GameObject.FindGameObjectsWithTag("Cars");
		
		// The saved selected_car must match the name of one object tagged Cars, since selectedCar
		// is used below without a check.
		foreach(GameObject obj in cars )
		{
			if(obj.name == activeCar)
			{
				this.selectedCar = GameObject.Find(activeCar);
			}
			else
			{
				obj.SetActive(false);
			}
		}
		
		this.selectedCar.SetActive(true);
		Debug.Log ("selectedCar : ");
		rotate=selectedCar.GetComponent<Rotation>();

		SmoothFollow cameraFollow = (SmoothFollow)gameObject.GetComponent("SmoothFollow");
		cameraFollow.SetTarget(this.selectedCar.transform.Find("Mainpivot"));

		//start sound here
		BackGroundMusic = gameObject.AddComponent <AudioSource>();
		BackGroundMusic.clip = backGroundmusic;
		BackGroundMusic.loop = true;
		BackGroundMusic.playOnAwake = true;
		BackGroundMusic.rolloffMode = AudioRolloffMode.Linear;
		GetComponent<AudioSource>().Play();




		this.totalcash = PlayerPrefs.GetInt( "score", 0 );
		PlayerPrefs.SetInt("car1",1);
		
		
		// This runtime object only serves as a template: CreateGameTimer clones it, and the clone
		// is the timer that runs.
		prefab_game_timer = new GameObject("GameTimer"); //http://docs.unity3d.com/Documentation/ScriptReference/GameObject-ctor.html
		prefab_game_timer.AddComponent<GameTimer>();

		// A MaxEarning of 2 (free mode) creates no timer, so gameTimer stays null there.
		if(PlayerPrefs.GetInt("MaxEarning") == 1)
		{
			this.gameTimer = this.CreateGameTimer(100);
			PlayerPrefs.SetInt("Mode", 1);
		}
		else if(PlayerPrefs.GetInt("MaxEarning") == 0)
		{
			this.gameTimer = this.CreateGameTimer(500);
		}
		
		// Deactivating the template stops its own GameTimer, whose duration stays 0, from
		// reporting a timeout from its OnGUI; the clone stays active.
		this.prefab_game_timer.SetActive(false);
		
		// These dialogs are plain objects with no update loop of their own; they only draw when
		// OnGUI below calls them.
		this.gameGUI = new GameGUI();
		this.help = new control_help();
		this.help.button_k += button_k;

		gameGUI.MainMenu_Button_Pause_OnClick +=MainMenu_Button_Pause_OnClick;
		
		this.gameOverDialog = new GameOverDialog();
		this.gameOverDialog.Button_Restart_OnClick += this.Button_Restart_OnClick;
		this.gameOverDialog.Button_MainMenu_OnClick += this.Button_MainMenu_OnClick;
		this.gameOverDialog.Button_Next_OnClick += this.Button_Next_OnClick;

		this.exitDialog = new ConfirmationExitDialog();
		this.exitDialog.Exit_Button_Yes_OnClick += this.Exit_Button_Yes_OnClick;
		this.exitDialog.Exit_Button_No_OnClick += this.Exit_Button_No_OnClick;

		this.restartDialog = new ConfirmationRestartDialog();
		this.restartDialog.Restart_Button_Yes_OnClick += this.Restart_Button_Yes_OnClick;
		this.restartDialog.Restart_Button_No_OnClick += this.Restart_Button_No_OnClick;

		this.unlockCarDialog = new UnlockCarDialog();

		gameObject.AddComponent<SpritesheetAnimation>();
		this.lifebar = (SpritesheetAnimation)gameObject.GetComponent("SpritesheetAnimation");
		this.lifebar.SetActive(false);

		this.bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof( Texture2D ));
		this.skin_font = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof( GUISkin ));

		this.ResetGame();
		// GameTimer finds this object by this tag to deliver SetGameOverWithCrash.
		tag = "GamePlay";//this script
		
		this.LoadHintDialog();

		this.skin_font.label.fontSize = (int) Utils.getY(20);
		// The x position is scaled by the screen's aspect ratio relative to 800x480; for example
		// on 1280x720 the factor is 0.6 × 1.778 ≈ 1.067, so an x of 100 becomes about 106.7.
		float x = (loading.transform.localPosition.x*(480/800f)* Screen.width) / Screen.height;
		loading.transform.localPosition = new Vector3(x,loading.transform.localPosition.y , loading.transform.localPosition.z);

		if(PlayerPrefs.GetInt("MaxEarning") != 2)
		{
			this.gameTimer.StartTime();
		}
		this.selectedCar.GetComponent("CarController").SendMessage("isGameStarted", true);
		// Pause requests are ignored until this flag is set.
		this.isGameStarted = true;

	}
	

	void button_k()
	{
		
	}

	private void Button_Next_OnClick()
	{

		loading.SetActive (true);
		this.Play_ButtonClickSound();
		this.gameOverDialog.Hide();
		// Scene 4 first shows the Licence panel; its Ok button, handled in Update, then loads the
		// next scene.
		if (Application.loadedLevel == 4)
		{
			Licence.SetActive (true);
			gamegui = false;
			font =  false;
			rotate.stopsteer=false;
		}
		else
		{
			loadCarUnlockDialog();
		}

	}

	private void Button_Restart_OnClick()
	{
		this.Play_ButtonClickSound();

		// After a game over the level reloads at once; during play a confirmation dialog is shown
		// in place of the pause dialog.
		if(GamePlayScript.isGameOver)
		{
			loading.SetActive (true);
			this.gameOverDialog.Hide();
			if(PlayerPrefs.GetInt("MaxEarning") != 2)
			{
				gameTimer.Pause();
			}
			this.StopGameObjects(false);
			Application.LoadLevel(Application.loadedLevel);

		}
		else
		{
			this.dialoguecheck = false;
			restartDialog.Show();
			this.pausedalog.SetActive(false);
		}
	}
	
	private void Restart_Button_Yes_OnClick()
	{
		this.gamegui = true;
		this.font = true;
		this.rotate.stopsteer = true;
		this.Play_ButtonClickSound();
		// Reloading the scene runs Start again, and its ResetGame call clears the static flags.
		Application.LoadLevel(Application.loadedLevel);
	}

	private void Restart_Button_No_OnClick()
	{
		this.Play_ButtonClickSound();
		this.restartDialog.Hide();
		dialoguecheck = true;
		
		this.pausedalog.SetActive(true);
	}

	private void Button_MainMenu_OnClick()
	{
		this.Play_ButtonClickSound();

		if(GamePlayScript.isGameOver)
		{
			loading.SetActive (true);
			// A stored -1 in rateus stops the counter; any other value is raised by one each time
			// the player leaves a level.
			if(PlayerPrefs.GetInt("rateus", 0) != -1)
			{
				PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus", 0) + 1);
			}

			PlayerPrefs.SetInt ("ad_flag", 2);

			// Save writes the values to storage before the scene changes.
			PlayerPrefs.Save();
			Application.LoadLevel(1);

		}
		else
		{
			this.dialoguecheck = false;
			exitDialog.Show();
			this.gamegui = false;
			this.pausedalog.SetActive(false);
		}
	}
	
	private void Button_Resume_OnClick()
	{

		this.rotate.stopsteer=true;
		this.gamegui = true;
		this.font =true;
		this.Play_ButtonClickSound();
		this.pausedalog.SetActive(false);
		GamePlayScript.isGamePaused = false;
		this.ResumeGame();
	}
	
	/// <summary>
	/// Reached from the pause sprite, the Escape key and the GameGUI pause event.
	/// </summary>
	private void MainMenu_Button_Pause_OnClick()
	{
		if(this.isGameStarted)
		{
		this.gamegui = false;
		this.font = false;
		this.Play_ButtonClickSound();
		this.rotate.stopsteer=false;
		
		this.pausedalog.SetActive(true);
		
		GamePlayScript.isGamePaused = true;
		
		this.PauseGame();
		}
	}
	
	private void Exit_Button_Yes_OnClick()
	{
		
		this.Play_ButtonClickSound();
		if(PlayerPrefs.GetInt("rateus", 0) != -1)
		{
			PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus", 0) + 1);
		}
		PlayerPrefs.SetInt ("ad_flag", 2);

		PlayerPrefs.Save();
		Application.LoadLevel(1);
		AdmobManager.instance.showBannerAd();
	}
	
	private void Exit_Button_No_OnClick()
	{
		this.dialoguecheck = true;


		this.Play_ButtonClickSound();
		this.exitDialog.Hide();
		this.pausedalog.SetActive(true);
	}
	
	
	
	/// <summary>
	/// The interstitial is shown only in timed modes, while the car is frozen in every mode.
	/// </summary>
	private void PauseGame()
	{
		if(PlayerPrefs.GetInt("MaxEarning") != 2)
		{
			this.gameTimer.Pause();
			Debug.Log("Norrobex - Game Pause");
			AdmobManager.instance.ShowInterstitial();
		}
		this.StopGameObjects(true);
	}
	
	private void ResumeGame()
	{
		if(PlayerPrefs.GetInt("MaxEarning") != 2)
		{
			this.gameTimer.Resume();
		}
		this.StopGameObjects(false);
	}
		
	public void StopGameObjects(bool stop)
	{
		// SendMessage calls each component's Pause method by name, with the same flag for both.
		this.selectedCar.GetComponent("Rotation").SendMessage("Pause",stop);
		this.selectedCar.GetComponent("CarController").SendMessage("Pause",stop);
	}
	
	private void RateUs_Button_Sure_OnClick()
	{
		this.Play_ButtonClickSound();
	}

	private void Button_Continue_OnClick()
	{
		this.Play_ButtonClickSound();
	}


	/// <summary>
	/// Starts the countdown over whenever "passengers" is nonzero; free mode has no countdown.
	/// </summary>
	public void RestartPassengerTime()
	{
		if(PlayerPrefs.GetInt("passengers") != 0 && PlayerPrefs.GetInt("MaxEarning") != 2)
		{
			// Restarting clears the paused total and Toggle's mark, so a full new duration starts
			// from now.
			gameTimer.reset();   
			gameTimer.StartTime(); 
		}   
	}														 


	public void SetGameOverWithCrash(int val)//val = 1 = win, val = 2 = crash
	{
		int elapsed_time_sec=0;
		// Free mode has no timer, so it uses the seconds since this level loaded.
		if(PlayerPrefs.GetInt("MaxEarning") != 2)
		elapsed_time_sec = this.gameTimer.GetElapsedTime();
		else
		elapsed_time_sec= (int)Time.timeSinceLevelLoad;
		// For example, 135 seconds is stored as "135 sec", mm 2 and ss 15.
		PlayerPrefs.SetString("time",elapsed_time_sec+" sec");
		
		PlayerPrefs.SetInt("mm",elapsed_time_sec/60);
		PlayerPrefs.SetInt("ss",elapsed_time_sec%60);
		Handheld.Vibrate();
		// A value other than 1 or 2 only vibrates and saves the time, with no dialog and no change
		// to the flags.
		if (val == 1)
		{
			Debug.Log("here");
			this.StopGameObjects(true);
			if(PlayerPrefs.GetInt("MaxEarning") != 2)
			{
				this.gameTimer.Pause();
			}
			GetComponent<AudioSource>().PlayOneShot(sound_win);
			// isGameOver is set before the dialog opens, which stops GameTimer from sending
			// another timeout and blocks the Escape pause.
			GamePlayScript.isGameOver = true;
			GamePlayScript.isCrashed = false;
			this.gameOverDialog.Show(val);
			Debug.Log("Norrobex - Show Ad");
			selectedCar.GetComponent ("CarController").SendMessage ("stopAllSounds");

			AdmobManager.instance.ShowInterstitial ();


			}
		else if (val == 2)
		{
			GamePlayScript.isCrashed = true;
			GamePlayScript.isGameOver = true;

			if(PlayerPrefs.GetInt("MaxEarning") != 2)
			{
				gameTimer.Pause();
			}
			GetComponent<AudioSource>().PlayOneShot(sound_fail);
			Debug.Log("Norrobex - Show Ad");
			this.StopGameObjects(true);
			this.gameOverDialog.Show(val);
			selectedCar.GetComponent ("CarController").SendMessage ("stopAllSounds");
			AdmobManager.instance.ShowInterstitial ();
		}
		PlayerPrefs.Save();
	}
	
	void Update()
	{
		// The camera buttons and taxi objects follow the active car's name, and this runs again on
		// every frame.
		if (camButton2 && activeCar == "taxi1")

		{
			camButton2.SetActive (true);	
			
			taxiTwo.SetActive(false);



		}

		if (activeCar == "taxi2")
		{
			camButton1.SetActive (true);
			
			taxiOne.SetActive(false);
			Debug.Log("Cambutton1");
		
		}

		// Escape (the back key) pauses while playing, when no game over dialog is shown.
		if(!gameOverDialog.isShown && !GamePlayScript.isGameOver && Input.GetKeyDown(KeyCode.Escape))
		{
			this.MainMenu_Button_Pause_OnClick();
		}

		// One ray from hcamera through the pointer is tested three times, once for each clickable
		// sprite: Ok (scene 4 only), the pause sprite and the sound button.
		Ray raytemp = hcamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(raytemp, out hit))
		{
		if(Input.GetMouseButtonDown(0) && hit.collider.gameObject == this.Ok && Application.loadedLevel == 4) {
				this.Play_ButtonClickSound();
				Application.LoadLevel(Application.loadedLevel + 1);
}
		}
// Pause button in Game Play Area

		if(Physics.Raycast(raytemp, out hit))
		{
			if(Input.GetMouseButtonDown(0) && hit.collider.gameObject == this.pause_sprite) {
				Debug.DrawLine (this.transform.position, hit.point, Color.red);
				this.MainMenu_Button_Pause_OnClick();
			}
		}





		if(Physics.Raycast(raytemp, out hit))
		{
		if(Input.GetMouseButtonDown(0) && hit.collider.gameObject == this.soundButton)
		{

			// Clearing the clip silences the looping music; turning sound back on restores the
			// clip and calls Play on the object's first AudioSource.
			if(!soundOff)
			{
				BackGroundMusic.clip=null;
				soundButton.GetComponent<SpriteRenderer>().sprite=soundButtonSprite2;
				soundOff=true;
				}
			else
			{

				BackGroundMusic.clip =backGroundmusic;
				GetComponent<AudioSource>().Play();

				soundOff=false;

				soundButton.GetComponent<SpriteRenderer>().sprite=soundButtonSprite1;
			}

		}

		}
	}
	
	
	private GameTimer CreateGameTimer(int delay_)
	{
		// Instantiate copies the template while it is still active, so the clone's GameTimer runs
		// on its own object.
		GameObject instance = (GameObject)Instantiate(this.prefab_game_timer, Vector3.zero, Quaternion.identity);
		GameTimer gameTimer_ = (GameTimer)instance.GetComponent("GameTimer");
		gameTimer_.SetTimeDuration(delay_);
		return gameTimer_;
	}
	
	public static int life = 5;
	
	private void OnGUI()
	{	
		if(gamegui == true)
		{
			Debug.Log ("gamegui==true");
			this.gameGUI.OnGUI();
		}
		
		// Each dialog below draws a full-screen translucent texture first so it covers the HUD.
		GUI.skin = this.skin_font;

		if(font==true)
		{
		GUI.Label( new Rect(Utils.getX(130), Utils.getY(73), 200, 100), ""+PlayerPrefs.GetInt("rupees")); //EARNINGS
		GUI.Label( new Rect(Utils.getX(130), Utils.getY(122), 200, 100), ""+PlayerPrefs.GetInt("passengers"));
		}
		// A depth of 1 here, against GameTimer's 2, puts this script's GUI in front of the
		// timer's.
		GUI.depth = 1;

		if(gameOverDialog.isShown)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			this.gameOverDialog.OnGUI();
		}
		
		if(exitDialog.isShown)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			exitDialog.OnGUI();
		}
		if (restartDialog.isShown) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), bg_transparent);
			this.restartDialog.OnGUI ();
		}
		
	}
	
	
	private void LoadHintDialog()
	{
	}

	private void loadCarUnlockDialog()
	{
		// This loads the next build index directly and shows no dialog.
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	public void UnlockCar_Yes_OnClick()
	{
	}
	
	public void UnlockCar_No_OnClick()
	{
		this.unlockCarDialog.Hide();
		this.Play_ButtonClickSound();
	}
	
	private void GUI_CarUnlock()
	{
	}

	void Play_ButtonClickSound()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
	}
}
