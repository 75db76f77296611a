using UnityEngine;
using Xunit;

public class GamePlayTests : Scene
{
	private static GameObject Car(string name) => GameObject.sceneObjects.Find(o => o.name == name);

	[Theory]
	[InlineData(0, "taxi1", "taxi2", "0/500")]
	[InlineData(1, "taxi2", "taxi1", "0/100")]
	[InlineData(2, "taxi1", "taxi2", null)]
	public void LevelStartsWithTheSavedCarAndTheModesCountdown(int maxEarning, string selected, string other, string timer)
	{
		PlayerPrefs.SetInt("MaxEarning", maxEarning);
		PlayerPrefs.SetString("selected_car", selected);
		Engine.LoadLevel(3);
		Assert.True(Shown(selected));
		Assert.False(Car(other).activeSelf);
		Assert.Contains("ad: banner hidden", log.ToString());
		Assert.Equal(timer != null, Drawn(" Time"));
		if(timer != null)
		{
			Assert.True(Drawn(timer));
		}

		Run("wait 1");
		Assert.True(GameObject.Find("Main Camera").transform.position.z < -1);
		Run("axis Vertical 1", "wait 1");
		Assert.Equal(10, Car(selected).transform.position.z, 1);
	}
}
