/*
 * Loads the menu scene, clears the dialog flag and fades the shared music in.
 */
using UnityEngine;

public class ButtonBackToMenu : ButtonScript {
	protected override void Click ()
	{
		Application.LoadLevel (GameController.controller.SceneIdMenu);
		GameController.controller.DialogShowing = false;
		GameController.controller.MusicScript.FadeIn ();
	}
}
