using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's saved values, kept in PlayerPrefs under the same keys. A key the game reads before
/// it ever wrote it answers with its first-launch value.
/// </summary>
public static class Prefs {

	private static readonly Dictionary<string, int> firstLaunchValues = new Dictionary<string, int> {
		{ "TotalCoins", 0 }, { "TotalRun", 0 },
		{ "Coin_highScore", 0 }, { "Run_highScore", 0 }, { "MeterRun_highScore", 0 },
		{ "Mission_1_Completion", 0 }, { "Mission_2_Completion", 0 }, { "Mission_3_Completion", 0 },
		// CurrentScoreMultiplier is also the level, and the game starts on level 1.
		{ "CurrentScoreMultiplier", 1 },
		{ "SpecialPowerListNumber", 0 }, { "SpecialPowerObjCounter", 0 },
		// Mission targets
		{ "Collect_Megnet_Counter", 1 }, { "Collect_SurfBoard_Counter", 1 }, { "Collect_SuperShoes_Counter", 1 },
		{ "Collect_CapCopter_Counter", 1 }, { "Collect_ScoreMultiplier_Counter", 1 },
		{ "Jump_Left_Counter", 3 }, { "Jump_Middle_Counter", 3 }, { "Jump_Right_Counter", 3 },
		{ "Sweep_Left_Counter", 3 }, { "Sweep_Middle_Counter", 3 }, { "Sweep_Right_Counter", 3 },
		{ "Distance_OneRun_Counter", 500 }, { "CoinCollection_OneRun_Counter", 50 }
	};

	/// <summary>
	/// False only for a key that was never written and has no first-launch value.
	/// </summary>
	public static bool GetInt (string key, out int value)
	{
		if (PlayerPrefs.HasKey (key)) {
			value = PlayerPrefs.GetInt (key);
			return true;
		}
		return firstLaunchValues.TryGetValue (key, out value);
	}

	public static void SetInt (string key, int value)
	{
		PlayerPrefs.SetInt (key, value);
	}

	public static void Save ()
	{
		PlayerPrefs.Save ();
	}
}
