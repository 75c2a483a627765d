/*
 * Each frame, shows whether the current level's stored rating reaches this object's Star; a slot
 * fills for any rating at or above it, so slot Two fills for Two or Three. With a GoldAnimator,
 * reaching the rating first plays the animation once, and FilledSprite appears only after the
 * animation stops. The sprite is left unchanged while the animation runs.
 */
using UnityEngine;

public class ShowStars : MonoBehaviour {

	public Stars Star;
	public Sprite EmptySprite;
	public Sprite FilledSprite;
	public SimpleAnimator GoldAnimator;

	private SpriteRenderer _renderer;
	private bool _animationRun;

	void Start () {
		this._renderer = this.renderer as SpriteRenderer;
		this._animationRun = false;
	}
	
	void Update () {

		HighScoreLevel score = GameController.controller.HighScores[GameController.controller.Level];

		if (this.Star == Stars.One && (score.Stars == Stars.One || score.Stars == Stars.Two || score.Stars == Stars.Three) ||
		    (this.Star == Stars.Two && (score.Stars == Stars.Two || score.Stars == Stars.Three)) ||
		    (this.Star == Stars.Three && score.Stars == Stars.Three)) {

			if (this.GoldAnimator == null) {
				this._renderer.sprite = this.FilledSprite;
			} else if (this._animationRun && ! this.GoldAnimator.AnimationRunning) {
				this._renderer.sprite = this.FilledSprite;
			} else if (! this._animationRun) {
				this.GoldAnimator.AnimateOnce();
				this._animationRun = true;
			}
		
		} else {
			this._renderer.sprite = this.EmptySprite;
		}
	}
}
