/// <summary>
/// Says that a mode is locked; its OK button only closes it.
/// </summary>
public class LevelLockedDialog : Dialog
{
	public event System.Action sound_click;

	public void OnGUI()
	{
		Title("This mode is locked");
		Button(330, 260, "OK", this.Button_Ok_OnClick);
	}

	private void Button_Ok_OnClick()
	{
		if(sound_click != null)
		{
			sound_click();
		}
		this.Hide();
	}
}
