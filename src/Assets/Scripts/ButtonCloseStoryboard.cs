/*
 * When clicked, destroys the game object this button sits on.
 */
using UnityEngine;

public class ButtonCloseStoryboard : ButtonScript {
	protected override void Click ()
	{
		Destroy (transform.gameObject);
	}
}
