/*
 * A second magnet pickup that checks every 0.2 s, after becoming visible, whether the player is
 * within 0.6 units on each axis. On a hit it sets the shared PlayerMove_V_2.isMegnetPowerOn flag
 * and calls the manager's setOffMegnetPowerCOPY. The checks reschedule themselves while the object
 * is active, and each OnBecameVisible starts another chain.
 */
using UnityEngine;
using System.Collections;

public class FakeColliderMegnetPowerCopy : MonoBehaviour {
	
	private float minDistanceofCollision;
	public Transform playerPosition;
	
	private Vector3 differenceDelta;
	private Transform myTransformPosition;
	public PowerManagerScript powerManagerScriptAccessObject;
	
	public GameObject gotMegneteffect;
	
	void Start () {
		playerPosition = GameObject.Find("PCartoon-Santa").transform;
		myTransformPosition = gameObject.transform;
		// Unlike the 0.65 of the other magnet pickup, this one uses 0.6.
		minDistanceofCollision = 0.6f;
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
	
	/// <summary>
	/// Each run schedules the next one only while the object is active, so the chain ends once
	/// something deactivates the pickup.
	/// </summary>
	IEnumerator WaitForSomeTimeForCollisionDetectionCheckWithMegnet()
	{
		yield return new WaitForSeconds(0.2f);
		if(distanceCheck(myTransformPosition.position,playerPosition.position)) 
		{
			PlayerMove_V_2.isMegnetPowerOn = true;
			powerManagerScriptAccessObject.setOffMegnetPowerCOPY();
			enabled = false;
		}
		if(gameObject.active==true)
		{
			StartCoroutine(WaitForSomeTimeForCollisionDetectionCheckWithMegnet());
		}
		
	}
	
	/// <summary>
	/// Returns true only when all three axis differences are at most 0.6, checking x, then y, then
	/// z.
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
