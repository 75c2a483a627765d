/*
 * Applies the chosen gear and sets the level to Countdown, then destroys the parent selection
 * dialog and clears the dialog flag.
 */
using UnityEngine;

public class ButtonSelectGear : ButtonScript {
	public GearType Gear;

	protected override void Click ()
	{
		LevelController.controller.Gear = Gear;
		LevelController.controller.State = LevelController.LevelState.Countdown;

		Destroy(transform.parent.gameObject);
		GameController.controller.DialogShowing = false;
	}
}
