/*
 * Counts trigger entries by objects whose name contains "Coin_Cube", shows the running total in
 * CoinCounterText and deactivates each coin so it is counted once.
 */
using UnityEngine;

public class CoinTriggerDetectionWithPlayer : MonoBehaviour {

	public static int CoinCollectedCounter;
	public TextMesh CoinCounterText;
	string collisionGameObjectname;

	// Use this for initialization
	void Start () {

		CoinCollectedCounter = 0;
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider col)
	{
		collisionGameObjectname = col.gameObject.name;
		if(collisionGameObjectname.Contains("Coin_Cube"))
		{
			CoinCollectedCounter++;
			CoinCounterText.text = string.Empty+CoinCollectedCounter;
			col.gameObject.SetActive(false);
		}
	}
}
