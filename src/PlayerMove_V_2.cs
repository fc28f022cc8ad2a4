/*
 * Drives the player of a three-lane runner: mouse swipes become lane slides, jumps and sweeps, a
 * CharacterController carries the player forward under gravity, and a private state enum picks the
 * animation clip each frame. StartGame must run first, since it fetches the controller, zeroes the
 * per-run statics and counters, and schedules the score tick and the two-second delay before death
 * can trigger. Update, FixedUpdate and LateUpdate all do nothing while Time.timeScale is not 1.
 * When forward progress stalls, a coroutine plays the bull kill and then writes records, coin
 * totals, mission flags and leaderboard scores through Prefs before setting up the result screen.
 */
using UnityEngine;
using System.Collections;
using Facebook;
using Facebook.MiniJSON;

public class PlayerMove_V_2 : MonoBehaviour
{
	public GameObject faceBookLogOutButton;
	public GameObject PauseButton;
	public Transform GameOverPlayerPosition;
	public GameOverPlayerAnimation PlayerAniMationScript;
	public TextMesh HighScoreTextAtHiScoreScreen;
	private bool isHighScoreCreated;
	public GameObject highScoreScene;
	public AfterHighScoreScript highScoreSceneScript;
	/// <summary>
	/// Coins tallied so far by the result-screen count-up in ScoreCountingWithCoin; StartGame
	/// zeroes it.
	/// </summary>
	int i_coin_Counter;
	/// <summary>
	/// Stored TotalCoins value from before this run's coins are added, so the count-up can show the
	/// old total plus each counted coin.
	/// </summary>
	private int lastTimeCoinCollection;
	// Pause obj
	public PauseTime_GUI pauseObj;
	// Audio Controls
	public AudioSource PlayeFootAudioSource;
	public AudioClip highScoreClip;
	public AudioClip Slid_Sweep;
	public AudioClip JumpClip;
	public AudioClip CoinAudio;
	// For Achievement Completion Calculations

	public static int jump_LeftLane_Counter;
	public static int jump_MiddleLane_Counter;
	public static int jump_RightLane_Counter;
	public static int sweep_LeftLane_Counter;
	public static int sweep_MiddleLane_Counter;
	public static int sweep_RightLane_Counter;
	public static int Megnet_Collected_Counter;
	public static int SurfBoard_Collected_Counter;
	public static int SuperShose_Collected_Counter;
	public static int CapCopter_Collected_Counter;
	public static int ScoreMultiplier_Collected_Counter;
	public static int CoinBag_Collected_Counter;
	/// <summary>
	/// isFlyPowerOn keeps gravity from being reset on landing and blocks vertical swipes; surf and
	/// fly choose the running clip in LateUpdate.
	/// </summary>
	public static bool isMegnetPowerOn;
	public static bool isSuperShosePowerOn;
	public static bool isSurfPowerOn;
	public static bool isFlyPowerOn;
	public static bool is2xMultiplierOn;
	/// <summary>
	/// Multiplies each score tick. StartGame resets is2xMultiplierOn but does not set this value.
	/// </summary>
	public static int ScoreMultiplierVariable2x = 1;

	// References for bull
	public Animation bull;
	public BullBehaviours BBScript;
	public AnimationClip BullKill;
	public AnimationClip BullKill_1;
	public Transform bullObj;
	/// <summary>
	/// Chosen per run as 1 or 2; selects which bull kill clip plays on death.
	/// </summary>
	private int bullKillClipNumber;
	private Vector3 tempPosBull;

	// references for animations
	public AnimationClip runAnimation;
	public AnimationClip runBackAnimation;
	public AnimationClip runWithSuperShose;
	public AnimationClip jumpAnimation;
	public AnimationClip jumpAnimation_2;
	public AnimationClip jumpAnimation_3;
	public AnimationClip slideLeftAnimation;
	public AnimationClip slideRightAnimation;
	public AnimationClip flyAnimation;
	public AnimationClip surfAnimation;
	public AnimationClip sweepAnimation;
	public AnimationClip sweepAnimation_2;
	public AnimationClip DieAnimation;

