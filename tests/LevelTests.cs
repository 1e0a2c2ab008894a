using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void TutorialHintsFollowInOrderAndEndTwoSecondsAfterTheSteerHint()
	{
		Help help = Make<Help>("help");
		GameObject[] hints = { help.raceHelp = new GameObject("race"), help.brakeHelp = Hidden("brake"), help.clutchHelp = Hidden("clutch"),
			help.gearHelp = Hidden("gear"), help.indicatorHelp = Hidden("indicator"), help.steerHelp = Hidden("steer") };
		System.Action[] presses = { help.racehelpHide, help.brakeHelpHide, help.clutchHelphide, help.gearHrlpHide, help.indicatorHelpHide };
		Frames(1);
		help.gearHrlpHide();
		Assert.False(hints[4].activeSelf);
		for (int i = 0; i < presses.Length; i++)
		{
			presses[i]();
			Assert.False(hints[i].activeSelf);
			Assert.True(hints[i + 1].activeSelf);
		}
		Frames(7);
		Assert.False(Help.helped);
		Frames(1);
		Assert.True(Help.helped);
		Assert.False(hints[5].activeSelf);
	}
}
