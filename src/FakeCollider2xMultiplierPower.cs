/*
 * A pickup that, once seen, checks every 0.07 s whether the player is within 0.6 units on each
 * axis. On a hit it calls the power manager's setOff2xMultiplierPower. Checking starts from
 * OnBecameVisible and keeps rescheduling itself while the object is active. Becoming invisible
 * only disables the component and leaves the checks running.
 */
using UnityEngine;
using System.Collections;

public class FakeCollider2xMultiplierPower : MonoBehaviour {

	private float minDistanceofCollision;
	public Transform playerPosition;

	private Vector3 differenceDelta;
	private Transform myTransformPosition;
	public PowerManagerScript powerManagerScriptAccessObject;

	void Start () {
		myTransformPosition = gameObject.transform;
		minDistanceofCollision = 0.6f;
		differenceDelta = Vector3.zero;
		enabled = false;
	}

	void OnBecameVisible () {
		// enabled the script/update function
		enabled = true;
		StartCoroutine(WaitForSomeTimeForCollisionDetectionCheckWith2xMultiplierPower());
	}

	void OnBecameInvisible () {
		// disable the script/update function
		enabled = false;

	}

	/// <summary>
	/// After a hit, the chain still continues while the object is active, so the manager is called
	/// on each later poll that finds the player in range.
	/// </summary>
	IEnumerator WaitForSomeTimeForCollisionDetectionCheckWith2xMultiplierPower()
	{
		yield return new WaitForSeconds(0.07f);
		if(distanceCheck(myTransformPosition.position,playerPosition.position)) 
		{
			powerManagerScriptAccessObject.setOff2xMultiplierPower();
			enabled = false;
		}
		if(gameObject.active==true)
		{
			StartCoroutine(WaitForSomeTimeForCollisionDetectionCheckWith2xMultiplierPower());
		}
		
	}

	
	/// <summary>
	/// Per-axis box test with early exit: an offset of (0.5, 0.5, 0.5) counts as a hit, and (0.7,
	/// 0, 0) is rejected after the x check alone.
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
