/*
 * Editor-time coin tool driven by inspector checkboxes and run from OnDrawGizmos. Ticking Execute
 * collects the active objects whose names contain Coin_Cube. Ticking AllocateNewCoins then puts a
 * copy of newCoin under each collected object and removes that object's own Renderer and
 * MeshFilter. Because AllocateNewCoins is checked first, ticking both at once uses the previous
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
public class GetAllCoinsTransform : MonoBehaviour {

	public List<Transform> listOfCoins = new List<Transform>();
		string coinsNameContains = "Coin_Cube";
		public GameObject newCoin;
		public bool AllocateNewCoins;
		public bool Execute;
	void OnDrawGizmos () {
		if (AllocateNewCoins)
		{
			// OnDrawGizmos fires on every redraw, so clearing the flag first makes each tick run
			// once.
			AllocateNewCoins = false;
			for (int i = 0; i < listOfCoins.Count; i++)
			{
				GameObject go = listOfCoins[i].gameObject;
				GameObject newCoinObj = Instantiate(newCoin) as GameObject;
				newCoinObj.name = newCoin.name;
				newCoinObj.transform.parent = go.transform;
				newCoinObj.transform.localPosition = Vector3.zero;
				newCoinObj.transform.localEulerAngles = Vector3.zero;
				DestroyImmediate(go.GetComponent<Renderer>());
				DestroyImmediate(go.GetComponent<MeshFilter>());
			}
		}
		if (Execute)
		{
			Execute = false;
			GameObject[] allObjects = (GameObject[]) GameObject.FindObjectsOfType(typeof(GameObject));
			listOfCoins.Clear();
			for (int i = 0; i < allObjects.Length; i++) {
				if (allObjects[i].name.Contains(coinsNameContains)){
					listOfCoins.Add(allObjects[i].transform);
				}
			}
		}
	}
}