	// Variables decleration for player movement
	private CharacterController controller;
	/// <summary>
	/// Lane index: -1, 0 or 1. A left slide lowers it and a right slide raises it, and Update snaps
	/// a grounded, non-sliding player to x 0.89, 0.06 or -0.835 respectively.
	/// </summary>
	private int mylan;
	/// <summary>
	/// Scratch out value for Prefs reads; each successful GetInt overwrites it, so it is only
	/// meaningful right after the read that set it.
	/// </summary>
	private int intPrefsVal;
	private int multiplierPrefsVal;
	/// <summary>
	/// Coin score factor: each coin is worth this times 2 points. It is read from
	/// CurrentScoreMultiplier only when TotalRun is also present; otherwise it keeps its earlier
	/// value.
	/// </summary>
	private int FetchedScoreMultiplier;
	public TextMesh ScoreCounterText;
	/// <summary>
	/// Forward speed in units per second, applied only on frames when the controller is grounded.
	/// </summary>
	public static float speed = 5.0f;
	/// <summary>
	/// Upward velocity given to moveDirection.y when a jump starts.
	/// </summary>
	public static float jumpSpeed = 5.05f;
	/// <summary>
	/// Normally 17. An airborne down swipe raises it to 50 for a faster drop, and the next grounded
	/// frame restores 17 unless flying.
	/// </summary>
	public static float gravity = 17.0f;
	/// <summary>
	/// Points added per score tick before the 2x multiplier.
	/// </summary>
	public static int speedCasted = 5;
	/// <summary>
	/// Shared velocity. x and z are rebuilt only while grounded, so a jump keeps its forward speed,
	/// and LateUpdate lowers y by gravity every frame.
	/// </summary>
	public static Vector3 moveDirection = Vector3.zero;
	/// <summary>
	/// Stays false for two seconds after start so the slow first frames are not read as a stall.
	/// </summary>
	public static bool isDiedable = false;
	public static bool isDead = false;
	public static bool isPaused = false;
	public static bool isFirstRun = true;
	public BullBehaviours BullRunningAnimationScript;

	private enum CharacterState
	{
		Run,
		Jump,
		SlideLeft,
		SlideRight,
		Fly,
		Surf,
		Sweep,
		RunBack,
		Die
	}
	private CharacterState _characterState;
	private Vector3 previousPosition;
	private Vector3 targetPosition;

	// lerp for movement //

	float speedTomove = 2.0f;
	float savePosx;
	/// <summary>
	/// Fixed steps left in a lane slide. Ten steps of 0.085 move 0.85 units, close to the gap
	/// between lane centres (0.06 to 0.89 is 0.83).
	/// </summary>
	int cntr;
	/// <summary>
	/// Scratch copies: transform.position returns a struct copy, so each edit has to be written
	/// back.
	/// </summary>
	Vector3 temp;
	Vector3 temp1;
	Vector3 temp2;
	public void StartGame ()
	{
		ScoreCounterText.text = "0";
		// Every clip is stopped first, so a later run's restart clip plays until the state handling
		// in LateUpdate takes over.
		animation.Stop ();
		// The first run records where the player stands; later runs teleport back there and play
		// the restart clip.
		if (isFirstRun) {
			PlayerIdealPosition = transform.position;
			isFirstRun = false;
		} else {
			transform.position = PlayerIdealPosition;
			animation.Play ("aroundBull");		
		}
		i_coin_Counter = 0;
		scoreOfRun = 0;
		isHighScoreCreated = false;
		highScoreScene.SetActive (false);
		highScoreSceneScript.enabled = true;
		jump_LeftLane_Counter = 0;
		jump_MiddleLane_Counter = 0;
		jump_RightLane_Counter = 0;
		sweep_LeftLane_Counter = 0;
		sweep_MiddleLane_Counter = 0;
		sweep_RightLane_Counter = 0;
		Megnet_Collected_Counter = 0;
		SurfBoard_Collected_Counter = 0;
		SuperShose_Collected_Counter = 0;
		CapCopter_Collected_Counter = 0;
		ScoreMultiplier_Collected_Counter = 0;
		CoinBag_Collected_Counter = 0;
		isMegnetPowerOn = false;
		isSuperShosePowerOn = false;
		isSurfPowerOn = false;
		isFlyPowerOn = false;
		is2xMultiplierOn = false;
		jumpSpeed = 5.05f;
		// The controller is assigned only here, yet Update, LateUpdate and the score tick all read
		// it.
		controller = GetComponent<CharacterController> ();
		isDiedable = false;
		isPaused = false;
		isDead = false;
		downXYCordinates = Vector2.zero;
		upXYCordinates = Vector2.zero;
		changeDeltaXYForUp_Down = Vector2.zero;
		changeDeltaXY = Vector2.zero;
		lerpMoving = 1.0f;
		speedTomove = 2.0f;
		cntr = 0;
		mylan = 0;
		speed = 5.0f;
		speedCasted = 5;
		// Starts the self-rescheduling score tick. It adds speedCasted times the 2x multiplier
		// about every 0.18 s, but only while moving forward faster than 2 on -z. A later run's
		// tick replaces the last one, so a run never scores twice per tick.
		CancelInvoke ("ScoreUpdationAtEveryHalfSecond");
		Invoke ("ScoreUpdationAtEveryHalfSecond", 0.4f);
		// Arms isDiedable after two seconds; OnEnable schedules the same call.
		Invoke ("WaitForDiableTrueCoroutine", 2.0f);
		// Reciprocals of the screen size, used to turn a swipe into screen fractions. On
		// 1920x1080, 100 px across gives 0.052 and 60 px up gives 0.056, so that swipe counts as
		// vertical.
		screenResolution.x = 1f / Screen.width;
		screenResolution.y = 1f / Screen.height;
		// Integer Random.Range leaves out 3, so this is 1 or 2.
		bullKillClipNumber = Random.Range (1, 3);

		//Setting weap modes for animations
		animation.wrapMode = WrapMode.Loop;
		animation [runBackAnimation.name].wrapMode = WrapMode.ClampForever;
		animation [runWithSuperShose.name].wrapMode = WrapMode.ClampForever;
		animation [jumpAnimation.name].wrapMode = WrapMode.ClampForever;
		animation [jumpAnimation_2.name].wrapMode = WrapMode.ClampForever;
		animation [jumpAnimation_3.name].wrapMode = WrapMode.ClampForever;
		animation [slideLeftAnimation.name].wrapMode = WrapMode.ClampForever;
		animation [slideRightAnimation.name].wrapMode = WrapMode.ClampForever;
		animation [sweepAnimation.name].wrapMode = WrapMode.ClampForever;
		animation [sweepAnimation_2.name].wrapMode = WrapMode.ClampForever;
		animation [DieAnimation.name].wrapMode = WrapMode.ClampForever;

		_characterState = CharacterState.Run;
		// Setting layers with priority for animations
		animation [DieAnimation.name].layer = 4;
		animation [jumpAnimation.name].layer = 3;
		animation [jumpAnimation_2.name].layer = 3;
		animation [jumpAnimation_3.name].layer = 3;
		animation [slideLeftAnimation.name].layer = 2;
		animation [slideRightAnimation.name].layer = 2;
		animation [sweepAnimation.name].layer = 2;
		animation [sweepAnimation_2.name].layer = 2;

		//Animation speed adjustments
		animation [jumpAnimation.name].speed=2.2f;
		animation [jumpAnimation_2.name].speed=2.5f;
		animation [jumpAnimation_3.name].speed=1.5f;
		animation [slideRightAnimation.name].speed=1.2f;
		animation [slideLeftAnimation.name].speed=1.2f;
		animation [sweepAnimation.name].speed=1.9f;
		animation [sweepAnimation_2.name].speed=1.0f;
		animation [runAnimation.name].speed=1.9f;
		animation [surfAnimation.name].speed=0.57f;
		animation [flyAnimation.name].speed=0.7f;
		animation [runBackAnimation.name].speed=1.0f;
		animation [DieAnimation.name].speed=1.0f;
	}
	
