/*
 * Starts the game through Program.Main with swipe and share commands as arguments, then checks
 * both what it printed and what it saved. The second start comes after Restart, so it carries over
 * only the saved values the first run left.
 */
using System;
using System.IO;
using Xunit;

public class StartTests : SceneTest
{
	static string Start (params string[] args)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			Assert.Equal (0, Program.Main (args));
		} finally {
			// The real console writer comes back even when Main throws or the assertion fails, so
			// later tests print normally.
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	[Fact]
	public void TheStartPlaysARunToItsGameOverAndASecondStartGoesOnFromIt ()
	{
		string first = Start ("left", "up", "down", "right", "share");
		Assert.Contains ("swipe left: slideLeftAnimation", first);
		Assert.Contains ("swipe up: jumpAnimation", first);
		Assert.Matches ("swipe down: sweepAnimation(_2)?, controller height 0.00", first);
		Assert.Contains ("+magnet +2x +copter", first);
		Assert.Contains ("a car hits the runner", first);
		Assert.Contains ("new high score " + Saved ("Run_highScore"), first);
		Assert.Contains ("shared: Beat my High Score : " + Saved ("Run_highScore"), first);
		int totalCoins = Saved ("TotalCoins");
		Assert.Equal (10 + 100, totalCoins);

		Restart ();
		string second = Start ("left", "right");
		Assert.Contains ("coins tallied 10, total coins shown " + (totalCoins + 10), second);
		// With totalCoins at 110, this expects 120 to be shown and 220 to be saved.
		Assert.Equal (2 * totalCoins, Saved ("TotalCoins"));
	}
}
