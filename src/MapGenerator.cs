using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the track endless. The map pieces lie one after another along -z, each MapLength long.
/// Each call moves the next piece in turn, the one the runner has just left, to the far end.
/// </summary>
public class MapGenerator : MonoBehaviour {

	public List<Transform> Maps = new List<Transform>();
	public float MapLength = 50f;
	private int mapToMove;
	private Vector3 tempPosition;

	public void generateNextMepAtEndOfAllMap ()
	{
		tempPosition = Maps[mapToMove].position;
		tempPosition.z -= Maps.Count * MapLength;
		Maps[mapToMove].position = tempPosition;
		mapToMove = (mapToMove + 1) % Maps.Count;
	}
}
