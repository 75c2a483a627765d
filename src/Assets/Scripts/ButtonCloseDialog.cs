/*
 * Unpauses the level, destroys the parent dialog object and clears the dialog flag.
 */
using UnityEngine;

public class ButtonCloseDialog : ButtonScript {
	protected override void Click ()
	{
		LevelController.controller.GamePaused = false;
		Destroy (transform.parent.gameObject);
		
		GameController.controller.DialogShowing = false;
	}
}
