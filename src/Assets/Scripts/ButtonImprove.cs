/*
 * Requests a restart with no gear preselected, then reloads the main scene and clears the dialog
 * flag.
 */
using UnityEngine;

public class ButtonImprove : ButtonScript {
	protected override void Click ()
	{
		GameController.controller.RestartLevel = true;
		GameController.controller.RestartLevelGear = GearType.None;
		
		Application.LoadLevel (GameController.controller.SceneIdMain);
		GameController.controller.DialogShowing = false;
	}
}