	void Update ()
	{

		if (Time.timeScale != 1) {
			return;
		}
		// Death fires when world z velocity rises above -1, meaning forward travel along -z has
		// nearly stopped, but only after the start delay.
		if (controller.velocity.z>-1 && isDiedable && Time.timeScale==1) {
			_characterState = CharacterState.Die;
			// Zeroing then transforming and scaling still gives zero, so horizontal motion stops
			// while gravity keeps acting.
			moveDirection = new Vector3 (0, 0, 0);
			moveDirection = transform.TransformDirection (moveDirection);
			moveDirection *= speed;
			BBScript.enabled = false;
			// Puts the bull 0.5 units behind the player on +z for the kill clip.
			bullObj.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			// The stall condition stays true every frame, so isDead makes the death coroutine and
			// ad hiding run once.
			if (!isDead) {
				isDead = true;
				PauseButton.SetActive (false);
				StartCoroutine (WaitForDieAnimationComplete ());
				AdvertisementHandler.HideAds ();

			}
		}


		// Handling Player Input
		if (_characterState != CharacterState.Die) {
			if (controller.isGrounded) {
				// A new vector also zeroes y on every grounded frame; a jump's y set later in the
				// gesture coroutine survives until the next grounded check.
				moveDirection = new Vector3 (0, 0, 1f);
				if (!isFlyPowerOn)
					gravity = 17.0f;
				moveDirection = transform.TransformDirection (moveDirection);
				moveDirection *= speed;
				// rectifying x co ordinate while slide beomes different than actual x cordinates
				if (_characterState != CharacterState.SlideLeft && _characterState != CharacterState.SlideRight && _characterState != CharacterState.Die) {
					_characterState = CharacterState.Run;
					if (mylan == 0) {
						temp = transform.position;
						temp.x = 0.06f;
						transform.position = temp;
					} else if (mylan == -1) {
						temp = transform.position;
						temp.x = 0.89f;
						transform.position = temp;
					} else if (mylan == 1) {
						temp = transform.position;
						temp.x = -0.835f;
						transform.position = temp;
					}
				}
			}
			// Gesture based input
			if (Input.GetMouseButtonDown (0)) {
				downXYCordinates = Input.mousePosition;
				StartCoroutine (GestureInputCoroutine ());
			}
		}
	}
	// Handling MovementControls 
	void FixedUpdate ()
	{
		if (Time.timeScale != 1) {
			return;
		}
		// Each fixed step moves 0.085 units until cntr reaches zero. At a 0.02 s fixed step, ten
		// steps take 0.2 s.
		if (_characterState == CharacterState.SlideLeft) {
			temp1 = transform.position;
			temp1.x += 0.085f;
			transform.position = temp1;
			cntr--;
			if (cntr == 0) {
				_characterState = CharacterState.Run;

			}
		}
		if (_characterState == CharacterState.SlideRight) {
			temp2 = transform.position;
			temp2.x -= 0.085f;
			transform.position = temp2;
			cntr--;
			if (cntr == 0) {
				_characterState = CharacterState.Run;
			}
		}
	}

