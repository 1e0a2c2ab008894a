/*
 * Checks level flow through GameController and the scripts around it: the tutorial hint chain, the
 * typed objective and hand-over to controls, pause, win scoring and unlocks, the scene objective
 * text, the indicator rules and the stop line. Tests load a level with Level and fill in the
 * fields the scripts read. They drive the scripts by calling public methods, sending trigger
 * messages or invoking a Button's onClick. They then read text, active flags, PlayerPrefs and
 * Application.requestedLevel, while Outcome reports playing, win or the dialog shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void TutorialHintsFollowInOrderAndEndTwoSecondsAfterTheSteerHint()
	{
		Help help = Make<Help>("help");
		// Only the race hint starts shown. The other five are created hidden, in the order each
		// press should reveal them.
		GameObject[] hints = { help.raceHelp = new GameObject("race"), help.brakeHelp = Hidden("brake"), help.clutchHelp = Hidden("clutch"),
			help.gearHelp = Hidden("gear"), help.indicatorHelp = Hidden("indicator"), help.steerHelp = Hidden("steer") };
		System.Action[] presses = { help.racehelpHide, help.brakeHelpHide, help.clutchHelphide, help.gearHrlpHide, help.indicatorHelpHide };
		Frames(1);
		// Pressing the gear button before its hint is up must not reveal the indicator hint after
		// it.
		help.gearHrlpHide();
		Assert.False(hints[4].activeSelf);
		for (int i = 0; i < presses.Length; i++)
		{
			presses[i]();
			Assert.False(hints[i].activeSelf);
			Assert.True(hints[i + 1].activeSelf);
		}
		// Help.helped turns true on the eighth frame after the last press, not the seventh, and
		// the steer hint goes away then; the test name calls this two seconds.
		Frames(7);
		Assert.False(Help.helped);
		Frames(1);
		Assert.True(Help.helped);
		Assert.False(hints[5].activeSelf);
	}

	[Fact]
	public void ObjectiveIsTypedThenTheCrashedCarAndControlsTakeOver()
	{
		GameController game = Level(4);
		Assert.Null(game.Message.text);
		// Level 4 starts with no message and no Objective object.
		Assert.False(GameObject.Find("Objective"));
		CarController vehicle = Make<CarController>("tow truck");
		RotationCarController wheel = vehicle.gameObject.AddComponent<RotationCarController>();
		vehicle.gameObject.AddComponent<Rigidbody>();
		vehicle.enabled = wheel.enabled = false;
		game.vehicle = vehicle.gameObject;
		game.runningCar = new GameObject("running");
		game.extraCar = new GameObject("extra");
		game.crashedCar = Hidden("crashed");
		game.TowParking = Hidden("TowParking");
		game.arrow = Hidden("arrow");
		game.type_sound = new AudioClip();
		game.GameControls.SetActive(false);
		// showObjective types its message: "Tow i" after 5 frames, with the type sound played, and
		// "Tow it" after 7. Once the text is complete, the running and extra cars are hidden, the
		// crashed car, tow parking and arrow appear, and the camera follows the tow truck.
		game.showObjective();
		Frames(5);
		Assert.Equal("Tow i", game.Message.text);
		Assert.Same(game.type_sound, game.audio.lastPlayed);
		Frames(2);
		Assert.Equal("Tow it", game.Message.text);
		Assert.False(game.runningCar.activeSelf || game.extraCar.activeSelf);
		Assert.True(game.crashedCar.activeSelf && game.TowParking.activeSelf && game.arrow.activeSelf);
		Assert.Same(vehicle.transform, game.GetComponent<SmoothFollow>().target);
		// The Objective object appears by frame 11 with controls and vehicle still off; one frame
		// later it is gone and controls, vehicle and wheel are all enabled.
		Frames(4);
		Assert.True(GameObject.Find("Objective"));
		Assert.False(game.GameControls.activeSelf);
		Assert.False(vehicle.enabled);
		Frames(1);
		Assert.False(GameObject.Find("Objective"));
		Assert.True(game.GameControls.activeSelf && vehicle.enabled && wheel.enabled);
	}

	[Fact]
	public void PauseFreezesTimeUntilResumedButNotAfterGameOver()
	{
		GameController game = Level(5);
		// Pause sets timeScale to 0 and shows the dialog, and resume undoes both. Restart, Next
		// and Main Menu only record a request: the current level 5, the next level 6, and scene 1.
		game.PauseGame();
		Assert.True(GameController.IsGamePaused && game.PauseDialoge.activeSelf);
		Assert.Equal(0, Time.timeScale);
		game.ResumeGame();
		Assert.False(GameController.IsGamePaused || game.PauseDialoge.activeSelf);
		Assert.Equal(1, Time.timeScale);
		game.RestartGame();
		Assert.Equal(5, Application.requestedLevel);
		game.NextButton();
		Assert.Equal(6, Application.requestedLevel);
		game.MainMenuButton();
		Assert.Equal(1, Application.requestedLevel);
		// After GameOverMessage(4) shows the voilation dialog, PauseGame must not pause the game
		// or show its dialog.
		game.GameOverMessage(4);
		Assert.Equal("Dialogs/voilation", Outcome(game));
		game.ResumeGame();
		game.PauseGame();
		Assert.False(GameController.IsGamePaused || game.PauseDialoge.activeSelf);
	}

	[Fact]
	public void WinScoresUnlocksTheNextLevelAndOffersNext()
	{
		// Score starts at 1000 and the win shows 2000. Eleven frames show as 3 Sec, and winning
		// level 5 sets the levels pref to 3.
		PlayerPrefs.SetInt("Score", 1000);
		GameController game = Level(5);
		Frames(11);
		game.GameOverMessage(1);
		Assert.Equal("win", Outcome(game));
		Assert.Equal("3 Sec", game.TimeGameOver.GetComponent<Text>().text);
		Assert.Equal("2000", game.ScoreGameOver.GetComponent<Text>().text);
		Assert.Equal(3, PlayerPrefs.GetInt("levels"));
		Assert.True(game.Nextbutton.activeSelf && !game.GameControls.activeSelf);
		// A win leaves timeScale at 0, so it is put back by hand. The Seconds pref still reads 3
		// eight frames later.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Sounds/mission_complete", game.audio.lastPlayed.name);
		Time.timeScale = 1;
		Frames(8);
		Assert.Equal(3, PlayerPrefs.GetInt("Seconds"));
	}

	[Fact]
	public void LastLevelWinOffersNoNextAndKeepsHigherUnlocks()
	{
		// Level 13 is the last, so its win offers no Next button. A later win on level 6 must not
		// lower the stored unlock count of 12.
		PlayerPrefs.SetInt("levels", 12);
		GameController game = Level(13);
		game.GameOverMessage(1);
		Assert.False(game.Nextbutton.activeSelf);
		game = Level(6);
		game.GameOverMessage(1);
		Assert.Equal(12, PlayerPrefs.GetInt("levels"));
		Assert.Equal("2000", game.ScoreGameOver.GetComponent<Text>().text);
	}

	[Fact]
	public void SceneObjectiveIsTypedLetterByLetterThenOkShows()
	{
		// With loadedLevel 4 the scene's sentence is typed out: five characters after 6 frames,
		// the whole sentence by frame 56. The OK button stays hidden through frame 60 and shows on
		// frame 61.
		Application.loadedLevel = 4;
		ObjectiveText objective = Make<ObjectiveText>("objective");
		objective.objtext = Make<Text>("text");
		objective.okButton = Hidden("OK");
		Frames(6);
		Assert.Equal("The C", objective.objtext.text);
		Frames(50);
		Assert.Equal("The City Heights, Western Town is on fire, please help.", objective.objtext.text);
		Frames(4);
		Assert.False(objective.okButton.activeSelf);
		Frames(1);
		Assert.True(objective.okButton.activeSelf);
	}

	[Fact]
	public void IndicatorsAnswerAfterTheTutorialAndATurnNeedsTheMatchingOne()
	{
		CarControllerV2 car = Make<AudioSource>("car").gameObject.AddComponent<CarControllerV2>();
		Rigidbody body = car.gameObject.AddComponent<Rigidbody>();
		IndicatorControl indicators = car.gameObject.AddComponent<IndicatorControl>();
		IndicatorManager manager = car.gameObject.AddComponent<IndicatorManager>();
		manager.buttons = new IndicatorManager.controlButtons { rightButton = Make<Button>().gameObject, leftButton = Make<Button>().gameObject, camButton = Make<Button>().gameObject };
		indicators.rightIndicatorLight = Hidden("right");
		indicators.leftIndicatorLight = Hidden("left");
		AudioSource sound = indicators.rightIndicatorLight.AddComponent<AudioSource>();
		indicators.leftIndicatorLight.AddComponent<AudioSource>();
		indicators.rightInner = Hidden("rightInner");
		indicators.leftInner = Hidden("leftInner");
		indicators.innerCam = Hidden("innerCam");
		GameController game = Level(4);
		UnityEngine.Events.UnityEvent right = manager.buttons.rightButton.GetComponent<Button>().onClick, left = manager.buttons.leftButton.GetComponent<Button>().onClick;
		// Before Help.helped is set, the right indicator and camera buttons do nothing.
		// Afterwards, left then right leaves only the right light and its inner light on.
		right.Invoke();
		manager.buttons.camButton.GetComponent<Button>().onClick.Invoke();
		Assert.False(indicators.rightIndicatorLight.activeSelf || indicators.innerCam.activeSelf);
		Help.helped = true;
		manager.buttons.camButton.GetComponent<Button>().onClick.Invoke();
		Assert.True(indicators.innerCam.activeSelf);
		left.Invoke();
		right.Invoke();
		Assert.True(indicators.rightIndicatorLight.activeSelf && indicators.rightInner.activeSelf);
		Assert.False(indicators.leftIndicatorLight.activeSelf || indicators.leftInner.activeSelf);
		// In the square zone with steerInput 0.5, speed 3 with the right indicator and then speed
		// 2 with the left keep the game playing. Back at speed 3 with the left indicator, the next
		// frame stops the car and zeroes its steer.
		indicators.SendMessage("OnTriggerEnter", Tagged<BoxCollider>("zone", "square"));
		car.steerInput = 0.5f;
		body.velocity = new Vector3(0, 0, 3);
		Frames(10);
		left.Invoke();
		body.velocity = new Vector3(0, 0, 2);
		Frames(10);
		Assert.Equal("playing", Outcome(game));
		body.velocity = new Vector3(0, 0, 3);
		Frames(1);
		Assert.Equal(0, car.steerInput);
		Assert.Equal(0, body.velocity.magnitude);
		// The right light's sound keeps playing until the voilation dialog has come up, eight
		// frames on, and is off one frame after that.
		Assert.True(sound.enabled);
		EndsAfter(8, game, "Dialogs/voilation");
		Frames(1);
		Assert.False(sound.enabled);
	}

	[Fact]
	public void StopLineIsACrash()
	{
		IndicatorControl car = Make<AudioSource>("car").gameObject.AddComponent<IndicatorControl>();
		car.gameObject.AddComponent<CarControllerV2>().gameObject.AddComponent<Rigidbody>();
		GameController game = Level(4);
		// A trigger tagged stop counts as a crash on the next frame. The HardCrash clip is named
		// after its Resources path, so lastPlayed can be checked by name.
		car.SendMessage("OnTriggerEnter", Tagged<BoxCollider>("line", "stop"));
		Frames(1);
		Assert.Equal("Dialogs/crashed", Outcome(game));
		Assert.Equal("Sounds/HardCrash", car.audio.lastPlayed.name);
	}
}
