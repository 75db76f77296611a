using UnityEngine;

/// <summary>
/// Shown at the end of a level: val 1 is a win, which also offers Next, and val 2 a crash.
/// </summary>
public class GameOverDialog : Dialog
{
	public event System.Action Button_Restart_OnClick;
	public event System.Action Button_MainMenu_OnClick;
	public event System.Action Button_Next_OnClick;
	private int val;

	public void Show(int val)
	{
		this.val = val;
		this.Show();
	}

	public void OnGUI()
	{
		Title(val == 1 ? "Level complete" : "Crashed");
		GUI.Label(new Rect(Utils.getX(250), Utils.getY(210), Utils.getX(300), Utils.getY(60)), PlayerPrefs.GetString("time"));
		Button(170, 300, "Restart", Button_Restart_OnClick);
		Button(330, 300, "Main menu", Button_MainMenu_OnClick);
		if(val == 1)
		{
			Button(490, 300, "Next", Button_Next_OnClick);
		}
	}
}
