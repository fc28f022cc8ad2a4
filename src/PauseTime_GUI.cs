using UnityEngine;

/// <summary>
/// The pause button's state: whether sound is on, and which screen is showing.
/// </summary>
public class PauseTime_GUI : MonoBehaviour {

	public static bool isSoundOn = true;
	public static int CurrentScreenNumber;
}
