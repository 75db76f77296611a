using UnityEngine;

/// <summary>
/// Drives the car forward and back with the Vertical axis, once the game has started and while it
/// is not paused.
/// </summary>
public class CarController : MonoBehaviour
{
	private float speed = 10f;
	private bool gameStarted;
	private bool paused;

	void isGameStarted(bool started)
	{
		this.gameStarted = started;
	}

	void Pause(bool pause)
	{
		this.paused = pause;
	}

	void stopAllSounds()
	{
		foreach(AudioSource source in GetComponents<AudioSource>())
		{
			source.Stop();
		}
	}

	void Update()
	{
		if(gameStarted && !paused)
		{
			transform.position += transform.forward * (Input.GetAxis("Vertical") * speed * Time.deltaTime);
		}
	}
}
