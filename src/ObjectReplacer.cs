/*
 * Editor-time replacement tool run from OnDrawGizmos by inspector checkboxes. Execute collects
 * active objects whose names contain NameContains and shows their count in NumberOfObjects.
 * Replace then instantiates Prefab at each collected object's world position and rotation. It adds
 * a ColliderManager, a Rigidbody and a BoxCollider copied from the original. Finally it hides the
 * original.
 */
using UnityEngine;
using System.Collections.Generic;
public class ObjectReplacer : MonoBehaviour {

	public string NameContains;
	public bool Execute;

	public int NumberOfObjects;
	public GameObject Prefab;
	public bool Replace;

	[HideInInspector]
	public List<GameObject> listOfObjects = new List<GameObject>();
	void OnDrawGizmos () {
		if (Execute)
		{
			Execute = false;
			GameObject[] allObjects = (GameObject[]) GameObject.FindObjectsOfType(typeof(GameObject));
			// Clearing first keeps repeated runs from piling up duplicate entries.
			listOfObjects.Clear();
			for (int i = 0; i < allObjects.Length; i++) {
				if (allObjects[i].name.Contains(NameContains)){
					listOfObjects.Add(allObjects[i]);
				}
			}
			NumberOfObjects = listOfObjects.Count;
		}
		if (Replace)
		{
			Replace = false;
			for (int i = 0; i < listOfObjects.Count; i++)
			{
				GameObject original = listOfObjects[i];
				GameObject newObj = Instantiate(Prefab) as GameObject;
				newObj.transform.position = original.transform.position;
				newObj.transform.eulerAngles = original.transform.eulerAngles;
				newObj.name = Prefab.name;
				// An original with no parent is its own root, and the copy must not go with it.
				if (original.transform.parent != null)
					newObj.transform.parent = original.transform.root;
				newObj.AddComponent<ColliderManager>();
				newObj.AddComponent<Rigidbody>();
				BoxCollider box = newObj.AddComponent<BoxCollider>();
				// Each original needs a Rigidbody and a BoxCollider, since their settings are read
				// here.
				Rigidbody r = original.rigidbody;
				newObj.rigidbody.isKinematic = r.isKinematic;
				newObj.rigidbody.constraints = r.constraints;
				newObj.rigidbody.useGravity = r.useGravity;
				BoxCollider col = original.GetComponent<BoxCollider>();
				box.center = col.center;
				box.size = col.size;
				box.isTrigger = col.isTrigger;
				// Unity leaves EditorOnly objects out of builds, and the lift moves the original
				// out of view in the editor.
				original.tag = "EditorOnly";
				original.transform.position += Vector3.up*10000;
			}
		}
	}
}
