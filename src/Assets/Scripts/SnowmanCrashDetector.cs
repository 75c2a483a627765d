/*
 * The first time something stays in this trigger while the level is Running, plays the crash
 * animation once and adds 500 to the score; later contacts do nothing.
 */
using UnityEngine;

public class SnowmanCrashDetector : MonoBehaviour {

	public SimpleAnimator Animator;

	private bool _crashed = false;

	void OnTriggerStay2D(Collider2D other) {
		if (!this._crashed && LevelController.controller.State == LevelController.LevelState.Running) {
			
			this.Animator.AnimateOnce();
			this._crashed = true;
			LevelController.controller.Score += 500;

		}
	}
}