	void LateUpdate ()
	{
		if (Time.timeScale != 1) {
			return;
		}
		// Gravity is built up in the shared velocity. Starting from jumpSpeed 5.05 with gravity
		// 17, y reaches zero after about 0.3 s.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move (moveDirection * Time.deltaTime);

		if (_characterState == CharacterState.Jump && _characterState != CharacterState.SlideLeft && _characterState != CharacterState.SlideLeft) {
			// randomClipNumber was picked as 1 to 3 when the jump started.
			if (randomClipNumber == 1) {
				animation.CrossFade (jumpAnimation.name);
			} else if (randomClipNumber == 2) {
				animation.CrossFade (jumpAnimation_2.name);
			} else if (randomClipNumber == 3) {
				animation.CrossFade (jumpAnimation_3.name);
			}
			PlayeFootAudioSource.mute = true;
		}
		if (_characterState == CharacterState.SlideRight && _characterState != CharacterState.Jump) {
			animation.CrossFade (slideRightAnimation.name);	
			PlayeFootAudioSource.mute = true;
		}
		if (_characterState == CharacterState.SlideLeft && _characterState != CharacterState.Jump) {
			animation.CrossFade (slideLeftAnimation.name);
			PlayeFootAudioSource.mute = true;
		}
		if (_characterState == CharacterState.Sweep) {
			if (randomClipNumber == 1) {
				animation.CrossFade (sweepAnimation.name);	
			} else if (randomClipNumber == 2) {
				animation.CrossFade (sweepAnimation_2.name);	
			}
			PlayeFootAudioSource.mute = true;
		}
		// Only the plain run clip turns footsteps back on; surf and fly keep them muted.
		if (_characterState == CharacterState.Run && _characterState != CharacterState.Die) {
			if (isSurfPowerOn) {
				animation.CrossFade (surfAnimation.name);
				PlayeFootAudioSource.mute = true;
			} else if (isFlyPowerOn) {
				animation.CrossFade (flyAnimation.name);
				PlayeFootAudioSource.mute = true;
			} else {
				animation.CrossFade (runAnimation.name);
				PlayeFootAudioSource.mute = false;
			}
		}
	}

	void OnEnable ()
	{
		// Starts the bull's drift back after four seconds.
		Invoke ("BullGoingBehind", 4);
		Invoke ("WaitForDiableTrueCoroutine", 2);
		GameOverPlayerPosition.animation.Play ("fast_run");
	}

	// gesture code start

