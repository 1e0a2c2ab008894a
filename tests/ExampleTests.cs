/*
 * Runs the Example program's entry point with the console captured and checks its printed steering
 * and first-level win summary. The previous writer is restored even if the program throws.
 */
using System;
using System.IO;
using Xunit;

public class ExampleTests : SceneTest
{
	[Fact]
	public void StartTurnsTheWheelAndWinsTheFirstLevel()
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			System.Reflection.Assembly.Load("Example").EntryPoint.Invoke(null, null);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Contains("steerInput 0.296", output.ToString());
		Assert.Contains("released, steerInput 0.000", output.ToString());
		// Carriage returns are stripped so the multi-line summary matches either line ending.
		Assert.Contains("time: 3 Sec\nscore: 1000\nnext shown: True\nunlocked levels: 2", output.ToString().Replace("\r", ""));
	}
}
