using UnityEngine;

/// <summary>
/// Plays the run clip once, 1.4 times faster, and only for the first five seconds.
/// </summary>
public class BullBehaviours : MonoBehaviour {

	public AnimationClip runAnimation;
	
	// Use this for initialization
	void Start () {
		
		animation[runAnimation.name].wrapMode = WrapMode.Once;
		animation[runAnimation.name].speed = 1.4f;
		animation.Stop();
		Invoke("setOfAnimation",5);
	}
	
	// Update is called once per frame
	void Update () {
	
		// Runs every frame only until setOfAnimation disables this component after five seconds.
		animation.CrossFade(runAnimation.name);
	}
	
	void setOfAnimation()
	{
		enabled = false;
	}
}
