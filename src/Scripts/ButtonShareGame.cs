/*
 * On click, posts a Facebook feed story if the user is logged in, or starts a login otherwise;
 * nothing happens until the game controller reports the SDK initialized.
 */
using UnityEngine;

public class ButtonShareGame : ButtonScript {
	
	protected override void Click () {
		if (GameController.controller.FacebookInitialized) {
			if (FB.IsLoggedIn) {
				FB.Feed(
				        string.Empty,
				        "http://winter-game.example/",
				        "The coolest winter game ever: Yeti Crash!",
				        "Winter has never been more exciting!",
				        string.Empty,
				        "http://winter-game.example/external/facebook-share-logo.png",
				        string.Empty,
				        string.Empty,
				        string.Empty,
				        string.Empty,
						null,
				        FBCallback);
			} else {
				// A successful login does not post anything, so the share needs a second click.
				FB.Login("public_profile", FBCallback);
			}
		}
	}
	
	private void FBCallback(FBResult result) {
		Debug.Log("FB CallBack");	
	}
}
