using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts as a first launch of the game: no saved values, the statics a new process has,
// and the scene loaded.
public abstract class SceneTest
{
	// The game's statics as a new process has them, read before any test ran the game.
	static readonly Dictionary<FieldInfo, object> declaredStatics = typeof (PlayerMove_V_2).Assembly.GetTypes ()
		.SelectMany (type => type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where (field => !field.IsLiteral && !field.IsInitOnly).ToDictionary (field => field, field => field.GetValue (null));

	protected GameScene scene;
	protected PlayerMove_V_2 runner { get { return scene.Runner; } }
	protected Transform player { get { return scene.Player.transform; } }

	protected SceneTest ()
	{
		PlayerPrefs.DeleteAll ();
		Social.ReportedScores.Clear ();
		FB.Logout ();
		FB.Posted.Clear ();
		AdvertisementHandler.BannerHidden = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Restart ();
	}

	// What a new start of the program has: the game's statics as declared, and the scene.
	protected void Restart ()
	{
		foreach (KeyValuePair<FieldInfo, object> field in declaredStatics)
			field.Key.SetValue (null, field.Value);
		scene = new GameScene ();
	}

	protected static int Saved (string key)
	{
		Prefs.GetInt (key, out int value);
		return value;
	}

	// A car hit: the speed drops to 0 and the runner stalls.
	protected void Stall ()
	{
		PlayerMove_V_2.speed = 0;
		scene.Run (0.1f);
	}
}
