/*
 * Plays a run and steps it in time to check the runner's rules. These cover scoring ticks and the
 * 2x power, lane changes, jumps, sweeps and fast drops, how a stall ends a run and what is saved
 * and reported, mission-based level ups, track power-ups, the bull, and a restart. Scores and
 * counters are read from static fields of PlayerMove_V_2 and from saved prefs through Saved.
 */
using UnityEngine;
using Xunit;

public class RunnerTests : SceneTest
{
	[Fact]
	public void ARunScoresFiveEachTickAndTenWithThe2xPower ()
	{
		scene.Play ();
		Assert.Equal ("0", runner.ScoreCounterText.text);
		scene.Run (0.4f);
		// The first tick comes within 0.4 seconds and adds 5; the last test shows ticks arrive
		// about 0.18 seconds apart, five in 0.9 seconds.
		Assert.Equal ("5", runner.ScoreCounterText.text);
		scene.Run (0.18f);
		Assert.Equal ("10", runner.ScoreCounterText.text);
		scene.Powers.setOff2xMultiplierPower ();
		scene.Run (0.18f);
		// With the 2x power, each tick adds 10, taking the score from 10 to 20.
		Assert.Equal ("20", runner.ScoreCounterText.text);
	}

	[Fact]
	public void ATickScoresNothingWhileTheRunnerStands ()
	{
		scene.Play ();
		PlayerMove_V_2.speed = 0;
		scene.Run (1);
		Assert.Equal (0, PlayerMove_V_2.scoreOfRun);
	}

	[Fact]
	public void DragsChangeLaneButNotPastTheEdgeLanes ()
	{
		scene.Play ();
		scene.Swipe ("left");
		scene.Run (0.4f);
		Assert.Equal (0.89f, player.position.x);
		scene.Swipe ("left");
		scene.Run (0.4f);
		// The runner moves from the middle lane at 0.06 to the left lane at 0.89, and a further
		// left swipe is ignored.
		Assert.Equal (0.89f, player.position.x);
		foreach (string swipe in new[] { "right", "right", "right" }) {
			scene.Swipe (swipe);
			scene.Run (0.4f);
		}
		// Three right swipes go to 0.06, then to -0.835, and the third is ignored at the edge.
		Assert.Equal (-0.835f, player.position.x);
	}

	[Fact]
	public void AnUpwardDragJumpsAndADownwardDragSweeps ()
	{
		CharacterController controller = scene.Player.GetComponent<CharacterController> ();
		scene.Play ();
		scene.Swipe ("up");
		scene.Run (0.3f);
		Assert.True (player.position.y > 0.3f);
		scene.Run (0.6f);
		Assert.Equal (0, player.position.y);
		Assert.Equal (1, PlayerMove_V_2.jump_MiddleLane_Counter);

		scene.Swipe ("down");
		scene.Run (0.12f);
		Assert.Equal (1, PlayerMove_V_2.sweep_MiddleLane_Counter);
		// A sweep sets the controller height to 0; about 0.67 seconds later the height is back at
		// 0.45 with center y 0.2.
		Assert.Equal (0, controller.height);
		scene.Run (0.55f);
		Assert.Equal (0.45f, controller.height);
		Assert.Equal (0.2f, controller.center.y);
	}

	[Fact]
	public void ADownwardDragInTheAirDropsFast ()
	{
		scene.Play ();
		scene.Swipe ("up");
		scene.Run (0.2f);
		scene.Swipe ("down");
		scene.Run (0.1f);
		Assert.Equal (50f, PlayerMove_V_2.gravity);
		// A downward swipe in the air raises gravity to 50 instead of counting a sweep.
		Assert.Equal (0, PlayerMove_V_2.sweep_MiddleLane_Counter);
		// Landed 0.5 s after the jump, where gravity 17 alone keeps it in the air until 0.59 s.
		scene.Run (0.25f);
		Assert.Equal (0, player.position.y);
		// Gravity returns to 17 once the runner lands.
		Assert.Equal (17f, PlayerMove_V_2.gravity);
	}

