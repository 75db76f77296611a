using UnityEngine;

/// <summary>
/// Steers the car with the Horizontal axis while stopsteer is true and the game is not paused.
/// </summary>
public class Rotation : MonoBehaviour
{
	public bool stopsteer = true;
	private float turnSpeed = 60f;
	private bool paused;

	void Pause(bool pause)
	{
		this.paused = pause;
	}

	void Update()
	{
		if(stopsteer && !paused)
		{
			transform.Rotate(0, Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0);
		}
	}
}
