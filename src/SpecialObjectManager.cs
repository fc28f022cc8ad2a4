using UnityEngine;

/// <summary>
/// The special objects' figures that the game over adds and saves.
/// </summary>
public class SpecialObjectManager : MonoBehaviour {

	public static int BonusCoinsAfterObjecCollection;
	public static int SelectedListNumber;
	public static int SpecialObjectsCounter;
}
