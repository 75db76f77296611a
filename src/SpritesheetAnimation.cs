using UnityEngine;

/// <summary>
/// The life bar's animation; SetActive turns it on or off.
/// </summary>
public class SpritesheetAnimation : MonoBehaviour
{
	private bool isActive;

	public void SetActive(bool active)
	{
		this.isActive = active;
	}
}
