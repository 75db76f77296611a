using UnityEngine;

/// <summary>
/// A button of the pause dialog: raises Touch_down_click when a tap hits its own object.
/// </summary>
public class Dailogesbutton : MonoBehaviour
{
	public event System.Action Touch_down_click;

	void Update()
	{
		if(Input.GetMouseButtonDown(0) && Mybutton.HitChecker(gameObject) && Touch_down_click != null)
		{
			Touch_down_click();
		}
	}
}
