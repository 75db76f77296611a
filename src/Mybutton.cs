using UnityEngine;

public static class Mybutton
{
	/// <summary>
	/// True when a ray from the first camera through the pointer hits the object's collider.
	/// </summary>
	public static bool HitChecker(GameObject button)
	{
		RaycastHit hit;
		return Physics.Raycast(Camera.allCameras[0].ScreenPointToRay(Input.mousePosition), out hit) && hit.collider.gameObject == button;
	}
}
