using UnityEngine;

/// <summary>
/// Start and Update are empty, so attaching this behaviour has no effect.
/// </summary>
public class GPGCustom : MonoBehaviour {

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