	[Fact]
	public void AStallAfterTheFirstTwoSecondsEndsTheRunOnce ()
	{
		scene.Play ();
		scene.Run (7.6f);
		// The coin bag power is fired before the stall; the extra 100 in TotalCoins follows from
		// that call.
		scene.Powers.CoinBagPoweCounter ();
		Stall ();
		int score = PlayerMove_V_2.scoreOfRun;
		Assert.True (PlayerMove_V_2.isDead);
		Assert.False (runner.PauseButton.activeSelf);
		Assert.True (AdvertisementHandler.BannerHidden);
		Assert.NotEqual (1.5f, runner.cam.transform.position.y);
		scene.Run (1.5f);
		Assert.Equal (1.5f, runner.cam.transform.position.y);

		Assert.Equal (5, CoinBehaviour_FakeCollider.coinCounter);
		Assert.Equal (5 + 100, Saved ("TotalCoins"));
		// TotalRun and the high score add twice the 5 coins to the run score, giving score + 10,
		// while the meters record keeps the bare score.
		Assert.Equal (score + 5 * 2, Saved ("TotalRun"));
		Assert.Equal (score + 5 * 2, Saved ("Run_highScore"));
		Assert.Equal (5, Saved ("Coin_highScore"));
		Assert.Equal (score, Saved ("MeterRun_highScore"));
		Assert.Equal (5, Social.ReportedScores["YOUR_LEADERBOARD_MAXCOINS_ID"]);
		Assert.Equal (score + 10, Social.ReportedScores["YOUR_LEADERBOARD_HIGHESTSCORE_ID"]);
		Assert.Equal (score, Social.ReportedScores["YOUR_LEADERBOARD_MAXIMUMMETERS_ID"]);
		Assert.True (runner.highScoreScene.activeSelf);
		Assert.Equal ("" + (score + 10), runner.HighScoreTextAtHiScoreScreen.text);
		Assert.Equal ("X 1", runner.BegScoreText.text);
		Assert.Equal (7, PauseTime_GUI.CurrentScreenNumber);
		scene.Run (3);
		// Three seconds later TotalCoins is still 105, so the run's coins are added only once.
		Assert.Equal (105, Saved ("TotalCoins"));
	}

	[Fact]
	public void NoStallEndsTheRunInItsFirstTwoSeconds ()
	{
		scene.Play ();
		PlayerMove_V_2.speed = 0;
		scene.Run (1.9f);
		Assert.False (PlayerMove_V_2.isDead);
		scene.Run (0.2f);
		// With speed at zero the run survives 1.9 seconds and ends by 2.1.
		Assert.True (PlayerMove_V_2.isDead);
	}

	[Fact]
	public void ARunBelowTheRecordTalliesItsCoins ()
	{
		Prefs.SetInt ("Run_highScore", 100000);
		Prefs.SetInt ("TotalCoins", 40);
		scene.Play ();
		scene.Run (7.6f);
		Stall ();
		int score = PlayerMove_V_2.scoreOfRun;
		scene.Run (3);
		Assert.False (runner.highScoreScene.activeSelf);
		Assert.True (runner.PlayerAniMationScript.enabled);
		Assert.Equal ("5", runner.CoinScoreText.text);
		// The run's 5 coins are added to the 40 already saved, giving 45.
		Assert.Equal ("45", runner.TotalCoinText.text);
		Assert.Equal ("" + (score + 5 * 2), runner.RunScoreText.text);
		// With a record of 100000 still unbeaten, the high-score screen stays hidden and the
		// record is kept.
		Assert.Equal (100000, Saved ("Run_highScore"));
	}

	/// <summary>
	/// Moves to the right lane, jumps three times there and sets the score to 500 before the stall,
	/// so only the magnet choice varies between callers.
	/// </summary>
	void MeetLevelOneMissions (bool withMagnet)
	{
		scene.Play ();
		if (withMagnet)
			scene.Powers.setOffMegnetPower ();
		scene.Swipe ("right");
		scene.Run (0.4f);
		for (int i = 0; i < 3; i++) {
			scene.Swipe ("up");
			scene.Run (0.8f);
		}
		PlayerMove_V_2.scoreOfRun = 500;
		Stall ();
		scene.Run (2);
	}

	[Fact]
	public void MeetingTheThreeMissionsRaisesTheLevel ()
	{
		MeetLevelOneMissions (true);
		Assert.Equal (3, PlayerMove_V_2.jump_RightLane_Counter);
		Assert.Equal (2, Saved ("CurrentScoreMultiplier"));
		// When every mission is met, the multiplier rises from 1 to 2 and all three completion
		// flags are cleared.
		Assert.Equal (0, Saved ("Mission_1_Completion") + Saved ("Mission_2_Completion") + Saved ("Mission_3_Completion"));
	}

