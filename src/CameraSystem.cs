using UnityEngine;

public class CameraSystem : MonoBehaviour {

	public Transform myPlayer;
	public Transform myTrasfrom;
	private Vector3 tempPosition = Vector3.zero;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		tempPosition = transform.position;
		// Only z follows the player, kept 1.4 ahead; x and y stay where they were placed.
		tempPosition.z = myPlayer.position.z+1.4f;
		transform.position=tempPosition;
	}
}
