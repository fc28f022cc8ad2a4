/*
 * A pickup that, after becoming visible, checks every 0.07 s whether the player is within 0.6
 * units on each axis. When the player is in range it calls the power manager's
 * setOffCapCopterPower. The checks reschedule themselves while the object is active and are not
 * stopped when it becomes invisible.
 */
using UnityEngine;
using System.Collections;

public class FakeColliderCapCopterPower : MonoBehaviour {

	private float minDistanceofCollision;
	public Transform playerPosition;
	
	private Vector3 differenceDelta;
	private Transform myTransformPosition;
	public PowerManagerScript powerManagerScriptAccessObject;
	
	void Start () {
		// Replaces any player reference set in the inspector with the scene object named
		// "PCartoon-Santa"; Start fails if that object is absent.
		playerPosition = GameObject.Find("PCartoon-Santa").transform;
		myTransformPosition = gameObject.transform;
		minDistanceofCollision = 0.6f;
		differenceDelta = Vector3.zero;
		enabled = false;
	}
	
	void OnBecameVisible () {
		// enabled the script/update function
		enabled = true;
		StartCoroutine(WaitForSomeTimeForCollisionDetectionCheckWithCapCopterPower());
	}
	
	void OnBecameInvisible () {
		// disable the script/update function
		enabled = false;
		
	}
	
	/// <summary>
	/// A hit does not end the chain: while the object stays active and the player stays in range,
	/// the manager is called again every 0.07 s.
	/// </summary>
	IEnumerator WaitForSomeTimeForCollisionDetectionCheckWithCapCopterPower()
	{
		yield return new WaitForSeconds(0.07f);
		if(distanceCheck(myTransformPosition.position,playerPosition.position)) 
		{
			powerManagerScriptAccessObject.setOffCapCopterPower();
			enabled = false;
		}
		if(gameObject.active==true)
		{
			StartCoroutine(WaitForSomeTimeForCollisionDetectionCheckWithCapCopterPower());
		}
		
	}
	
	
	/// <summary>
	/// Box test per axis, so corners count: (0.6, 0.6, 0.6) is a hit even though its length is
	/// about 1.04.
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
