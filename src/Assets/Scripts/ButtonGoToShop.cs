/*
 * Loads the shop scene, clears the dialog flag and fades the shared music in.
 */
using UnityEngine;

public class ButtonGoToShop : ButtonScript {
	protected override void Click()
	{
		Application.LoadLevel (GameController.controller.SceneIdShop);
		GameController.controller.DialogShowing = false;
		GameController.controller.MusicScript.FadeIn();
	}
}
