/*
 * Each frame, enables this object's 2D collider only while Animator is running.
 */
using UnityEngine;

public class YetiGround : MonoBehaviour {

	public SimpleAnimator Animator;

	void Update () {
		if (this.Animator.AnimationRunning) {
			this.collider2D.enabled = true;
		} else {
			this.collider2D.enabled = false;
		}
	}

}
