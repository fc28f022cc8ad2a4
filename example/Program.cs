// The start: does Unity's part for the game and no more. It loads the scene, presses the play
// button, turns the command-line swipes (left, right, up, down) into mouse drags, one a second,
// runs frames and prints the run as it goes, then the game-over figures; with "share" it then
// presses the share button and prints what was posted.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main (string[] args)
	{
		// Every argument must be a swipe word or "share", or the usage is printed and 2 returned;
		// no arguments at all passes, giving a run with no swipes.
		if (!args.All (word => GameScene.IsSwipe (word) || word == "share")) {
			Console.WriteLine ("usage: Example [left|right|up|down]... [share]");
			return 2;
		}
		GameScene scene = new GameScene ();
		Transform player = scene.Player.transform;
		// Swipes keep their command-line order and "share" is dropped; one is taken each second.
		Queue<string> swipes = new Queue<string> (args.Where (GameScene.IsSwipe));
		scene.Play ();
		// The first swipe comes at 1 s and the first status line at 0.5 s.
		float nextSwipe = 1, nextLine = 0.5f;
		bool carHit = false;
		// The run ends when the runner dies or after 120 s of game time.
		while (!PlayerMove_V_2.isDead && Time.time < 120) {
			// Game time adds up in float steps of 0.02 s and can land just under 1.00, so a small
			// tolerance stops the swipe slipping a frame.
			if (swipes.Count > 0 && Time.time >= nextSwipe - 0.001f) {
				string swipe = swipes.Dequeue ();
				scene.Swipe (swipe);
				// The swipe's pointer move is read 0.1 s later, so after these frames the printed
				// animation and controller height show the swipe's effect.
				scene.Run (0.1f);
				Console.WriteLine ("t {0,5:0.00}  swipe {1}: {2}, controller height {3:0.00}", Time.time, swipe, scene.Player.animation.Playing,
					scene.Player.GetComponent<CharacterController> ().height);
				nextSwipe += 1;
			} else
				scene.Frame ();
			// A speed of zero is taken as the car hit, and carHit makes it print once.
			if (!carHit && PlayerMove_V_2.speed == 0) {
				carHit = true;
				Console.WriteLine ("t {0,5:0.00}  a car hits the runner at z {1:0.0}", Time.time, player.position.z);
			}
			if (Time.time >= nextLine - 0.001f) {
				nextLine += 0.5f;
				// The lane is the index of the nearest lane x, less 1; x 0.85 is nearest 0.89 at
				// index 0, so lane -1.
				int lane = Array.IndexOf (GameScene.Lanes, GameScene.Lanes.OrderBy (x => Mathf.Abs (x - player.position.x)).First ()) - 1;
				// The coin text is null until a coin is counted, so it prints as "0".
				Console.WriteLine ("t {0,5:0.00}  lane {1,2}  x {2,5:0.00}  height {3:0.00}  z {4,7:0.0}  score {5,4}  coins {6,2}  {7}{8}",
					Time.time, lane, player.position.x, player.position.y, player.position.z, scene.Runner.ScoreCounterText.text,
					GameObject.Find ("CoinTextText").GetComponent<TextMesh> ().text ?? "0", scene.Player.animation.Playing,
					(PlayerMove_V_2.isMegnetPowerOn ? " +magnet" : "") + (PlayerMove_V_2.is2xMultiplierOn ? " +2x" : "") + (PlayerMove_V_2.isFlyPowerOn ? " +copter" : ""));
			}
		}
		Console.WriteLine ("t {0,5:0.00}  game over", Time.time);
		// Three more seconds let the game over's Invokes and coroutines finish before the figures
		// are read.
		scene.Run (3);
		PlayerMove_V_2 runner = scene.Runner;
		Console.WriteLine ("score {0}  coins {1}  coin bags {2}  magnets {3}  2x {4}  copters {5}  right-lane jumps {6}",
			runner.RunScoreText.text, CoinBehaviour_FakeCollider.coinCounter, PlayerMove_V_2.CoinBag_Collected_Counter, PlayerMove_V_2.Megnet_Collected_Counter,
			PlayerMove_V_2.ScoreMultiplier_Collected_Counter, PlayerMove_V_2.CapCopter_Collected_Counter, PlayerMove_V_2.jump_RightLane_Counter);
		// One format string is chosen: the high-score text uses only {0}, and the other uses {1}
		// and {2}.
		Console.WriteLine (runner.highScoreScene.active ? "new high score {0}" : "coins tallied {1}, total coins shown {2}",
			runner.HighScoreTextAtHiScoreScreen.text, runner.CoinScoreText.text, runner.TotalCoinText.text);
		foreach (string key in new[] { "TotalCoins", "TotalRun", "Run_highScore", "Coin_highScore", "MeterRun_highScore", "CurrentScoreMultiplier",
			"Mission_1_Completion", "Mission_2_Completion", "Mission_3_Completion" }) {
			// The return value is ignored; every key listed here has a first-launch value.
			Prefs.GetInt (key, out int value);
			Console.WriteLine ("{0,-24}{1}", key, value);
		}
		foreach (KeyValuePair<string, long> report in Social.ReportedScores)
			Console.WriteLine ("leaderboard {0}: {1}", report.Key, report.Value);
		if (args.Contains ("share")) {
			// Single needs exactly one FBShare, and the scene makes one.
			UnityEngine.Object.FindObjectsOfType (typeof (FBShare)).Cast<FBShare> ().Single ().ShareScreenShot ();
			Console.WriteLine ("shared: " + string.Join ("\n", FB.Posted));
		}
		return 0;
	}
}
