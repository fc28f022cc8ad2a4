using UnityEngine;

/// <summary>
/// Marks an object that ObjectReplacer put in place of another. Nothing calls any member of it.
/// </summary>
public class ColliderManager : MonoBehaviour {
}
