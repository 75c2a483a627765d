/*
 * Sends this object skiing downward after it has been seen and has then left the view. It becomes
 * Spotted when it first becomes visible and Waiting when it leaves the view. After WaitingTime
 * seconds it starts the animator and moves down at about Speed units per second, stopping while
 * the game is paused. Leaving the view again while skiing destroys it.
 */
using UnityEngine;

public class YetiSkiing : MonoBehaviour {

	public enum Phase {Initial, Spotted, Waiting, Skiing};

	public SimpleAnimator Animator;
	public float WaitingTime;
	public float Speed;

	public Phase _phase;

	private Vector3 _movementDirection = new Vector3(0, -1, 0);
	private float _startWaitingTime = 0f;

	void Start () {
		this._phase = Phase.Initial;
	}

	void Update () {

		// The switch to Skiing does not check for a pause, and no movement happens on that frame.
		if (this._phase == Phase.Waiting && Time.timeSinceLevelLoad - this._startWaitingTime > this.WaitingTime) {
			this._phase = Phase.Skiing;
			this.Animator.AnimationRunning = true;
		} else if (this._phase == Phase.Skiing && !LevelController.controller.GamePaused) {
			Vector3 position = this.transform.position;
			Vector3 newPosition = this._movementDirection * this.Speed + position;

			this.transform.position = Vector3.Lerp(position, newPosition, Time.smoothDeltaTime);
		}
	}

	void OnBecameVisible() {
		Debug.Log ("OnBecameVisible");

		if (this._phase == Phase.Initial) {
			this._phase = Phase.Spotted;
		}
	}

	void OnBecameInvisible() {
		Debug.Log ("OnBecameInvisible");
		if (this._phase == Phase.Spotted) {
			this._phase = Phase.Waiting;
			// The wait is timed from the moment the object leaves the view, not from when it was
			// spotted.
			this._startWaitingTime = Time.timeSinceLevelLoad;
		} else if (this._phase == Phase.Skiing) {
			Destroy(this.gameObject);
		}
	}
}
