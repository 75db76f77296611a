using UnityEngine;

/// <summary>
/// What the game's dialogs share: whether they are shown, and their title and buttons, placed on
/// the 800x480 layout in the middle of the screen.
/// </summary>
public class Dialog
{
	public bool isShown;

	public void Show()
	{
		this.isShown = true;
	}

	public void Hide()
	{
		this.isShown = false;
	}

	protected static void Title(string text)
	{
		GUI.Label(new Rect(Utils.getX(250), Utils.getY(150), Utils.getX(300), Utils.getY(60)), text);
	}

	/// <summary>Draws a button and raises click when it is tapped.</summary>
	protected static void Button(float x, float y, string text, System.Action click)
	{
		if(GUI.Button(new Rect(Utils.getX(x), Utils.getY(y), Utils.getX(140), Utils.getY(60)), text) && click != null)
		{
			click();
		}
	}

	protected static void Ask(string question, System.Action yes, System.Action no)
	{
		Title(question);
		Button(250, 260, "Yes", yes);
		Button(410, 260, "No", no);
	}
}
