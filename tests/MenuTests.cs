/*
 * Checks the menu scenes: the level carousel, the main menu and the level buttons. Each test
 * builds its script on an object with an AudioSource and sets loadedLevel and the levels pref
 * where they matter. After one frame it calls the button methods directly and reads
 * requestedLevel, openedURL and quitRequested, where -1 means no load was asked for.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void CarouselUnlocksTheFirstLevelAndLoadsTheShownLevelOnlyWhenUnlocked()
	{
		// A fresh start stores levels as 1 and locks the second and third entries, so Right then
		// Select on the second loads nothing. Left twice wraps to the third entry and Right wraps
		// back to the first. Selecting it loads scene 4, stores 4 as level and shows Loading.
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

	[Fact]
	public void MainMenuButtonsWaitWhileTheExitDialogIsOpen()
	{
		// While the exit dialog is open, Play and moreGames request nothing. After No closes it,
		// both work, the click sound plays, and Yes after reopening asks to quit.
		MainMenuScene menu = Make<AudioSource>("menu").gameObject.AddComponent<MainMenuScene>();
		menu.exitDailog = Hidden("exit");
		menu.click = new AudioClip();
		Frames(1);
		menu.confomExit();
		menu.Playbutton();
		menu.moreGames();
		Assert.Equal(-1, Application.requestedLevel);
		Assert.Null(Application.openedURL);
		menu.ExitbuttonNo();
		Assert.False(menu.exitDailog.activeSelf);
		menu.moreGames();
		Assert.Contains("developer", Application.openedURL);
		menu.rateGame();
		Assert.StartsWith("market://details", Application.openedURL);
		menu.Playbutton();
		Assert.Equal(2, Application.requestedLevel);
		Assert.Same(menu.click, menu.audio.lastPlayed);
		menu.confomExit();
		menu.ExitbuttonYes();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void LevelButtonsLoadOnlyUnlockedLevels()
	{
		// With levels at 2 only the third lock shows, so index 2 loads nothing and index 1 loads
		// scene 5. selectButton later requests 5 again, the value stored in the level pref.
		Application.loadedLevel = 3;
		PlayerPrefs.SetInt("levels", 2);
		LevelSelectionScript selection = Make<AudioSource>("levels").gameObject.AddComponent<LevelSelectionScript>();
		selection.locks = new[] { Hidden("lock1").transform, Hidden("lock2").transform, Hidden("lock3").transform };
		selection.Loading = Hidden("Loading");
		Frames(1);
		Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(selection.locks, l => l.gameObject.activeSelf));
		selection.CheckLevelIslocked(2);
		Assert.Equal(-1, Application.requestedLevel);
		selection.CheckLevelIslocked(1);
		Assert.Equal(5, Application.requestedLevel);
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		selection.backButton();
		Assert.Equal(2, Application.requestedLevel);
		selection.selectButton();
		Assert.Equal(5, Application.requestedLevel);
	}
}
