using UnityEngine;

public class CameraLookAtPlayer : MonoBehaviour {

	public Transform playerPosition;	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Re-aimed every frame so the camera keeps facing the player's current position.
		transform.LookAt(playerPosition.position);
	
	}
}
