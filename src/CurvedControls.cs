using UnityEngine;

/// <summary>
/// The map's curve controls, referenced by the map triggers. Nothing calls any member of it.
/// </summary>
public class CurvedControls : MonoBehaviour {
}
