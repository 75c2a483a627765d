/*
 * Shares the current level's high score to a Facebook feed on click, or starts a login if the
 * player isn't logged in; clicks do nothing before the SDK is initialized.
 */
using UnityEngine;

public class ButtonShareHighscore : ButtonScript {

	protected override void Click () {
		if (GameController.controller.FacebookInitialized) {
			if (FB.IsLoggedIn) {
				GameController controller = GameController.controller;
				int highScore = controller.HighScores [controller.Level].HighScore;
				FB.Feed (
					link: "http://share.example/",
					linkName: "I scored " + highScore + " points in level " + controller.Level + " of Yeti Crash",
					linkCaption: "Try to beat me, if you can!",
					picture: "http://share.example/external/facebook-share-logo.png",
					callback: this.FBCallback);
			} else {
				// Logging in doesn't post anything, because the callback only logs, so sharing
				// needs another click.
				FB.Login ("public_profile", this.FBCallback);
			}
		}
	}

	private void FBCallback(FBResult result) {
		Debug.Log ("FB CallBack");
	}

}
