/*
 * Closes the dialog this button belongs to by clearing the shared dialog flag and destroying the
 * parent object.
 */
using UnityEngine;

public class DialogCloseButton : ButtonScript {
	
	protected override void Click () {
		GameController.controller.DialogShowing = false;
		Destroy(transform.parent.gameObject);
	}
}
