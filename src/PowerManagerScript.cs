using UnityEngine;

/// <summary>
/// Runs the power-ups that the FakeCollider* scripts pick. The picked object is hidden, which ends
/// its polling, its counter rises for the missions, and the power runs for its time.
/// </summary>
public class PowerManagerScript : MonoBehaviour {

	public GameObject megnetPowerObj;
	public GameObject megnetPowerObjCopy;
	public GameObject multiplier2xPowerObj;
	public GameObject multiplier2xPowerObjCopy;
	public GameObject capCopterPowerObj;
	public GameObject coinBagPowerObj;
	public float megnetPowerTime = 10f;
	public float multiplier2xPowerTime = 10f;
	public float capCopterPowerTime = 5f;
	public float capCopterHeight = 1.5f;

	public void setOffMegnetPower ()
	{
		megnetPowerObj.SetActive (false);
		megnetPowerOn ();
	}

	public void setOffMegnetPowerCOPY ()
	{
		megnetPowerObjCopy.SetActive (false);
		megnetPowerOn ();
	}

	public void setOff2xMultiplierPower ()
	{
		multiplier2xPowerObj.SetActive (false);
		multiplier2xPowerOn ();
	}

	public void setOff2xMultiplierPowerCOPY ()
	{
		multiplier2xPowerObjCopy.SetActive (false);
		multiplier2xPowerOn ();
	}

	public void setOffCapCopterPower ()
	{
		capCopterPowerObj.SetActive (false);
		PlayerMove_V_2.CapCopter_Collected_Counter++;
		PlayerMove_V_2.isFlyPowerOn = true;
		// The copter lifts the runner and holds it there: no gravity and no fall speed.
		PlayerMove_V_2.gravity = 0f;
		PlayerMove_V_2.moveDirection.y = 0f;
		GameObject.Find ("PCartoon-Santa").transform.position += Vector3.up * capCopterHeight;
		CancelInvoke ("capCopterPowerOff");
		Invoke ("capCopterPowerOff", capCopterPowerTime);
	}

	/// <summary>
	/// A coin bag only counts; the game over adds 100 coins for each.
	/// </summary>
	public void CoinBagPoweCounter ()
	{
		coinBagPowerObj.SetActive (false);
		PlayerMove_V_2.CoinBag_Collected_Counter++;
	}

	void megnetPowerOn ()
	{
		PlayerMove_V_2.Megnet_Collected_Counter++;
		PlayerMove_V_2.isMegnetPowerOn = true;
		CancelInvoke ("megnetPowerOff");
		Invoke ("megnetPowerOff", megnetPowerTime);
	}

	void megnetPowerOff ()
	{
		PlayerMove_V_2.isMegnetPowerOn = false;
	}

	void multiplier2xPowerOn ()
	{
		PlayerMove_V_2.ScoreMultiplier_Collected_Counter++;
		PlayerMove_V_2.is2xMultiplierOn = true;
		PlayerMove_V_2.ScoreMultiplierVariable2x = 2;
		CancelInvoke ("multiplier2xPowerOff");
		Invoke ("multiplier2xPowerOff", multiplier2xPowerTime);
	}

	void multiplier2xPowerOff ()
	{
		PlayerMove_V_2.is2xMultiplierOn = false;
		PlayerMove_V_2.ScoreMultiplierVariable2x = 1;
	}

	// Gravity comes back, so the runner falls and lands.
	void capCopterPowerOff ()
	{
		PlayerMove_V_2.isFlyPowerOn = false;
		PlayerMove_V_2.gravity = 17.0f;
	}
}