	private Vector2 downXYCordinates = Vector2.zero;
	private Vector2 upXYCordinates = Vector2.zero;
	private Vector2 changeDeltaXY = Vector2.zero;
	private Vector2 changeDeltaXYForUp_Down = Vector2.zero;
	private float lerpMoving = 1.0f;
	IEnumerator GestureInputCoroutine ()
	{
		yield return new WaitForSeconds (0.1f);
		upXYCordinates = Input.mousePosition;
		// Delta is press minus current, so moving the pointer left gives positive x and moving it
		// up gives negative y.
		changeDeltaXY = downXYCordinates - upXYCordinates;
		changeDeltaXYForUp_Down = changeDeltaXY;
		changeDeltaXYForUp_Down.x *= screenResolution.x;
		changeDeltaXYForUp_Down.y *= screenResolution.y;
		upXYCordinates = Vector2.zero;
		downXYCordinates = Vector2.zero;
		// Normalised sizes decide the axis. The 3-unit thresholds below use raw pixels.
		if (Mathf.Abs (changeDeltaXYForUp_Down.x) >= Mathf.Abs (changeDeltaXYForUp_Down.y)) {
			if (changeDeltaXY.x >= 3f) {
				// The lane check stops at -1; the right branch stops at 1 the same way.
				if (mylan >= 0) {
					mylan--;
					cntr = 10;
					_characterState = CharacterState.SlideLeft;
				}
			} else if (changeDeltaXY.x <= -3f) {
				if (mylan <= 0) {
					mylan++;
					cntr = 10;
					_characterState = CharacterState.SlideRight;
				}
			}
			// Plays for any mostly horizontal gesture, even one under threshold or blocked at an
			// edge lane.
			AudioSource.PlayClipAtPoint (Slid_Sweep, transform.position,0.5f);
		} else if (!isFlyPowerOn) {
			if (changeDeltaXY.y >= 3f) {
				if (controller.isGrounded) {
					// Random.Range with ints excludes the upper bound, so this picks 1 or 2, the
					// two sweep clips. The jump below picks 1 to 3.
					randomClipNumber = Random.Range (1, 3);
					// Shrinks the controller to zero height, set low, for the sweep; the coroutine
					// restores it after 0.55 s.
					controller.center = new Vector3 (controller.center.x, 0.065f, controller.center.z);	
					controller.height = 0f;
					_characterState = CharacterState.Sweep;
					StartCoroutine (ResettingCharecterControllerCordinatesAfterSweep ());
					switch (mylan) {
					case -1:
						sweep_LeftLane_Counter++;
						break;
					case 0:
						sweep_MiddleLane_Counter++;
						break;
					case 1:
						sweep_RightLane_Counter++;
						break;
					}
				} else {
					// A down swipe in the air speeds the fall and leaves the state at Run.
					gravity = 50.0f;	
					_characterState = CharacterState.Sweep;
					_characterState = CharacterState.Run;
					AudioSource.PlayClipAtPoint (JumpClip, transform.position,0.5f);

				}

			} else if (changeDeltaXY.y <= -3f) {
				// A jump needs the ground and no jump already under way. The lane counters feed
				// the jump missions.
				if (_characterState != CharacterState.Jump && controller.isGrounded) {
					randomClipNumber = Random.Range (1, 4);
					moveDirection.y = jumpSpeed;
					_characterState = CharacterState.Jump;
					AudioSource.PlayClipAtPoint (JumpClip, transform.position,0.5f);

					switch (mylan) {
					case -1:
						jump_LeftLane_Counter++;
						break;
					case 0:
						jump_MiddleLane_Counter++;
						break;
					case 1:
						jump_RightLane_Counter++;
						break;
					}
				}
			}
		}
		// Cleared so the next press starts from zero.
		changeDeltaXY = Vector2.zero;
		changeDeltaXYForUp_Down = Vector2.zero;
	}

	void movePlayer ()
	{	
		// lerpMoving grows by 2 per second, so the step limit for MoveTowards, speedTomove times
		// lerpMoving, grows each call.
		lerpMoving += Time.deltaTime * 2;
		transform.position = Vector3.MoveTowards (previousPosition, targetPosition, speedTomove * lerpMoving);
	}


	IEnumerator ResettingCharecterControllerCordinatesAfterSweep ()
	{
		// The sweep keeps the low collider for 0.55 s before going back to height 0.45, centre
		// 0.2.
		yield return new WaitForSeconds (0.55f);

		controller.center = new Vector3 (controller.center.x, 0.2f, controller.center.z);
		controller.height = 0.45f;
	}

	/// <summary>
	/// Run score shown in the HUD; StartGame zeroes it.
	/// </summary>
	public static int scoreOfRun;
	// Updating Score counter - ScoreCounterText

	void ScoreUpdationAtEveryHalfSecond ()
	{
		// Scores only while moving along -z faster than 2. With speedCasted 5 and multiplier 2,
		// each tick adds 10, about 55 points a second.
		if (controller.velocity.z < -2) {
			scoreOfRun += speedCasted * ScoreMultiplierVariable2x;
			ScoreCounterText.text = "" + scoreOfRun;
		}
		Invoke ("ScoreUpdationAtEveryHalfSecond", 0.18f);
	}

	// Score calculation in relation with coin
	// Will be affected on level complete
	void ScoreCountingWithCoin ()
	{
		i_coin_Counter++;
		if (i_coin_Counter <= CoinBehaviour_FakeCollider.coinCounter) {
			scoreOfRun += (FetchedScoreMultiplier * 2);
			RunScoreText.text = "" + scoreOfRun;
			CoinScoreText.text = "" + i_coin_Counter;
			TotalCoinText.text = "" + (lastTimeCoinCollection + i_coin_Counter);
			AudioSource.PlayClipAtPoint(CoinAudio,cam.transform.position,2.0f);
			Invoke ("ScoreCountingWithCoin", 0.001f);
		}
	}

