/// <summary>
/// OnGUI draws the exit question with Yes and No, and a tapped button raises its event.
/// </summary>
public class ConfirmationExitDialog : Dialog
{
	public event System.Action Exit_Button_Yes_OnClick;
	public event System.Action Exit_Button_No_OnClick;

	public void OnGUI()
	{
		Ask("Exit to the main menu?", Exit_Button_Yes_OnClick, Exit_Button_No_OnClick);
	}
}
