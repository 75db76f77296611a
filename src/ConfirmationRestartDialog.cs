/// <summary>
/// OnGUI draws the restart question with Yes and No, and a tapped button raises its event.
/// </summary>
public class ConfirmationRestartDialog : Dialog
{
	public event System.Action Restart_Button_Yes_OnClick;
	public event System.Action Restart_Button_No_OnClick;

	public void OnGUI()
	{
		Ask("Restart the level?", Restart_Button_Yes_OnClick, Restart_Button_No_OnClick);
	}
}