	// Platform for Death Animatio scripting
	IEnumerator WaitForDieAnimationComplete ()
	{
		// Saves before the 1.5 s wait, matching the length of the camera shake.
		Prefs.Save ();
		PlayeFootAudioSource.mute = true;
		BullRunningAnimationScript.enabled = false;
		switch (bullKillClipNumber) {
		case 1:
			bull.CrossFade (BullKill.name);
			break;
		case 2:
			bull.CrossFade (BullKill_1.name);
			break;
		}
		iTween.ShakePosition (cam,new Vector3(0.03f,0.03f,0f),1.5f);
		animation.CrossFade (DieAnimation.name);
		yield return new WaitForSeconds (1.5f);

		BegScoreText.text = "X " + CoinBag_Collected_Counter;
		CoinScoreText.text = "0";
		RunScoreText.text = "" + scoreOfRun;
		// For leader board
		if (Prefs.GetInt ("Coin_highScore", out intPrefsVal)) {
			Prefs.SetInt ("MaximumCoinsLedearBoard", intPrefsVal);
		}
		if (Prefs.GetInt ("Run_highScore", out intPrefsVal)) {
			Prefs.SetInt ("HighestScoreLedearBoard", intPrefsVal);
		}
		if (Prefs.GetInt ("MeterRun_highScore", out intPrefsVal)) {
			Prefs.SetInt ("MaximumMetersLedearBoard", intPrefsVal);
		}
		// The distance record uses scoreOfRun alone, without the coin bonus.
		if (Prefs.GetInt ("MeterRun_highScore", out intPrefsVal) && scoreOfRun > intPrefsVal) {
			Prefs.SetInt ("MeterRun_highScore", scoreOfRun);
			Prefs.SetInt ("MaximumMetersLedearBoard", scoreOfRun);
		}
		// TotalCoins adds the run's coins, 100 per coin bag and any bonus coins. For example 30
		// coins, 2 bags and 10 bonus add 240.
		if (Prefs.GetInt ("TotalCoins", out intPrefsVal)) {
			lastTimeCoinCollection = intPrefsVal;
			TotalCoinText.text = "" + intPrefsVal;
			intPrefsVal += CoinBehaviour_FakeCollider.coinCounter + (CoinBag_Collected_Counter * 100)+SpecialObjectManager.BonusCoinsAfterObjecCollection;
			TotalCoinTextAtShopScreen.text = "" + intPrefsVal;
			Prefs.SetInt ("TotalCoins", intPrefsVal);
		}

		// Lifetime run total gets the run score plus the coin bonus.
		if (Prefs.GetInt ("TotalRun", out intPrefsVal) && Prefs.GetInt ("CurrentScoreMultiplier", out multiplierPrefsVal)) {
			FetchedScoreMultiplier = multiplierPrefsVal;
			intPrefsVal += scoreOfRun + (CoinBehaviour_FakeCollider.coinCounter * FetchedScoreMultiplier * 2);
			Prefs.SetInt ("TotalRun", intPrefsVal);
		}
		// Levels with the same remainder modulo 5 share a mission set. Levels above 30, or a
		// missing key, skip missions.
		if (Prefs.GetInt ("CurrentScoreMultiplier", out intPrefsVal) && intPrefsVal <= 30) {
			// Mission one of levels 1,6,2,7,3,8,4,9,5,10,11,16,12,17,13,18,14,19,15,20,21,26, 22,27,23,28,24,29,25,30
			switch (intPrefsVal) {
			case 1:
			case 6: 
			case 11: 
			case 16: 
			case 21: 
			case 26: 
				if (Prefs.GetInt ("Collect_Megnet_Counter", out intPrefsVal) && Megnet_Collected_Counter >= intPrefsVal) {
					Prefs.SetInt ("Mission_1_Completion", 1);
				}
				if (Prefs.GetInt ("Jump_Right_Counter", out intPrefsVal) && jump_RightLane_Counter >= intPrefsVal) {
					Prefs.SetInt ("Mission_2_Completion", 1);
				}
				if (Prefs.GetInt ("Distance_OneRun_Counter", out intPrefsVal) && scoreOfRun >= intPrefsVal) {
					Prefs.SetInt ("Mission_3_Completion", 1);
				}
				// Flags saved here persist, so the three missions of a level can be finished in
				// different runs.
				Prefs.Save ();
				checkForAllThreeMissionComplition ();
				break;
			case 2:
			case 7: 
			case 12: 
			case 17: 
			case 22: 
			case 27: 
				if (Prefs.GetInt ("Collect_SurfBoard_Counter", out intPrefsVal) && SurfBoard_Collected_Counter >= intPrefsVal) {
					Prefs.SetInt ("Mission_1_Completion", 1);
				}
				if (Prefs.GetInt ("Jump_Left_Counter", out intPrefsVal) && jump_LeftLane_Counter >= intPrefsVal) {
					Prefs.SetInt ("Mission_2_Completion", 1);
				}
				// Compared with the old coin record, since it is raised only further below.
				if (Prefs.GetInt ("Coin_highScore", out intPrefsVal) && CoinBehaviour_FakeCollider.coinCounter > intPrefsVal) {
					Prefs.SetInt ("Mission_3_Completion", 1);
				}
				Prefs.Save ();
				checkForAllThreeMissionComplition ();
				break;
			case 3:
			case 8: 
			case 13: 
			case 18: 
			case 23: 
			case 28: 
				if (Prefs.GetInt ("Collect_SuperShoes_Counter", out intPrefsVal) && SuperShose_Collected_Counter >= intPrefsVal) {
					Prefs.SetInt ("Mission_1_Completion", 1);
				}
				if (Prefs.GetInt ("Jump_Middle_Counter", out intPrefsVal) && jump_MiddleLane_Counter >= intPrefsVal) {
					Prefs.SetInt ("Mission_2_Completion", 1);
				}
				if (Prefs.GetInt ("Sweep_Middle_Counter", out intPrefsVal) && sweep_MiddleLane_Counter >= intPrefsVal) {
					Prefs.SetInt ("Mission_3_Completion", 1);
				}
				Prefs.Save ();
				checkForAllThreeMissionComplition ();
				break;
			case 4:
			case 9: 
			case 14: 
			case 19: 
			case 24: 
			case 29: 
				if (Prefs.GetInt ("Collect_CapCopter_Counter", out intPrefsVal) && CapCopter_Collected_Counter >= intPrefsVal) {
					Prefs.SetInt ("Mission_1_Completion", 1);
				}
				if (Prefs.GetInt ("Sweep_Right_Counter", out intPrefsVal) && sweep_RightLane_Counter >= intPrefsVal) {
					Prefs.SetInt ("Mission_2_Completion", 1);
				}
				if (Prefs.GetInt ("CoinCollection_OneRun_Counter", out intPrefsVal) && CoinBehaviour_FakeCollider.coinCounter >= intPrefsVal) {
					Prefs.SetInt ("Mission_3_Completion", 1);
				}
				Prefs.Save ();
				checkForAllThreeMissionComplition ();
				break;
			case 5:
			case 10: 
			case 15: 
			case 20: 
			case 25: 
			case 30: 
				if (Prefs.GetInt ("Collect_ScoreMultiplier_Counter", out intPrefsVal) && ScoreMultiplier_Collected_Counter >= intPrefsVal) {
					Prefs.SetInt ("Mission_1_Completion", 1);
				}
				if (Prefs.GetInt ("Sweep_Left_Counter", out intPrefsVal) && sweep_LeftLane_Counter >= intPrefsVal) {
					Prefs.SetInt ("Mission_2_Completion", 1);
				}
				// Same order rule: compared against the previous run record before it is raised
				// below.
				if (Prefs.GetInt ("Run_highScore", out intPrefsVal) && (scoreOfRun + CoinBehaviour_FakeCollider.coinCounter * FetchedScoreMultiplier * 2) > intPrefsVal) {
					Prefs.SetInt ("Mission_3_Completion", 1);
				}
				Prefs.Save ();
				checkForAllThreeMissionComplition ();
				break;
			}
		}
		// New coin record, based on picked-up coins only.
		if (Prefs.GetInt ("Coin_highScore", out intPrefsVal) && CoinBehaviour_FakeCollider.coinCounter > intPrefsVal) {
			Prefs.SetInt ("Coin_highScore", CoinBehaviour_FakeCollider.coinCounter);
			Prefs.SetInt ("MaximumCoinsLedearBoard", CoinBehaviour_FakeCollider.coinCounter);
		}
		// The run record includes the coin bonus. A new record shows the high-score scene and
		// skips the coin count-up.
		if (Prefs.GetInt ("Run_highScore", out intPrefsVal) && (scoreOfRun + CoinBehaviour_FakeCollider.coinCounter * FetchedScoreMultiplier * 2) > intPrefsVal) {
			intPrefsVal = scoreOfRun + CoinBehaviour_FakeCollider.coinCounter * FetchedScoreMultiplier * 2;
			Prefs.SetInt ("Run_highScore", intPrefsVal);
			Prefs.SetInt ("HighestScoreLedearBoard", intPrefsVal);
			HighScoreTextAtHiScoreScreen.text = "" + intPrefsVal;
			GameOverPlayerPosition.position = new Vector3 (99.89068f, 2.733527f, 34.65358f);
			GameOverPlayerPosition.eulerAngles = new Vector3 (0.0f, 16.3927f, 360.0f);
			highScoreScene.SetActive (true);
			isHighScoreCreated = true;
			AudioSource.PlayClipAtPoint(highScoreClip,cam.transform.position,5.0f);
		}
		// Both special-power keys are written only if they already exist.
		if (Prefs.GetInt ("SpecialPowerListNumber", out intPrefsVal)) {
			Prefs.SetInt ("SpecialPowerListNumber", SpecialObjectManager.SelectedListNumber);
		}
		if (Prefs.GetInt ("SpecialPowerObjCounter", out intPrefsVal)) {
			Prefs.SetInt ("SpecialPowerObjCounter", SpecialObjectManager.SpecialObjectsCounter);
		}
		Prefs.Save ();
		// Report failures are swallowed, and no callback is passed.
		try {
			if (Prefs.GetInt("MaximumCoinsLedearBoard",out intPrefsVal)){
				Social.ReportScore(intPrefsVal,"YOUR_LEADERBOARD_MAXCOINS_ID",null);
			}
			if (Prefs.GetInt("HighestScoreLedearBoard",out intPrefsVal)){
				Social.ReportScore(intPrefsVal,"YOUR_LEADERBOARD_HIGHESTSCORE_ID",null);
			}	
			if (Prefs.GetInt("MaximumMetersLedearBoard",out intPrefsVal)){
				Social.ReportScore(intPrefsVal,"YOUR_LEADERBOARD_MAXIMUMMETERS_ID",null);
			}
		} catch {
			
		}
		// Lowering volume if sound is on
		if (PauseTime_GUI.isSoundOn)
			AudioListener.volume = 0.3f;

		// Set To make happen game over screen score card data
		SecondaryCam.transform.position = SecCameraAtGameOverScreenPosition.position;
		// Without a new record, the game-over animation plays and the coin count-up starts after
		// 0.7 s.
		if (!isHighScoreCreated) {
			PlayerAniMationScript.enabled = true;
			Invoke ("ScoreCountingWithCoin", 0.7f);
		}
		// Letting pause button script know the curbrent game mode
		PauseTime_GUI.CurrentScreenNumber = 7;
		// Show FaceBook Logout Button
		try {
			// Any exception from the Facebook SDK check leaves the button as it was.
			if (FB.IsLoggedIn) {
				faceBookLogOutButton.SetActive (true);
			} else {
				faceBookLogOutButton.SetActive (false);
			}
		} catch {
			
		}
	}





