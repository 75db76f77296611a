/// <summary>
/// Declares one event, button_k, which no code in this class raises.
/// </summary>
public class control_help
{
	public event System.Action button_k;
}
