using UnityEngine;

/// <summary>
/// The star effects are this object's children. Each picked coin shows the next one, in turn, at
/// the runner.
/// </summary>
public class StarEffectPool : MonoBehaviour {

	private int nextStar;

	public void blow_Star_Particle ()
	{
		Transform star = transform.GetChild (nextStar);
		star.position = GameObject.Find ("PCartoon-Santa").transform.position;
		star.gameObject.SetActive (true);
		nextStar = (nextStar + 1) % transform.childCount;
	}
}
