/*
 * When the object named "MymanCube" enters this trigger, the MapGenerator is asked for the next
 * map piece and the shared PlayerMove_V_2.speed rises by 0.3 while it is at most 10. The instance
 * named "Cube_TrainEnd" also records its trains' start positions in Start. On each such trigger it
 * then moves those trains, one at a time and half a second apart, 1400 units back along z.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class CallingMapMathodAtTriggerenter : MonoBehaviour {

	public MapGenerator mp1;
	public CurvedControls curveController;
	public int ListCount;
	private Vector3 tempPosition;
	private string gameObjectName;
	public List<Transform> myListOfTrains = new List<Transform>();
	public List<Vector3> StartPositionOfTrains = new List<Vector3>();

	// Use this for initialization
	void Start () 
	{
		ListCount = 0;
		tempPosition = Vector3.zero;
		mp1 = GameObject.Find("MapGenerator").GetComponent("MapGenerator") as MapGenerator;
		if(gameObject.name == "Cube_TrainEnd")
		{
			ListCount=0;
			while(ListCount < myListOfTrains.Count)
			{
				// StartPositionOfTrains must already hold at least as many entries as
				// myListOfTrains, because assigning through the list indexer never grows the list.
				StartPositionOfTrains[ListCount] = myListOfTrains[ListCount].position;
				ListCount++;
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name == "MymanCube")
		{
			mp1.generateNextMepAtEndOfAllMap();
			// The cap is checked before adding, so 10.0 still becomes 10.3; from 9.9 the speed
			// becomes 10.2 and later triggers leave it there.
			if(PlayerMove_V_2.speed <=10f)
				PlayerMove_V_2.speed += 0.3f;

			if(gameObject.name == "Cube_TrainEnd")
			{
				ListCount =0;
				StartCoroutine(WaitForSecondtoreArrangeTrainsAtNextTime());
			}
		}
	}

	/// <summary>
	/// Each run moves the train at index ListCount, then restarts itself, so n trains finish about
	/// n × 0.5 s after the trigger.
	/// </summary>
	IEnumerator WaitForSecondtoreArrangeTrainsAtNextTime()
	{
		yield return new WaitForSeconds(0.5f);
		if(ListCount < myListOfTrains.Count)
		{	
				tempPosition = StartPositionOfTrains[ListCount];
				// The stored start is shifted too, so the offsets add up: after two triggers a
				// train sits 2800 units behind where it began.
				tempPosition.z -= 1400f;
				StartPositionOfTrains[ListCount] = tempPosition;
				myListOfTrains[ListCount].position = StartPositionOfTrains[ListCount];
				ListCount++;
				StartCoroutine(WaitForSecondtoreArrangeTrainsAtNextTime());
		}
	}



}
