using UnityEngine;

/// <summary>
/// The gameplay HUD's pause button, in the top left corner.
/// </summary>
public class GameGUI
{
	public event System.Action MainMenu_Button_Pause_OnClick;

	public void OnGUI()
	{
		if(GUI.Button(new Rect(Utils.getX(10), Utils.getY(10), Utils.getX(80), Utils.getY(60)), "Pause") && MainMenu_Button_Pause_OnClick != null)
		{
			MainMenu_Button_Pause_OnClick();
		}
	}
}
