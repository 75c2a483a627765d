/*
 * Clears the dialog flag and loads the main scene by its stored id.
 */
using UnityEngine;

public class LevelStartButton : ButtonScript {
	protected override void Click () {
		GameController.controller.DialogShowing = false;
		Application.LoadLevel(GameController.controller.SceneIdMain);
	}
}
