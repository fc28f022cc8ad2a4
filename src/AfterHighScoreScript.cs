using UnityEngine;

/// <summary>
/// The high-score scene's script, switched on at the start of each run. Nothing calls any member of it.
/// </summary>
public class AfterHighScoreScript : MonoBehaviour {
}