	[Fact]
	public void MissingAMissionKeepsTheLevelAndTheOthersFlags ()
	{
		MeetLevelOneMissions (false);
		Assert.Equal (1, Saved ("CurrentScoreMultiplier"));
		Assert.Equal (0, Saved ("Mission_1_Completion"));
		// Without the magnet, Mission_1 stays unmet, the other two stay flagged, and the
		// multiplier stays at 1.
		Assert.Equal (1, Saved ("Mission_2_Completion"));
		Assert.Equal (1, Saved ("Mission_3_Completion"));
	}

	[Fact]
	public void PowerUpsOnTheTrackAreTakenAndRunForTheirTime ()
	{
		scene.Play ();
		// By 10.5 seconds the runner has taken the magnet, the 2x power and the coin bag placed on
		// the track, and their objects have been hidden.
		scene.Run (10.5f);
		Assert.False (scene.Powers.megnetPowerObj.activeSelf);
		Assert.True (PlayerMove_V_2.isMegnetPowerOn);
		Assert.True (PlayerMove_V_2.is2xMultiplierOn);
		Assert.Equal (2, PlayerMove_V_2.ScoreMultiplierVariable2x);
		Assert.Equal (1, PlayerMove_V_2.CoinBag_Collected_Counter);
		Assert.False (scene.Powers.coinBagPowerObj.activeSelf);
		scene.Run (6);
		Assert.Equal (2, PlayerMove_V_2.Megnet_Collected_Counter);
		Assert.Equal (2, PlayerMove_V_2.ScoreMultiplier_Collected_Counter);
		Assert.Equal (1, PlayerMove_V_2.CapCopter_Collected_Counter);
		Assert.True (PlayerMove_V_2.isFlyPowerOn);
		Assert.Equal (1.5f, player.position.y, 3);
		scene.Swipe ("up");
		scene.Run (0.2f);
		Assert.Equal (0, PlayerMove_V_2.jump_MiddleLane_Counter);
		// While the copter flies, the runner holds y 1.5 and an upward swipe does not count as a
		// jump.
		Assert.Equal (1.5f, player.position.y, 3);
		scene.Run (5);
		Assert.False (PlayerMove_V_2.isFlyPowerOn);
		Assert.Equal (0, player.position.y);
		scene.Run (3);
		Assert.False (PlayerMove_V_2.isMegnetPowerOn);
		// The copter has ended five seconds later, and the magnet and 2x power have run out three
		// seconds after that.
		Assert.Equal (1, PlayerMove_V_2.ScoreMultiplierVariable2x);
	}

	[Fact]
	public void TheBullRunsForFiveSecondsAndDropsBehind ()
	{
		Transform bull = runner.bullObj;
		scene.Play ();
		scene.Run (3.9f);
		// For its first 3.9 seconds the bull stays exactly one unit behind the runner in z.
		Assert.Equal (1f, bull.position.z - player.position.z, 3);
		scene.Run (1);
		Assert.True (runner.BBScript.enabled);
		Assert.Equal ("bullRun", runner.bull.Playing);
		Assert.True (bull.position.z - player.position.z > 1.1f);
		scene.Run (0.2f);
		Assert.False (runner.BBScript.enabled);
		scene.Run (15);
		// After its five-second run the bull script is off, and the bull settles between 4 and 4.1
		// units behind.
		Assert.InRange (bull.position.z - player.position.z, 4f, 4.1f);
	}

	[Fact]
	public void ALaterRunStartsOnTheStartSpotAndScoresAtTheSameRate ()
	{
		scene.Play ();
		scene.Run (3);
		Stall ();
		scene.Run (2);
		scene.Player.SendMessage ("StartGame");
		// StartGame puts the runner back on its start spot at x 0.06 and resets the score, though
		// the earlier run ended with a stall.
		Assert.Equal (new Vector3 (0.06f, 0, 0), player.position);
		Assert.Equal (0, PlayerMove_V_2.scoreOfRun);
		scene.Run (0.5f);
		int score = PlayerMove_V_2.scoreOfRun;
		scene.Run (0.9f);
		// After half a second, another 0.9 seconds adds five ticks of 5, the same rate as a first
		// run.
		Assert.Equal (score + 5 * 5, PlayerMove_V_2.scoreOfRun);
	}
}
