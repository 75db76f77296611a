/*
 * Drives the mode-selection screen (level 2) through engine commands, then checks which level
 * loads and what saved values are left. The base constructor resets saved values before this
 * constructor loads level 2. Five-passenger mode opens level 3 at once. The other modes stay on
 * level 2 behind an OK dialog until their unlock key holds "yes".
 */
using UnityEngine;
using Xunit;

public class ModeSelectionTests : Scene
{
	public ModeSelectionTests()
	{
		Engine.LoadLevel(2);
	}

	[Fact]
	public void FivePassengersIsAlwaysOpen()
	{
		Run("tap fivepassenger");
		Assert.Equal(3, Application.loadedLevel);
		// The -1 default makes a missing key fail rather than pass as zero.
		Assert.Equal(0, PlayerPrefs.GetInt("Mode", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("MaxEarning", -1));
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		Assert.Contains("sound: Sounds/click", log.ToString());
	}

	[Theory]
	[InlineData("tenpassenger", "UnlockTenPassengerMode", 1, 1, 6)]
	[InlineData("freemode", "UnlockFreePassengerMode", 0, 2, 7)]
	public void LockedModesOpenOnlyWhenUnlocked(string button, string unlockKey, int mode, int maxEarning, int level)
	{
		Run("tap " + button);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Drawn("OK"));
		Assert.False(PlayerPrefs.values.ContainsKey("MaxEarning"));

		// Reloading clears the dialog, which otherwise blocks the next tap.
		Engine.LoadLevel(2);
		PlayerPrefs.SetString(unlockKey, "yes");
		Run("tap " + button);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(mode, PlayerPrefs.GetInt("Mode", -1));
		Assert.Equal(maxEarning, PlayerPrefs.GetInt("MaxEarning", -1));
		Assert.Equal(level, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void LockedDialogBlocksTheModesUntilOk()
	{
		Run("tap freemode", "tap fivepassenger");
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(PlayerPrefs.values.ContainsKey("Mode"));

		Run("tap OK", "wait 0.1");
		Assert.False(Drawn("OK"));
		// Three taps sent but two clicks logged; the split yields one piece more than the count.
		Assert.Equal(2, log.ToString().Split("sound: Sounds/click").Length - 1);
		Run("tap fivepassenger");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void BackLoadsTheMainMenu()
	{
		Run("tap backButton");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("sound: Sounds/click", log.ToString());
	}
}
