using UnityEngine;

/// <summary>
/// Maps a point of the 800x480 layout to the screen. Example: 400 on a 1280 wide screen gives 640.
/// </summary>
public static class Utils
{
	public static float getX(float valX)
	{
		return valX / 800f * Screen.width;
	}

	public static float getY(float valY)
	{
		return valY / 480f * Screen.height;
	}
}