	// Referencess for player movement character controller

	private Vector3 PlayerIdealPosition;

	private Vector2 screenResolution;
	private int randomClipNumber;

	void WaitForDiableTrueCoroutine ()
	{
		// Set by an Invoke scheduled in both StartGame and OnEnable.
		isDiedable = true;
	}

	void BullGoingBehind ()
	{
		// Moves the bull 0.1 units along +z every half second until it is 4 units past the player
		// on z.
		if (bullObj.position.z < transform.position.z + 4) {
			tempPosBull = bullObj.position;
			tempPosBull.z += 0.1f;
			bullObj.position = tempPosBull;
			Invoke ("BullGoingBehind", 0.5f);
		}
	}

	// Textmesh to print run score at result screen at end of run
	public TextMesh RunScoreText;
	public TextMesh CoinScoreText;
	public TextMesh BegScoreText;

	// Refernces to camera game over screen positioning

	public GameObject cam;
	public GameObject SecondaryCam;
	public Transform SecCameraAtGameOverScreenPosition;
	public TextMesh TotalCoinTextAtShopScreen;
	public TextMesh TotalCoinText;

	public void checkForAllThreeMissionComplition ()
	{
		// Each read overwrites intPrefsVal in turn, so after the last read it holds the current
		// level. When all three flags are 1, the level goes up by one (5 becomes 6, bringing the
		// first mission set back) and the flags are cleared.
		if (Prefs.GetInt ("Mission_1_Completion", out intPrefsVal) && intPrefsVal == 1 
			&& Prefs.GetInt ("Mission_2_Completion", out intPrefsVal) && intPrefsVal == 1 
			&& Prefs.GetInt ("Mission_3_Completion", out intPrefsVal) && intPrefsVal == 1 
			&& Prefs.GetInt ("CurrentScoreMultiplier", out intPrefsVal)) {
			intPrefsVal++;
			Prefs.SetInt ("CurrentScoreMultiplier", intPrefsVal);
			Prefs.SetInt ("Mission_1_Completion", 0);
			Prefs.SetInt ("Mission_2_Completion", 0);
			Prefs.SetInt ("Mission_3_Completion", 0);
		}
	}
}
