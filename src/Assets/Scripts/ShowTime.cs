/*
 * Shows the level's remaining seconds in this object's TextMesh: the full duration before the run
 * starts, then the duration minus the rounded elapsed time while running.
 */
using UnityEngine;

public class ShowTime : MonoBehaviour {

	private TextMesh _textMesh;
	
	void Start () {
		this._textMesh = this.gameObject.GetComponent<TextMesh> ();
	}
	
	void Update () {
		LevelController controller = LevelController.controller;

		if (controller.State == LevelController.LevelState.GearSelection || controller.State == LevelController.LevelState.Countdown) {
			this._textMesh.text = LevelController.controller.LevelDurationSeconds.ToString ();
		} else if (controller.State == LevelController.LevelState.Running && ! controller.GamePaused) {

			int remainingSeconds = controller.LevelDurationSeconds - Mathf.RoundToInt(Time.timeSinceLevelLoad - controller.TimeStart);
			// Negative values are not written, so the display stops at 0. For a 40 s level, 12.4 s
			// elapsed shows 28.
			if (remainingSeconds >= 0) {
				this._textMesh.text = remainingSeconds.ToString ();
			}
		}
	}
}
