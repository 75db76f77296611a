/*
 * Lets the player pick a passenger mode and then loads scene 3, with the choice saved in
 * PlayerPrefs. Mode, MaxEarning and level are written together and saved before the load, and the
 * gameplay scene reads MaxEarning to choose its timer. The ten-passenger and free modes open a
 * locked dialog instead, unless their unlock key holds "yes".
 */
using UnityEngine;
/// <summary>
/// Play_ButtonClickSound relies on the AudioSource that this attribute guarantees on the object.
/// </summary>
[RequireComponent(typeof (AudioSource))]


public class LevelSelectionSceneScript : MonoBehaviour
{
	private LevelLockedDialog dialog;
	public AudioClip sound_touch;
	
	RaycastHit hit;
	
	public GameObject fivepassenger ;
	public GameObject tenpassenger ;
	public GameObject freemode ;
	public GameObject backButton ;
	public GameObject loading ;

	// Use this for initialization
	void Start () {

		this.dialog = new LevelLockedDialog();
		this.dialog.sound_click += this.Play_ButtonClickSound;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	
	// Update is called once per frame
	void Update () {
		// While the locked dialog is open, button input is ignored and only the dialog responds.
		if(!dialog.isShown)
		{
			// A mouse press or the first touch's Began phase both count, and each button is tested
			// with Mybutton.HitChecker.
			if(Input.GetMouseButtonDown(0) || isTouchDown()){
				if(Mybutton.HitChecker(fivepassenger))
				{
					this.Play_ButtonClickSound();
					PlayerPrefs.SetInt("Mode", 0);
					PlayerPrefs.SetInt("MaxEarning", 0);
					loading.SetActive (true);
					PlayerPrefs.SetInt("level", 5);
					PlayerPrefs.Save();
					Application.LoadLevel(3);
				}
				
				if(Mybutton.HitChecker(backButton))
				{
					this.Play_ButtonClickSound();
					Application.LoadLevel(1);
				}
				
				
				
				if(Mybutton.HitChecker(tenpassenger))
				{	
					this.Play_ButtonClickSound();
					
					if(PlayerPrefs.GetString("UnlockTenPassengerMode") == "yes")
					{
						
						PlayerPrefs.SetInt("Mode", 1);
						PlayerPrefs.SetInt("MaxEarning", 1);
						loading.SetActive (true);
						PlayerPrefs.SetInt("level", 6);
						PlayerPrefs.Save();
						Application.LoadLevel(3);
					}
					else
					{
						dialog.Show();
					}
					
				}
				
				if(Mybutton.HitChecker(freemode))
				{
					this.Play_ButtonClickSound();
					
					if(PlayerPrefs.GetString("UnlockFreePassengerMode") == "yes")
					{
						
						PlayerPrefs.SetInt("Mode", 0);
						PlayerPrefs.SetInt("MaxEarning", 2);
						loading.SetActive (true);
						PlayerPrefs.SetInt("level", 7);
						PlayerPrefs.Save();
						Application.LoadLevel(3);
					}
					else
					{
						dialog.Show();
					}
					
				}
			}
		}
	}
	
	void OnGUI()
	{	
		if(dialog.isShown)
		{
			GUI.enabled = false;
		}
		if(dialog.isShown)
		{
			GUI.enabled = true;
			dialog.OnGUI();
		}
	}

	float getX(float valX)
	{
		// Scales from an 800-wide layout: getX(400) on a 1280-pixel-wide screen gives 50% of 1280,
		// which is 640.
		float newX = (valX*100f)/800f;
		
		return (newX/ 100) * Screen.width;
	}

	float getY(float valY)
	{
		float newY = (valY*100f)/480f;
		return (newY/ 100) * Screen.height;
	}
	
	bool isTouchDown()
	{
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				return true;
			}
		}
		return false;
	}

	bool isTouchMoved()
	{
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				return true;
			}
		}
		return false;
	}
	private void Play_ButtonClickSound()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
	}
}
