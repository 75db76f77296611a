using UnityEngine;

/// <summary>
/// The life bar's animation; SetActive turns it on or off.
/// </summary>
public class SpritesheetAnimation : MonoBehaviour
{
	public bool isActive;

	public void SetActive(bool active)
	{
		this.isActive = active;
	}
}
