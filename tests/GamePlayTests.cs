/*
 * Gameplay tests: each one saves values, loads a scene of 3 or more through Engine.LoadLevel,
 * which builds it and runs its first frame, then feeds command lines as Engine.Run reads them. It
 * then checks the objects, the drawn GUI, the saved values and the log. wait n runs Round(n / 0.1)
 * frames, so every time below is a count of 0.1 s frames. MaxEarning picks the mode: 0 and 1 count
 * down, and 2 does not.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests : Scene
{
	/// <summary>
	/// Saved before loading, so the first frame's Start already sees it.
	/// </summary>
	private static void Level(int maxEarning, int level = 3)
	{
		PlayerPrefs.SetInt("MaxEarning", maxEarning);
		Engine.LoadLevel(level);
	}

	/// <summary>
	/// Searches all objects, since GameObject.Find skips inactive ones such as the car that is not
	/// selected.
	/// </summary>
	private static GameObject Car(string name) => GameObject.sceneObjects.Find(o => o.name == name);

	/// <summary>
	/// Instantiate names its copies with (Clone), hence the timer's name.
	/// </summary>
	private static int Elapsed() => GameObject.Find("GameTimer(Clone)").GetComponent<GameTimer>().GetElapsedTime();

	/// <summary>
	/// Mode 0 expects the 0/500 countdown, 1 expects 0/100, and 2 draws no Time label; the camera
	/// button shown follows the saved car.
	/// </summary>
	[Theory]
	[InlineData(0, "taxi1", "taxi2", "camButton2", "0/500")]
	[InlineData(1, "taxi2", "taxi1", "camButton1", "0/100")]
	[InlineData(2, "taxi1", "taxi2", "camButton2", null)]
	public void LevelStartsWithTheSavedCarTheHudAndTheModesCountdown(int maxEarning, string selected, string other, string camButton, string timer)
	{
		PlayerPrefs.SetString("selected_car", selected);
		PlayerPrefs.SetInt("rupees", 12);
		PlayerPrefs.SetInt("passengers", 3);
		Level(maxEarning);
		Assert.True(Shown(selected) && Shown(camButton));
		Assert.False(Car(other).activeSelf);
		Assert.Contains("ad: banner hidden", log.ToString());
		Assert.True(Drawn("12") && Drawn("3") && Drawn("Pause"));
		Assert.Equal(timer != null, Drawn(" Time"));
		Assert.True(timer == null || Drawn(timer));

		Run("wait 1");
		// Once it follows the car, SmoothFollow covers 30% of the gap each frame (3 × 0.1) toward
		// z = -10 behind a car at z 0, so ten frames bring it to about -9.7.
		Assert.True(GameObject.Find("Main Camera").transform.position.z < -1);
		Run("axis Vertical 1", "wait 1");
		// Ten frames at speed 10 and 0.1 s move the car 1 each along z, its forward at yaw 0.
		Assert.Equal(10, Car(selected).transform.position.z, 1);
	}

	[Fact]
	public void CarSteersAndTheCameraFollows()
	{
		Level(0);
		Run("axis Vertical 1", "axis Horizontal 1", "wait 2");
		Vector3 car = Car("taxi1").transform.position;
		// Horizontal 1 turns the car 6 degrees a frame (60 × 0.1), so 20 frames bend it toward +x
		// while z still grows.
		Assert.True(car.x > 2 && car.z > 5);
		Assert.True(GameObject.Find("Main Camera").transform.position.x > 1);
	}

	[Theory]
	[InlineData("tap Pause", 0)]
	[InlineData("tap pause_sprite", 1)]
	[InlineData("key escape", 2)]
	public void PauseFreezesTheCarAndTheTimer(string command, int maxEarning)
	{
		Level(maxEarning);
		// 25 frames run before the pause; after it, the axis must not move the car, and a
		// countdown holds at 2 s.
		Run("wait 2.5", command, "axis Vertical 1", "wait 3");
		Assert.True(Shown("pausedalog"));
		Assert.Equal(0, Car("taxi1").transform.position.z);
		Assert.Equal(maxEarning != 2, log.ToString().Contains("ad: interstitial shown"));
		Assert.True(maxEarning == 2 || Elapsed() == 2);
	}

	[Fact]
	public void ResumeLeavesThePausedTimeOut()
	{
		Level(0);
		Run("wait 2.5", "tap Pause", "wait 3", "tap resume", "axis Vertical 1", "wait 1");
		Assert.False(Shown("pausedalog"));
		// 2.5 s before the pause plus 1 s after resume make 3 whole seconds, and the paused 3 s
		// are dropped.
		Assert.Equal(3, Elapsed());
		Assert.True(Car("taxi1").transform.position.z > 9);
	}

	[Fact]
	public void RestartAsksMidGameAndNotAfterGameOver()
	{
		Level(0);
		Run("wait 1", "tap Pause", "tap restart");
		Assert.True(Drawn("Yes") && !Shown("pausedalog"));
		Run("tap No");
		Assert.True(Shown("pausedalog"));
		Run("tap restart", "tap Yes");
		// A reload resets timeSinceLevelLoad, and only the new scene's first 0.1 s frame has run
		// since.
		Assert.True(Time.timeSinceLevelLoad < 0.5f);

		// send hands 2 as an int to the object tagged GamePlay; after game over, Restart reloads
		// without asking.
		Run("wait 1", "send GamePlay SetGameOverWithCrash 2", "tap Restart");
		Assert.True(Time.timeSinceLevelLoad < 0.5f);
		Assert.False(GamePlayScript.isGameOver);
	}

	/// <summary>
	/// rateus rises by one per return to the menu from 0, and -1 stays as it is.
	/// </summary>
	[Theory]
	[InlineData(0, 1, 2)]
	[InlineData(-1, -1, -1)]
	public void MainMenuCountsRateUsAndLoadsSceneOne(int rateUs, int afterExit, int afterGameOver)
	{
		PlayerPrefs.SetInt("rateus", rateUs);
		Level(0);
		Run("tap Pause", "tap mainmenu");
		Assert.True(Drawn("Yes") && !Shown("pausedalog"));
		Run("tap No");
		Assert.True(Shown("pausedalog"));
		Run("tap mainmenu", "tap Yes");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(afterExit, PlayerPrefs.GetInt("rateus"));
		Assert.Equal(2, PlayerPrefs.GetInt("ad_flag"));
		Assert.Contains("ad: banner shown", log.ToString());

		Level(0);
		Run("send GamePlay SetGameOverWithCrash 1", "tap Main menu");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(afterGameOver, PlayerPrefs.GetInt("rateus"));
	}

	[Theory]
	[InlineData(1, "sound: Sounds/win", "Level complete")]
	[InlineData(2, "sound: Sounds/fail", "Crashed")]
	public void GameOverSavesTheTimeAndStopsTheCar(int val, string sound, string title)
	{
		Level(0);
		AudioSource engine = Car("taxi1").GetComponent<AudioSource>();
		engine.clip = new AudioClip();
		engine.Play();
		// 635 frames: the saved time is 63 whole seconds, also stored as mm 1 and ss 3.
		Run("wait 63.5", "send GamePlay SetGameOverWithCrash " + val, "axis Vertical 1", "wait 1");
		Assert.Equal("63 sec", PlayerPrefs.GetString("time"));
		Assert.Equal(1, PlayerPrefs.GetInt("mm"));
		Assert.Equal(3, PlayerPrefs.GetInt("ss"));
		Assert.True(Drawn(title) && Drawn("Restart") && Drawn("Main menu"));
		Assert.Equal(val == 1, Drawn("Next"));
		Assert.Equal(0, Car("taxi1").transform.position.z);
		Assert.False(engine.isPlaying);
		foreach(string line in new[] { sound, "vibrate", "ad: interstitial shown" })
		{
			Assert.Contains(line, log.ToString());
		}
	}

	[Fact]
	public void CountdownRunningOutIsACrash()
	{
		Level(1);
		// 995 frames leave the level-1 countdown running and 10 more end it, so it runs out
		// between 99.5 and 100.5 s.
		Run("wait 99.5");
		Assert.False(GamePlayScript.isGameOver);
		Run("wait 1");
		Assert.True(GamePlayScript.isCrashed && Drawn("Crashed"));
	}

	[Fact]
	public void NextShowsTheLicenceOnSceneFourAndLoadsTheNextScene()
	{
		Level(0);
		Run("send GamePlay SetGameOverWithCrash 1", "tap Next");
		Assert.Equal(4, Application.loadedLevel);
		// From scene 4, Next shows the Licence first, and its Ok loads scene 5.
		Run("send GamePlay SetGameOverWithCrash 1", "tap Next");
		Assert.True(Shown("Licence"));
		Assert.Equal(4, Application.loadedLevel);
		Run("tap Ok");
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void SoundButtonTurnsTheMusicOffAndOn()
	{
		Level(0);
		AudioSource music = GameObject.Find("Main Camera").GetComponent<AudioSource>();
		SpriteRenderer button = GameObject.Find("soundButton").GetComponent<SpriteRenderer>();
		Run("tap soundButton");
		Assert.Null(music.clip);
		Assert.Equal("Main Menu/sound2", button.sprite.name);
		Run("tap soundButton");
		Assert.True(music.clip && music.isPlaying);
		Assert.Equal("Main Menu/sound1", button.sprite.name);
	}

	[Fact]
	public void PassengerTimeRestartsTheCountdownWithPassengersOnly()
	{
		Level(0);
		Run("wait 5.5", "send GamePlay RestartPassengerTime");
		Assert.Equal(5, Elapsed());
		// Until passengers is saved as 1, the call leaves 5 s elapsed; after that, it restarts the
		// timer at 0.
		PlayerPrefs.SetInt("passengers", 1);
		Run("send GamePlay RestartPassengerTime");
		Assert.Equal(0, Elapsed());

		Level(2);
		Run("send GamePlay RestartPassengerTime");
		Assert.False(GamePlayScript.isGameOver);
	}

	[Fact]
	public void IncrementAndDecrementMoveTheStartOrResetTheTimer()
	{
		Level(0);
		Run("wait 5.5");
		GameTimer timer = GameObject.Find("GameTimer(Clone)").GetComponent<GameTimer>();
		// Starting from 5 s: Increment(2) gives 3, Increment(10) gives 0, Decrement(1.5) gives 1
		// in whole seconds, and Decrement(10) gives 0.
		timer.Increment(2);
		Assert.Equal(3, timer.GetElapsedTime());
		timer.Increment(10);
		Assert.Equal(0, timer.GetElapsedTime());
		timer.Decrement(1.5f);
		Assert.Equal(1, timer.GetElapsedTime());
		timer.Decrement(10);
		Assert.Equal(0, timer.GetElapsedTime());
	}
}
