/*
 * Pauses the level, but only while no dialog is showing.
 */
using UnityEngine;

public class ButtonPause : ButtonScript {
	protected override void Click ()
	{
		if (!GameController.controller.DialogShowing) {
			LevelController.controller.GamePaused = true;
		}
	}
}
