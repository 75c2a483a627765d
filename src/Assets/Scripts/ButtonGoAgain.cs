/*
 * Requests a restart that keeps the current level's gear, then reloads the main scene and clears
 * the dialog flag.
 */
using UnityEngine;

public class ButtonGoAgain : ButtonScript {
	protected override void Click ()
	{
		GameController.controller.RestartLevel = true;
		GameController.controller.RestartLevelGear = LevelController.controller.Gear;

		Application.LoadLevel (GameController.controller.SceneIdMain);
		GameController.controller.DialogShowing = false;
	}
}
