/*
 * Any collider entering this trigger sets the level state to Finishing, which starts the
 * controller's finishing logic.
 */
using UnityEngine;

public class FinishDetector : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		LevelController.controller.State = LevelController.LevelState.Finishing;
	}

}
