// The scene as Unity's scene file would load it: the game's objects, named as its scripts look
// them up, with their inspector fields wired. Frame() runs one frame and then sends the messages
// that Unity's renderer and physics would send, by position.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class GameScene
{
	// x of the lanes -1, 0 and 1
	public static readonly float[] Lanes = { 0.89f, 0.06f, -0.835f };
	public const float ViewDistance = 40f;
	static readonly Dictionary<string, Vector3> Directions = new Dictionary<string, Vector3> {
		{ "left", new Vector3 (-1, 0, 0) }, { "right", new Vector3 (1, 0, 0) }, { "up", new Vector3 (0, 1, 0) }, { "down", new Vector3 (0, -1, 0) }
	};

	public readonly GameObject Player;
	public readonly PlayerMove_V_2 Runner;
	public readonly PowerManagerScript Powers;
	readonly BoxCollider mymanCube, playerBody;
	readonly HashSet<GameObject> visible = new HashSet<GameObject> ();
	readonly HashSet<BoxCollider> touching = new HashSet<BoxCollider> ();

	public GameScene ()
	{
		Engine.Reset ();
		// The player is wired while inactive, then activated, as a scene load does.
		Player = Make ("PCartoon-Santa", new Vector3 (Lanes[1], 0, 0));
		Player.SetActive (false);
		Player.transform.eulerAngles = new Vector3 (0, 180, 0);
		CharacterController controller = Player.AddComponent<CharacterController> ();
		controller.center = new Vector3 (0, 0.2f, 0);
		controller.height = 0.45f;
		Player.AddComponent<Animation> ();
		mymanCube = Box (Make ("MymanCube", Player.transform.position, Player.transform), new Vector3 (0.5f, 1, 0.5f), true);
		playerBody = Box (Make ("playerPosition", Player.transform.position, Player.transform), new Vector3 (0.5f, 1, 0.5f), false);
		Runner = Player.AddComponent<PlayerMove_V_2> ();
		Runner.PlayeFootAudioSource = Player.AddComponent<AudioSource> ();

		GameObject bull = Make ("Bull", new Vector3 (Lanes[1], 0, 1), Player.transform);
		Runner.bull = bull.AddComponent<Animation> ();
		Runner.bullObj = bull.transform;
		Runner.BBScript = Runner.BullRunningAnimationScript = bull.AddComponent<BullBehaviours> ();
		Runner.BBScript.runAnimation = new AnimationClip { name = "bullRun" };

		GameObject gameOverPlayer = Make ("GameOverPlayer", new Vector3 (100, 0, 30));
		gameOverPlayer.AddComponent<Animation> ();
		Runner.GameOverPlayerPosition = gameOverPlayer.transform;
		Runner.PlayerAniMationScript = gameOverPlayer.AddComponent<GameOverPlayerAnimation> ();
		Runner.PlayerAniMationScript.enabled = false;
		Runner.highScoreScene = Make ("HighScoreScene", new Vector3 (100, 0, 35));
		Runner.highScoreSceneScript = Runner.highScoreScene.AddComponent<AfterHighScoreScript> ();
		Runner.PauseButton = Make ("PauseButton", Vector3.zero);
		Runner.pauseObj = Runner.PauseButton.AddComponent<PauseTime_GUI> ();
		Runner.faceBookLogOutButton = Make ("FBLogOutButton", Vector3.zero);
		Runner.faceBookLogOutButton.SetActive (false);
		Make ("FBShare", Vector3.zero).AddComponent<FBShare> ().FBlogOutButton = Runner.faceBookLogOutButton;
		Runner.cam = Make ("Main Camera", new Vector3 (Lanes[1], 1.5f, 1.4f));
		Runner.cam.AddComponent<CameraSystem> ().myPlayer = Player.transform;
		Runner.cam.AddComponent<CameraLookAtPlayer> ().playerPosition = Player.transform;
		Runner.SecondaryCam = Make ("SecondaryCamera", new Vector3 (95, 2, 25));
		Runner.SecCameraAtGameOverScreenPosition = Make ("GameOverCameraSpot", new Vector3 (98, 3, 28)).transform;
		Placeholders (Runner);

		Make ("CoinTextText", Vector3.zero).AddComponent<TextMesh> ();
		GameObject pool = Make ("EffectPool", Vector3.zero);
		pool.AddComponent<StarEffectPool> ();
		for (int i = 0; i < 3; i++)
			Make ("Star", Vector3.zero, pool.transform).SetActive (false);

		// Three map pieces along -z, each with a trigger 5 into the next piece.
		MapGenerator map = Make ("MapGenerator", Vector3.zero).AddComponent<MapGenerator> ();
		for (int i = 0; i < 3; i++) {
			GameObject piece = Make ("Map" + i, new Vector3 (0, 0, -i * map.MapLength));
			map.Maps.Add (piece.transform);
			GameObject trigger = Make ("MapTrigger", new Vector3 (0, 0, -(i + 1) * map.MapLength - 5), piece.transform);
			Box (trigger, new Vector3 (4, 4, 0.5f), true).gameObject.AddComponent<CallingMapMathodAtTriggerenter> ();
		}

		// Pickups in the middle lane: coins, then each power-up, more coins for the magnet, the copter.
		for (int i = 0; i < 5; i++)
			Coin (-30 - 1.5f * i);
		Powers = Make ("PowerManager", Vector3.zero).AddComponent<PowerManagerScript> ();
		Powers.megnetPowerObj = PowerUp<FakeColliderMegnetPower> (-40).gameObject;
		Powers.multiplier2xPowerObj = PowerUp<FakeCollider2xMultiplierPower> (-45).gameObject;
		Powers.coinBagPowerObj = PowerUp<FakeColliderCoinBagPower> (-50).gameObject;
		for (int i = 0; i < 5; i++)
			Coin (-55 - 1.5f * i);
		Powers.multiplier2xPowerObjCopy = PowerUp<FakeCollider2xMultiplierPowerCopy> (-65).gameObject;
		Powers.megnetPowerObjCopy = PowerUp<FakeColliderMegnetPowerCopy> (-70).gameObject;
		Powers.capCopterPowerObj = PowerUp<FakeColliderCapCopterPower> (-80).gameObject;

		GameObject hook = Make ("CraneHook", new Vector3 (2, 4, -90));
		hook.AddComponent<Renderer> ();
		hook.AddComponent<CraneHookMovements> ().HangingCurve = new AnimationCurve (new Keyframe (0, -20), new Keyframe (1, 20), new Keyframe (2, -20));

		// A car in each lane, so the run ends whichever lane the runner is in.
		for (int lane = 0; lane < 3; lane++) {
			GameObject car = Make ("Car", new Vector3 (Lanes[lane], 0, -170));
			Box (car, new Vector3 (1, 1, 2), false);
			car.AddComponent<Rigidbody> ();
			car.AddComponent<Renderer> ();
			car.AddComponent<CarBehaviour> ();
		}
	}

	// Activates the player and presses the play button.
	public void Play ()
	{
		Player.SetActive (true);
		Player.SendMessage ("StartGame");
	}

	public void Frame ()
	{
		Engine.Frame ();
		float cameraZ = Runner.cam.transform.position.z;
		foreach (Renderer renderer in Object.FindObjectsOfType (typeof (Renderer))) {
			float z = renderer.transform.position.z;
			bool inView = z <= cameraZ && z >= cameraZ - ViewDistance;
			if (inView ? visible.Add (renderer.gameObject) : visible.Remove (renderer.gameObject))
				renderer.gameObject.SendMessage (inView ? "OnBecameVisible" : "OnBecameInvisible");
		}
		// Triggers meet the runner's MymanCube; solid boxes, the cars, its playerPosition.
		foreach (BoxCollider box in Object.FindObjectsOfType (typeof (BoxCollider))) {
			if (box.transform.root == Player.transform)
				continue;
			BoxCollider body = box.isTrigger ? mymanCube : playerBody;
			Vector3 gap = box.transform.position - body.transform.position, reach = box.bounds.extents + body.bounds.extents;
			if (Mathf.Abs (gap.x) > reach.x || Mathf.Abs (gap.y) > reach.y || Mathf.Abs (gap.z) > reach.z)
				touching.Remove (box);
			else if (touching.Add (box))
				box.gameObject.SendMessage (box.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter", box.isTrigger ? mymanCube : new Collision (playerBody.gameObject));
		}
	}

	public void Run (float seconds)
	{
		for (float end = Time.time + seconds - 0.001f; Time.time < end;)
			Frame ();
	}

	// A swipe as a mouse drag: the button goes down at the centre of the screen, and 100 px on in
	// the swipe's direction is where the game reads the pointer 0.1 s later.
	public void Swipe (string direction)
	{
		Vector3 centre = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
		Input.mousePosition = centre;
		Input.Press ();
		Frame ();
		Input.mousePosition = centre + Directions[direction] * 100;
	}

	public static bool IsSwipe (string word) { return Directions.ContainsKey (word); }

	public static GameObject Make (string name, Vector3 position, Transform parent = null)
	{
		GameObject go = new GameObject (name);
		go.transform.position = position;
		go.transform.parent = parent;
		return go;
	}

	static BoxCollider Box (GameObject go, Vector3 size, bool isTrigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.size = size;
		box.isTrigger = isTrigger;
		return box;
	}

	// A coin and, as its first child, its renderer.
	public static GameObject Coin (float z)
	{
		GameObject coin = Make ("Coin_Cube", new Vector3 (Lanes[1], 0.3f, z));
		Make ("CoinMesh", coin.transform.position, coin.transform).AddComponent<Renderer> ();
		coin.AddComponent<CoinBehaviour_FakeCollider> ();
		return coin;
	}

	T PowerUp<T> (float z) where T : MonoBehaviour, new ()
	{
		GameObject power = Make (typeof (T).Name.Replace ("FakeCollider", ""), new Vector3 (Lanes[1], 0.3f, z));
		power.AddComponent<Renderer> ();
		T script = power.AddComponent<T> ();
		typeof (T).GetField ("playerPosition").SetValue (script, Player.transform);
		typeof (T).GetField ("powerManagerScriptAccessObject").SetValue (script, Powers);
		return script;
	}

	// What the inspector holds for its name or its text alone: clips, and text meshes named after their fields.
	static void Placeholders (Component script)
	{
		foreach (FieldInfo field in script.GetType ().GetFields ())
			if (!field.IsStatic && field.GetValue (script) == null) {
				if (field.FieldType == typeof (TextMesh))
					field.SetValue (script, Make (field.Name, Vector3.zero).AddComponent<TextMesh> ());
				else if (field.FieldType == typeof (AnimationClip) || field.FieldType == typeof (AudioClip)) {
					Object asset = (Object)Activator.CreateInstance (field.FieldType);
					asset.name = field.Name;
					field.SetValue (script, asset);
				}
			}
	}
}
