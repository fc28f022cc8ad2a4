/*
 * Keeps a car parked and kinematic until its renderer becomes visible, then lets physics act on it
 * and pushes it along world z each frame. Six seconds after it leaves view it is put back at its
 * recorded local start position, made kinematic and disabled. Hitting the object named
 * "playerPosition" sets the shared player speed to zero.
 */
using UnityEngine;

public class CarBehaviour : MonoBehaviour {

	private Transform myTransform;
	private Vector3 tempPosition;
	private Vector3 startPosition;
	private Rigidbody myRigidbody;
	private bool isFirstRun = true;

	// Use this for initialization
	void Start () {
	
		if(isFirstRun)
		{
			startPosition = gameObject.transform.localPosition;
			myTransform = gameObject.transform;
			myRigidbody = gameObject.rigidbody;
			isFirstRun = false;
		}
		else
		{
			transform.localPosition = startPosition;
			CancelInvoke();
		}
		myRigidbody.isKinematic = true;
		enabled = false;
	}

	void Update () {
				
				tempPosition=myTransform.position;
				// Moves 3 units per second; at 60 frames per second that is 0.05 units a frame.
				tempPosition.z+=3*Time.deltaTime;
				myTransform.position=tempPosition;
					
	}
		
	void OnBecameVisible () {
		// enabled the script/update function
		
		// A car seen again within six seconds stays where it is.
		CancelInvoke("setCarAtItsStartPosition");
		myRigidbody.isKinematic =false;
		enabled = true;
		
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.name == "playerPosition")
		{
		PlayerMove_V_2.speed = 0;
		}
	}
	
	void OnBecameInvisible () {
				// disable the script/update function
		if(gameObject.active==true)
		{
				myRigidbody.isKinematic =true;
				// The reset is delayed so that OnBecameVisible can cancel it if the car comes back
				// into view first.
				Invoke("setCarAtItsStartPosition",6);
		}
		
	}
	void setCarAtItsStartPosition()
	{
		myTransform.localPosition = startPosition;
		myRigidbody.isKinematic =true;
		enabled = false;

	}
}
