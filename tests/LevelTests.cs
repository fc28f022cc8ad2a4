/*
 * Drives a scene through Play and timed Run calls, then checks the level pieces around the runner:
 * coins and their effects, map and train recycling, cars, crane hooks, the camera, score sharing
 * through FB, and two gizmo-driven tools that edit the scene. Most tests inject triggers and
 * collisions with SendMessage rather than waiting for physics. The collider on the player's first
 * child, MymanCube, is what trigger scripts react to. The player's second child is used to show
 * which colliders are ignored, or which ones the car reacts to.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	/// <summary>
	/// The box collider on the player's first child is the one map and train triggers accept; the
	/// second child's collider is rejected by the map trigger.
	/// </summary>
	BoxCollider MymanCube { get { return player.GetChild (0).GetComponent<BoxCollider> (); } }

	/// <summary>
	/// Builds a coin through GameScene.Coin, then moves it to the exact point given, so each test
	/// controls its offset from the runner's lane.
	/// </summary>
	GameObject CoinAt (float x, float y, float z)
	{
		GameObject coin = GameScene.Coin (z);
		coin.transform.position = new Vector3 (x, y, z);
		return coin;
	}

	[Fact]
	public void ACoinCountsOnceWhenTheRunnerPassesWithinHalfAUnit ()
	{
		scene.Play ();
		// The runner starts at x 0.06, so this coin sits on its lane, 0.3 above its feet and
		// twenty units down the track.
		GameObject coin = CoinAt (0.06f, 0.3f, -20);
		scene.Run (5);
		Assert.Equal (1, CoinBehaviour_FakeCollider.coinCounter);
		Assert.Equal ("1", GameObject.Find ("CoinTextText").GetComponent<TextMesh> ().text);
		Assert.False (coin.activeSelf);
		Transform star = GameObject.Find ("EffectPool").transform.GetChild (0);
		Assert.True (star.gameObject.activeSelf);
		// The first pooled star effect appears where the coin was taken, within half a unit of its
		// z of -20.
		Assert.InRange (star.position.z, -20.5f, -19.5f);
		scene.Run (2);
		// Two seconds later the pool's second effect is active as well.
		Assert.True (star.parent.GetChild (1).gameObject.activeSelf);
	}

	[Fact]
	public void ACoinCountsOnlyWithinHalfAUnitOnEveryAxisAndAfterThreeSeconds ()
	{
		scene.Play ();
		// This coin is 0.6 off the runner in x.
		CoinAt (0.66f, 0.3f, -20);
		// This coin is 0.6 above the runner's y of 0, so it misses on the vertical axis.
		CoinAt (0.06f, 0.6f, -21);
		// This coin at z -10 is reached before the three-second mark, so it is passed without
		// counting.
		CoinAt (0.06f, 0.3f, -10);
		scene.Run (5);
		Assert.Equal (0, CoinBehaviour_FakeCollider.coinCounter);
	}

	[Fact]
	public void TheMagnetPullsCoinsWithinTwoAndAHalfToTheRunner ()
	{
		scene.Play ();
		scene.Powers.setOffMegnetPower ();
		// The coin is 2.0 off the runner's x of 0.06, outside half a unit but inside the magnet's
		// 2.5, so it is only counted because the magnet pulls it in.
		CoinAt (2.06f, 0.3f, -20);
		scene.Run (5);
		Assert.Equal (1, CoinBehaviour_FakeCollider.coinCounter);
	}

	[Fact]
	public void ACoinTriggerCountsCoinsOnly ()
	{
		scene.Play ();
		GameObject catcher = GameScene.Make ("CoinCatcher", Vector3.zero);
		CoinTriggerDetectionWithPlayer detector = catcher.AddComponent<CoinTriggerDetectionWithPlayer> ();
		detector.CoinCounterText = GameScene.Make ("CaughtText", Vector3.zero).AddComponent<TextMesh> ();
		// One short step lets the new component start before triggers are sent to it.
		scene.Run (0.02f);
		BoxCollider coin = GameScene.Make ("Coin_Cube12", Vector3.zero).AddComponent<BoxCollider> ();
		BoxCollider rock = GameScene.Make ("Rock", Vector3.zero).AddComponent<BoxCollider> ();
		// Only the collider named like a coin raises the static counter, updates the text and
		// deactivates the object; the rock stays active.
		catcher.SendMessage ("OnTriggerEnter", coin);
		catcher.SendMessage ("OnTriggerEnter", rock);
		Assert.Equal (1, CoinTriggerDetectionWithPlayer.CoinCollectedCounter);
		Assert.Equal ("1", detector.CoinCounterText.text);
		Assert.False (coin.gameObject.activeSelf);
		Assert.True (rock.gameObject.activeSelf);
	}

	[Fact]
	public void AMapTriggerMovesTheLeftPieceToTheEndAndSpeedsTheRunnerUp ()
	{
		scene.Play ();
		scene.Run (11.2f);
		// After 11.2 seconds the trigger has fired once: Map0 has jumped from 0 to -150, past Map1
		// at -50, and speed has risen by 0.3, from 5 to 5.3.
		Assert.Equal (-150f, GameObject.Find ("Map0").transform.position.z);
		Assert.Equal (-50f, GameObject.Find ("Map1").transform.position.z);
		Assert.Equal (5.3f, PlayerMove_V_2.speed, 3);
	}

	[Fact]
	public void TheSpeedStopsRisingPastTenAndOnlyTheRunnerTriggers ()
	{
		scene.Play ();
		GameObject trigger = GameObject.Find ("Map1").transform.GetChild (0).gameObject;
		scene.Run (0.02f);
		// A collider on the player's second child is ignored, so Map0 stays at 0.
		trigger.SendMessage ("OnTriggerEnter", player.GetChild (1).GetComponent<BoxCollider> ());
		Assert.Equal (0f, GameObject.Find ("Map0").transform.position.z);
		PlayerMove_V_2.speed = 9.9f;
		trigger.SendMessage ("OnTriggerEnter", MymanCube);
		trigger.SendMessage ("OnTriggerEnter", MymanCube);
		// From 9.9, the first trigger adds 0.3 to reach 10.2. The second trigger adds nothing once
		// speed is past ten, but it still moves a map piece.
		Assert.Equal (10.2f, PlayerMove_V_2.speed, 3);
		Assert.Equal (-150f, GameObject.Find ("Map0").transform.position.z);
		// Each accepted trigger moves the rearmost piece 150 further along -z: Map0 goes from 0 to
		// -150, and Map1 from -50 to -200.
		Assert.Equal (-200f, GameObject.Find ("Map1").transform.position.z);
	}

	[Fact]
	public void TheTrainEndMovesEachTrainOnHalfASecondApart ()
	{
		scene.Play ();
		GameObject end = GameScene.Make ("Cube_TrainEnd", new Vector3 (0, 0, -500));
		CallingMapMathodAtTriggerenter trains = end.AddComponent<CallingMapMathodAtTriggerenter> ();
		for (int i = 0; i < 2; i++) {
			// The trains start 10 apart, at z -600 and -610, and each has a start position of zero
			// in the parallel list.
			trains.myListOfTrains.Add (GameScene.Make ("Train", new Vector3 (0, 0, -600 - i * 10)).transform);
			trains.StartPositionOfTrains.Add (Vector3.zero);
		}
		scene.Run (0.02f);
		end.SendMessage ("OnTriggerEnter", MymanCube);
		scene.Run (0.5f);
		// After half a second only the first train has moved, from -600 to -2000; the second
		// train's move of the same 1400 follows half a second later.
		Assert.Equal (-2000f, trains.myListOfTrains[0].position.z);
		Assert.Equal (-610f, trains.myListOfTrains[1].position.z);
		scene.Run (0.5f);
		Assert.Equal (-2010f, trains.myListOfTrains[1].position.z);
	}

	[Fact]
	public void ACarDrivesWhileSeenStopsTheRunnerAndParksAgainLater ()
	{
		scene.Play ();
		GameObject car = ((CarBehaviour)Object.FindObjectsOfType (typeof (CarBehaviour))[0]).gameObject;
		scene.Run (1);
		// Before the car is seen it stays parked at -170 with a kinematic body.
		Assert.Equal (-170f, car.transform.position.z);
		Assert.True (car.rigidbody.isKinematic);
		car.SendMessage ("OnBecameVisible");
		scene.Run (1);
		// While visible, the car has advanced three units in one second and its body is no longer
		// kinematic.
		Assert.Equal (-167f, car.transform.position.z, 3);
		Assert.False (car.rigidbody.isKinematic);
		car.SendMessage ("OnCollisionEnter", new Collision (GameScene.Make ("Rock", Vector3.zero)));
		Assert.Equal (5f, PlayerMove_V_2.speed);
		// A rock hitting the car leaves the runner's speed at 5, while a hit from the player's
		// second child stops the runner.
		car.SendMessage ("OnCollisionEnter", new Collision (player.GetChild (1).gameObject));
		Assert.Equal (0f, PlayerMove_V_2.speed);
		car.SendMessage ("OnBecameInvisible");
		scene.Run (5.9f);
		Assert.True (car.transform.position.z > -167f);
		scene.Run (0.2f);
		// Once the car is invisible it keeps moving for about six seconds; by 6.1 seconds it is
		// back at -170, kinematic and disabled.
		Assert.Equal (-170f, car.transform.position.z);
		Assert.True (car.rigidbody.isKinematic);
		Assert.False (car.GetComponent<CarBehaviour> ().enabled);
	}

	[Fact]
	public void CraneHooksSwingByTheirCurveWhileSeenAndReversedOnesRunTwoSecondsAhead ()
	{
		scene.Play ();
		// The curve rises 40 degrees over 4 seconds, 10 per second on average, so the reversed
		// hook's 20-degree lead equals two seconds along it.
		AnimationCurve curve = new AnimationCurve (new Keyframe (0, 0), new Keyframe (4, 40));
		CraneHookMovements hook = GameScene.Make ("Hook", Vector3.zero).AddComponent<CraneHookMovements> ();
		CraneHookMovements reversed = GameScene.Make ("Hook", Vector3.zero).AddComponent<CraneHookMovements> ();
		hook.HangingCurve = reversed.HangingCurve = curve;
		reversed.isReverce = true;
		scene.Run (1);
		// A hook that has not been seen does not swing, even after a second.
		Assert.Equal (0f, hook.transform.eulerAngles.z);
		hook.gameObject.SendMessage ("OnBecameVisible");
		reversed.gameObject.SendMessage ("OnBecameVisible");
		scene.Run (0.5f);
		Assert.Equal (15f, hook.transform.eulerAngles.z, 3);
		Assert.Equal (35f, reversed.transform.eulerAngles.z, 3);
		hook.gameObject.SendMessage ("OnBecameInvisible");
		scene.Run (3);
		// After the hook goes invisible its angle stays at 15 for the next three seconds.
		Assert.Equal (15f, hook.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void TheCameraKeepsBehindTheRunnerAndFacesIt ()
	{
		Transform cam = runner.cam.transform;
		scene.Play ();
		// With speed at zero, only the lane change moves the runner, so the camera's offset can be
		// checked against a fixed spot.
		PlayerMove_V_2.speed = 0;
		scene.Swipe ("left");
		scene.Run (0.5f);
		// The camera stays 1.4 units on the +z side of the runner, which is behind it because the
		// runner travels toward -z.
		Assert.Equal (player.position.z + 1.4f, cam.position.z, 3);
		Vector3 toRunner = player.position - cam.position, facing = cam.TransformDirection (new Vector3 (0, 0, 1));
		Assert.Equal (0.89f, player.position.x);
		// The camera's forward axis equals the unit vector toward the runner on each axis, so it
		// looks straight at it.
		Assert.Equal (toRunner.x / toRunner.magnitude, facing.x, 3);
		Assert.Equal (toRunner.y / toRunner.magnitude, facing.y, 3);
		Assert.Equal (toRunner.z / toRunner.magnitude, facing.z, 3);
	}

	[Fact]
	public void ShareLogsInWhenNeededAndPostsTheHighScore ()
	{
		scene.Play ();
		FBShare share = (FBShare)Object.FindObjectsOfType (typeof (FBShare))[0];
		scene.Run (0.02f);
		// The high score is set after the first step, and the message posted later must contain
		// it.
		PlayerPrefs.SetInt ("Run_highScore", 1234);
		share.ShareScreenShot ();
		Assert.True (FB.IsLoggedIn);
		Assert.True (runner.faceBookLogOutButton.activeSelf);
		Assert.StartsWith ("Beat my High Score : 1234 ", Assert.Single (FB.Posted));
		// A second share posts again while already logged in, giving two posts.
		share.ShareScreenShot ();
		Assert.Equal (2, FB.Posted.Count);
		share.CallFBLogOut ();
		Assert.False (FB.IsLoggedIn);
	}

	[Fact]
	public void WithNoNetworkTheLoginResultIsIgnored ()
	{
		FBShare share = (FBShare)Object.FindObjectsOfType (typeof (FBShare))[0];
		// With no network, the share posts nothing, the logout button stays hidden, and the logout
		// call leaves FB logged in.
		Application.internetReachability = NetworkReachability.NotReachable;
		share.ShareScreenShot ();
		Assert.Empty (FB.Posted);
		Assert.False (runner.faceBookLogOutButton.activeSelf);
		share.CallFBLogOut ();
		Assert.True (FB.IsLoggedIn);
	}

	[Fact]
	public void TheGameCenterLoginPostsNothing ()
	{
		FBShare share = (FBShare)Object.FindObjectsOfType (typeof (FBShare))[0];
		// This login path logs in without posting and without showing the logout button.
		share.testForFbLoginAtOnceWithGameCenter ();
		Assert.True (FB.IsLoggedIn);
		Assert.Empty (FB.Posted);
		Assert.False (runner.faceBookLogOutButton.activeSelf);
	}

	[Fact]
	public void GetAllCoinsTransformCollectsCoinsAndGivesEachANewCoin ()
	{
		Engine.Reset ();
		GetAllCoinsTransform tool = new GameObject ("Tools").AddComponent<GetAllCoinsTransform> ();
		tool.newCoin = new GameObject ("NewCoin");
		for (int i = 0; i < 2; i++) {
			GameObject coin = new GameObject ("Coin_Cube" + i);
			coin.AddComponent<Renderer> ();
			coin.AddComponent<MeshFilter> ();
		}
		new GameObject ("Rock");
		tool.Execute = true;
		// The tool works only when OnDrawGizmos is sent and a flag is set: Execute gathers every
		// Coin_Cube object, skips Rock, then clears itself.
		tool.gameObject.SendMessage ("OnDrawGizmos");
		Assert.Equal (new[] { "Coin_Cube0", "Coin_Cube1" }, tool.listOfCoins.ConvertAll (coin => coin.gameObject.name));
		Assert.False (tool.Execute);
		tool.AllocateNewCoins = true;
		// AllocateNewCoins gives each gathered coin a NewCoin child at its own position and
		// removes the coin's Renderer and MeshFilter.
		tool.gameObject.SendMessage ("OnDrawGizmos");
		foreach (Transform coin in tool.listOfCoins) {
			Assert.Equal ("NewCoin", coin.GetChild (0).gameObject.name);
			Assert.Equal (coin.position, coin.GetChild (0).position);
			Assert.Null (coin.GetComponent<Renderer> ());
			Assert.Null (coin.GetComponent<MeshFilter> ());
		}
	}

	[Fact]
	public void ObjectReplacerPutsACopyOfThePrefabInEachFoundObjectsPlace ()
	{
		Engine.Reset ();
		GameObject street = new GameObject ("Street");
		GameObject fence = GameScene.Make ("Fence1", new Vector3 (1, 0, -5), street.transform);
		fence.transform.eulerAngles = new Vector3 (0, 90, 0);
		Rigidbody body = fence.AddComponent<Rigidbody> ();
		body.isKinematic = true;
		body.useGravity = false;
		BoxCollider box = fence.AddComponent<BoxCollider> ();
		box.size = new Vector3 (2, 2, 2);
		box.center = new Vector3 (0, 1, 0);
		// The fence's rotation, body flags and collider settings must all reappear on its copy.
		box.isTrigger = true;
		// One with no parent: its copy stands in its place, not inside it.
		GameObject lone = GameScene.Make ("Fence2", new Vector3 (3, 0, -5));
		lone.AddComponent<Rigidbody> ();
		lone.AddComponent<BoxCollider> ();
		ObjectReplacer tool = new GameObject ("Tools").AddComponent<ObjectReplacer> ();
		tool.NameContains = "Fence";
		tool.Prefab = new GameObject ("Barrier");
		tool.Execute = true;
		tool.gameObject.SendMessage ("OnDrawGizmos");
		// Both objects whose names contain Fence are found, whether or not they have a parent.
		Assert.Equal (2, tool.NumberOfObjects);
		tool.Replace = true;
		tool.gameObject.SendMessage ("OnDrawGizmos");
		// The copy is placed under the same parent as the fence, right after it.
		GameObject copy = street.transform.GetChild (1).gameObject;
		Assert.Equal ("Barrier", copy.name);
		Assert.Equal (new Vector3 (1, 0, -5), copy.transform.position);
		Assert.Equal (90f, copy.transform.eulerAngles.y, 3);
		Assert.NotNull (copy.GetComponent<ColliderManager> ());
		Assert.True (copy.rigidbody.isKinematic);
		Assert.False (copy.rigidbody.useGravity);
		BoxCollider copied = copy.GetComponent<BoxCollider> ();
		Assert.Equal (box.size, copied.size);
		Assert.Equal (box.center, copied.center);
		Assert.True (copied.isTrigger);
		Assert.Equal ("EditorOnly", fence.tag);
		// The replaced original stays in the scene, tagged EditorOnly and lifted to y 10000 rather
		// than destroyed.
		Assert.Equal (10000f, fence.transform.position.y);
		Assert.Equal (0, lone.transform.childCount);
		Assert.Contains ((GameObject[])Object.FindObjectsOfType (typeof (GameObject)), go => go.name == "Barrier" && go.transform.parent == null && go.transform.position.Equals (new Vector3 (3, 0, -5)));
	}
}
