/// <summary>
/// Adds nothing to Dialog beyond its shown flag, Show and Hide.
/// </summary>
public class UnlockCarDialog : Dialog
{
}
