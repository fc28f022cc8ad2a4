// Stand-in for iTween, a Unity tween library that no package registry serves: ShakePosition
// shakes the target within +/- amount for the given seconds, then puts it back.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 amount, restPosition;
	float endTime;

	public static void ShakePosition (GameObject target, Vector3 amount, float time)
	{
		iTween shake = target.AddComponent<iTween> ();
		shake.amount = amount;
		shake.restPosition = target.transform.position;
		shake.endTime = Time.time + time;
	}

	void Update ()
	{
		if (Time.time >= endTime) {
			transform.position = restPosition;
			enabled = false;
			return;
		}
		transform.position = restPosition + new Vector3 (Random.Range (-amount.x, amount.x), Random.Range (-amount.y, amount.y), Random.Range (-amount.z, amount.z));
	}
}
