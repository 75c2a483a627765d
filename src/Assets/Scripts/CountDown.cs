/*
 * Swaps this object's sprite from Three to Two, One and Go as seconds pass after LevelController
 * enters Countdown, then sets the controller's state to Running.
 */
using UnityEngine;

public class CountDown : MonoBehaviour {
	
	private SpriteRenderer spriteRenderer;
	private float startTime;

	public Sprite Three;
	public Sprite Two;
	public Sprite One;
	public Sprite Go;

	void Start () {
		this.spriteRenderer = this.renderer as SpriteRenderer;
		this.spriteRenderer.sprite = this.Three;

		this.startTime = 0;
	}
	
	void Update () {
		// The start time is taken once; Start resets it to zero, and zero means the countdown has
		// not begun.
		if (LevelController.controller.State == LevelController.LevelState.Countdown && this.startTime == 0) {
			this.startTime = Time.timeSinceLevelLoad;
		}

		if (this.startTime > 0) {
			float passedTime = Time.timeSinceLevelLoad - this.startTime;
			
			// Each branch also checks the current sprite, so each swap happens once and Running is
			// set only once. For example, at 3.2 s Go is shown and the run starts.
			if (passedTime > 1f &&  passedTime < 2f && this.spriteRenderer.sprite != this.Two) {
				this.spriteRenderer.sprite = this.Two;
			} else if (passedTime > 2f && passedTime < 3f && this.spriteRenderer.sprite != this.One) {
				this.spriteRenderer.sprite = this.One;
			} else if (passedTime > 3f && this.spriteRenderer.sprite != this.Go) {
				this.spriteRenderer.sprite = this.Go;
				LevelController.controller.State = LevelController.LevelState.Running;
			}
		}
	}

}
