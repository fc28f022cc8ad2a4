using UnityEngine;

/// <summary>
/// The game-over figure's script, switched on at the game over. Nothing calls any member of it.
/// </summary>
public class GameOverPlayerAnimation : MonoBehaviour {
}
