/*
 * In debug builds only, draws buttons that delete the saved high score file, reload controller
 * data and restart the scene, or log in to Facebook and post a test feed story.
 */
using UnityEngine;
using System.IO;

public class DebugTools : MonoBehaviour {

	void OnGUI() {
		if (Debug.isDebugBuild) {
			if (GUI.Button(new Rect(10, 10, 110, 40), "Clear save data")) {
				string file = Application.persistentDataPath + "/" + "HighScoreData.dat";
				if (File.Exists(file)) {
					File.Delete(file);
					// Reloading before restarting the scene lets the new scene read the emptied
					// data; if no save file exists, none of this runs.
					GameController.controller.Load();
					Application.LoadLevel(Application.loadedLevelName);
				}
			}
			if (GameController.controller.FacebookInitialized) {
				if (FB.IsLoggedIn) {
					if (GUI.Button(new Rect(10, 110, 110, 40), "Facebook post feed")) {
						FB.Feed(
						        string.Empty,
						        "http://winter-game.example/",
						        "Checkout this cool game!",
						        "TEST! I managed to come down the Yeti Hill!",
						        string.Empty,
						        "http://placehold.it/300",
						        string.Empty,
						        string.Empty,
						        string.Empty,
						        string.Empty,
								null,
						        FBCallback);
					}
				} else if (GUI.Button(new Rect(10, 60, 110, 40), "Facebook login")) {
					// Once logged in, the next GUI pass replaces this button with the feed button.
					FB.Login("public_profile,publish_actions", FBCallback);
				}
			}
		}
	}
	
	private void FBCallback(FBResult result) {
		Debug.Log("FB CallBack");	
	}
}
