using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void CarouselUnlocksTheFirstLevelAndLoadsTheShownLevelOnlyWhenUnlocked()
	{
		Application.loadedLevel = 3;
		VehicleSelection selection = Make<AudioSource>("levels").gameObject.AddComponent<VehicleSelection>();
		selection.Levels = new[] { new GameObject("1").transform, Hidden("2").transform, Hidden("3").transform };
		selection.locks = new[] { Hidden("lock1"), Hidden("lock2"), Hidden("lock3") };
		selection.Loading = Hidden("Loading");
		Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
		Assert.Equal(new[] { false, true, true }, System.Array.ConvertAll(selection.locks, l => l.activeSelf));
		selection.Rightbutton();
		selection.SelectLevel();
		Assert.Equal(-1, Application.requestedLevel);
		selection.Leftbutton();
		selection.Leftbutton();
		Assert.True(selection.Levels[2].gameObject.activeSelf);
		selection.Rightbutton();
		selection.SelectLevel();
		Assert.Equal(4, Application.requestedLevel);
		Assert.Equal(4, PlayerPrefs.GetInt("level"));
		Assert.True(selection.Loading.activeSelf);
		selection.BackButton();
		Assert.Equal(2, Application.requestedLevel);
	}
}
