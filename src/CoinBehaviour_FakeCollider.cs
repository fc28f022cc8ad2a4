/*
 * A coin spins while visible and finds the player by polling distances on a repeating timer, not
 * through physics colliders. The RendererVisibiltiyCallBack added to its first child calls
 * _OnBecameVisible and _OnBecameInvisible, which start and stop the polling. Within 0.5 units on
 * every axis, the coin raises the shared static counter, updates the score text, plays a pooled
 * star effect and deactivates itself. While the magnet flag is on, coins within 2.5 units per axis
 * move halfway toward the player on each poll.
 */
using UnityEngine;

public class CoinBehaviour_FakeCollider : MonoBehaviour {

	private float startTime;
	private float randomCoRoutineTime;
	private float minDistanceofCollision;
	private float OverlapOfMegnetRange;
	public float speed = 0.0005f; 
	/// <summary>
	/// The player, score text and effect pool are static, so they are shared by every coin and
	/// looked up by scene object name only while playerPosition is still null.
	/// </summary>
	public static Transform playerPosition;
	private Transform myTransformPosition;
	public static int coinCounter;
	public static TextMesh CoinScoreCounterText;
	private Vector3 differenceDelta;
	public static StarEffectPool poolAccess ;
	private bool isFirstRun = true;
	private Vector3 idealLocalPosition,idealLocalEulers;

	// Use this for initialization
	void Start () {

		if(isFirstRun)
		{
			// Assumes the coin has at least one child, which carries the renderer whose visibility
			// events are forwarded back here.
			GameObject childObject = transform.GetChild(0).gameObject;
			childObject.AddComponent<RendererVisibiltiyCallBack>().coinsBehavior = this;
			childObject.transform.localEulerAngles = new Vector3(22.5f,45,22.5f);
		}
		enabled =false;
		startTime = Time.time;
		// Every coin's Start sets the shared counter back to 0.
		coinCounter = 0;
		gameObject.SetActive(true);
		if(playerPosition==null)
		{
			playerPosition = GameObject.Find("PCartoon-Santa").transform;
			CoinScoreCounterText = GameObject.Find("CoinTextText").GetComponent("TextMesh") as TextMesh;
			poolAccess = GameObject.Find("EffectPool").GetComponent("StarEffectPool") as StarEffectPool;
		}
		if(isFirstRun)
		{
			// The placed pose is recorded on the first run so it can be restored when Start runs
			// again.
			idealLocalPosition = transform.localPosition;
			idealLocalEulers = transform.localEulerAngles;
			isFirstRun = false;
		}
		else
		{
			transform.localPosition = idealLocalPosition;
			transform.localEulerAngles = idealLocalEulers;
		}
		myTransformPosition = transform;
		randomCoRoutineTime = 0;
		minDistanceofCollision = 0.5f;
		OverlapOfMegnetRange  = 2.5f;
		differenceDelta = Vector3.zero;
	}

	void Update()
	{
		myTransformPosition.Rotate(Vector3.up * 300 * Time.deltaTime);
	}
	public void _OnBecameVisible () {
		// enabled the script/update function
		enabled =true;
		// The interval is drawn once per visibility, between 0.04 and 0.05 s, and the first check
		// comes 3 s after the coin becomes visible.
		randomCoRoutineTime = Random.Range(0.04f,0.05f);
		InvokeRepeating("WaitForSomeTimeForCollisionDetectionCheck",3,randomCoRoutineTime);

	}
	
	public void _OnBecameInvisible () {
		// disable the script/update function
		CancelInvoke("WaitForSomeTimeForCollisionDetectionCheck");
		enabled = false;
		
	}

	void WaitForSomeTimeForCollisionDetectionCheck()
	{
		if(distanceCheck(myTransformPosition.position,playerPosition.position)) 
		{
			coinCounter++;
			CoinScoreCounterText.text = string.Empty+coinCounter;
			poolAccess.blow_Star_Particle();
			CancelInvoke("WaitForSomeTimeForCollisionDetectionCheck");
			enabled =false;
			// The polling is cancelled before deactivation so a collected coin cannot be counted
			// twice.
			gameObject.SetActive(false);
		}

		if(PlayerMove_V_2.isMegnetPowerOn)

		{
		
			if(distanceCheckForOverlapMagnetRange(myTransformPosition.position,playerPosition.position))
			{
				// At 0.5 the gap halves on each poll: a coin 2 units away moves to 1, then 0.5,
				// and then falls inside the 0.5 collect box.
				myTransformPosition.position = Vector3.Lerp(myTransformPosition.position,playerPosition.position,0.5f);
			}				
		}
	}

	
	/// <summary>
	/// This is a per-axis box test, not a true distance, so an offset of (0.4, 0.4, 0.4) counts as
	/// a hit even though its length is about 0.69. It returns on the first axis that is out of
	/// range.
	/// </summary>
	private bool distanceCheck(Vector3 coinTransform,Vector3 PlayerTransform)
	{
		differenceDelta.x = Mathf.Abs(coinTransform.x - PlayerTransform.x);	
			if(differenceDelta.x > minDistanceofCollision)
			return false;

		differenceDelta.y = Mathf.Abs(coinTransform.y - PlayerTransform.y);	
		if(differenceDelta.y > minDistanceofCollision)
			return false;

		differenceDelta.z = Mathf.Abs(coinTransform.z - PlayerTransform.z);	
		if(differenceDelta.z > minDistanceofCollision)
			return false;

		return true;
	}

	private bool distanceCheckForOverlapMagnetRange(Vector3 coinTransform,Vector3 PlayerTransform)
	{
		differenceDelta.x = Mathf.Abs(coinTransform.x - PlayerTransform.x);	
		if(differenceDelta.x > OverlapOfMegnetRange)
			return false;
		
		differenceDelta.y = Mathf.Abs(coinTransform.y - PlayerTransform.y);	
		if(differenceDelta.y > OverlapOfMegnetRange)
			return false;
		
		differenceDelta.z = Mathf.Abs(coinTransform.z - PlayerTransform.z);	
		if(differenceDelta.z > OverlapOfMegnetRange)
			return false;
		
		return true;
	}
		

}
