/*
 * Each frame, shows FilledSprite when the current level has a gold flag for this object's Gear,
 * and EmptySprite otherwise. With Gear None, it always shows empty.
 */
using UnityEngine;

public class ShowPins : MonoBehaviour {

	public GearType Gear = GearType.None;
	public Sprite EmptySprite;
	public Sprite FilledSprite;

	private SpriteRenderer _renderer;

	void Start () {
		this._renderer = this.renderer as SpriteRenderer;
	}
	
	void Update () {
		HighScoreLevel score = GameController.controller.HighScores[GameController.controller.Level];

		if ((this.Gear == GearType.Tube && score.TubeGold) ||
		    (this.Gear == GearType.Skis && score.SkisGold) ||
		    (this.Gear == GearType.Snowboard && score.BoardGold)) {

			this._renderer.sprite = this.FilledSprite;
		} else {
			this._renderer.sprite = this.EmptySprite;
		}
	}
}
