using UnityEngine;

/// <summary>
/// Sits on a coin's renderer and hands the renderer's visibility messages on to the coin.
/// </summary>
public class RendererVisibiltiyCallBack : MonoBehaviour {

	public CoinBehaviour_FakeCollider coinsBehavior;

	void OnBecameVisible ()
	{
		coinsBehavior._OnBecameVisible ();
	}

	void OnBecameInvisible ()
	{
		coinsBehavior._OnBecameInvisible ();
	}
}
