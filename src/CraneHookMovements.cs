using UnityEngine;

public class CraneHookMovements : MonoBehaviour {

	public AnimationCurve HangingCurve;
	private Vector3 tempRotation;
	public bool isReverce;

	// Use this for initialization
	void Start () {
		tempRotation = gameObject.transform.eulerAngles;
		// Swings only while on screen; the visibility callbacks switch Update on and off.
		enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!isReverce)
		{
				tempRotation = gameObject.transform.eulerAngles;
				// The curve is sampled at absolute time, so all hooks swing in step. Reversed
				// hooks read the curve 2 seconds ahead.
				tempRotation.z = HangingCurve.Evaluate(Time.time);
				gameObject.transform.eulerAngles=tempRotation;
		}
		else
		{
				tempRotation = gameObject.transform.eulerAngles;
				tempRotation.z = HangingCurve.Evaluate(Time.time+2f);
				gameObject.transform.eulerAngles=tempRotation;

		}
	}

	void OnBecameVisible () {
		// enabled the script/update function
		enabled = true;
		
	}
	
	void OnBecameInvisible () {
		// disable the script/update function
		enabled = false;
		
	}

}
