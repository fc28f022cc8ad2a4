/*
 * A magnet pickup that, after becoming visible, checks every 0.2 s whether the player is within
 * 0.65 units on each axis. On a hit it sets the shared PlayerMove_V_2.isMegnetPowerOn flag, which
 * coins read to pull themselves toward the player, and then calls the manager's setOffMegnetPower.
 * The checks keep rescheduling themselves while the object is active.
 */
using UnityEngine;
using System.Collections;

public class FakeColliderMegnetPower : MonoBehaviour {

	private float minDistanceofCollision;
	public Transform playerPosition;
	
	private Vector3 differenceDelta;
	private Transform myTransformPosition;
	public PowerManagerScript powerManagerScriptAccessObject;

	public GameObject gotMegneteffect;

	void Start () {
		playerPosition = GameObject.Find("PCartoon-Santa").transform;
		myTransformPosition = gameObject.transform;
		// Slightly wider than the 0.6 used by the other pickups, which makes up for checking less
		// often.
		minDistanceofCollision = 0.65f;
		differenceDelta = Vector3.zero;
		enabled = false;
	}
	
	void OnBecameVisible () {
		// enabled the script/update function
		enabled = true;
		StartCoroutine(WaitForSomeTimeForCollisionDetectionCheckWithMegnet());
	}
	
	void OnBecameInvisible () {
		// disable the script/update function
		enabled = false;
		
	}
	IEnumerator WaitForSomeTimeForCollisionDetectionCheckWithMegnet()
	{
		yield return new WaitForSeconds(0.2f);
		if(distanceCheck(myTransformPosition.position,playerPosition.position)) 
		{
			// The flag is set before the manager call, so coins polled during that call already
			// see the magnet as on.
			PlayerMove_V_2.isMegnetPowerOn = true;
			powerManagerScriptAccessObject.setOffMegnetPower();
			enabled = false;
		}
		if(gameObject.active==true)
		{
			StartCoroutine(WaitForSomeTimeForCollisionDetectionCheckWithMegnet());
		}
		
	}

	/// <summary>
	/// Per-axis box test: (0.65, 0.65, 0) is a hit, while (0.66, 0, 0) fails on x alone.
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
}
