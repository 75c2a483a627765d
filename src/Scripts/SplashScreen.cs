using UnityEngine;

public class SplashScreen : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Time.timeSinceLevelLoad > 2) {
			Application.LoadLevel(GameController.controller.SceneIdMenu);
		}
	}
}
