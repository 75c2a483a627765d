/*
 * Toggles the shared GameController.controller.AudioMute flag on click and keeps its sprite
 * matching that flag, showing SpriteOff while muted and SpriteOn otherwise.
 */
using UnityEngine;

public class ButtonMuteAudio : ButtonScript {
	
	public Sprite SpriteOn;
	public Sprite SpriteOff;
	
	private SpriteRenderer _spriteRenderer;
	private bool _lastState;
	
	// Use this for initialization
	void Start () {
		_spriteRenderer = renderer as SpriteRenderer;
		_lastState = GameController.controller.AudioMute;
		UpdateSprite();
	}
	
	protected override void Update () {
		base.Update();
		// Polling the flag each frame makes the sprite follow changes made anywhere, not only by
		// this button's Click.
		if (GameController.controller.AudioMute != _lastState) {
			UpdateSprite();
			_lastState = GameController.controller.AudioMute;
		}
	}
	
	protected override void Click () {
		GameController.controller.AudioMute = !GameController.controller.AudioMute;
	}
	
	private void UpdateSprite() {
		if (GameController.controller.AudioMute) {
			_spriteRenderer.sprite = SpriteOff;
		} else {
			_spriteRenderer.sprite = SpriteOn;
		}
	}
}
