/*
 * Level map button: reads its level's HighScores entry, unlocks a closed level once its required
 * level is finished or none is required, shows a sprite for the status, and on click opens the
 * start dialog unless a dialog is already showing or the level is still closed.
 */
using UnityEngine;

public class LevelSelector : ButtonScript {
	
	public Sprite SpriteClosed;
	public Sprite SpriteCurrent;
	public Sprite SpriteOpen;
	public Sprite SpriteGold;
	public string Level;
	private HighScoreLevel highScoreLevel;
	private SpriteRenderer spriteRenderer;
	
	// Use this for initialization
	void Start () {
		highScoreLevel = GameController.controller.HighScores[Level];
		spriteRenderer = renderer as SpriteRenderer;
		// Unlocking happens in Start, so a level only opens when its selector is created after the
		// required level is finished.
		if (highScoreLevel.Status == LevelStatus.Closed) {	// if status = closed but we can open the level, update status
			if (highScoreLevel.RequiredLevel == null ||
					highScoreLevel.RequiredLevel.Status == LevelStatus.Finished) {
				highScoreLevel.Status = LevelStatus.Open;
			}
		}
		UpdateSprite();
	}
	
	protected override void Click () {
		if (!GameController.controller.DialogShowing &&
				GameController.controller.HighScores[Level].Status != LevelStatus.Closed) {
			// The chosen level is stored on the shared controller, and setting DialogShowing
			// blocks further selector clicks until the dialog clears it.
			GameController.controller.Level = Level;
			GameController.controller.DialogShowing = true;
			Transform dialog = Resources.Load<Transform>("Prefabs/Dialog_Level_Start");
			Instantiate(dialog, new Vector3(0.0f, 0.0f, dialog.position.z), Quaternion.identity);
		}
	}
	
	private void UpdateSprite() {
		switch(highScoreLevel.Status) {
		case LevelStatus.Open:
			spriteRenderer.sprite = SpriteCurrent;
			break;
		case LevelStatus.Closed:
			spriteRenderer.sprite = SpriteClosed;
			break;
		case LevelStatus.Finished:
			spriteRenderer.sprite = SpriteOpen;
			break;
		}
	}
}
