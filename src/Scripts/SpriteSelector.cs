/*
 * Loads the sprite at SpritePath plus a suffix for the current level's piste color, reloading
 * whenever SpritePath changes to a new non-null value.
 */
using UnityEngine;

public class SpriteSelector : MonoBehaviour {
	
	public string SpritePath;
	private SpriteRenderer _spriteRenderer;
	private string _lastSpritePath;
	
	// Use this for initialization
	void Start () {
		_spriteRenderer = renderer as SpriteRenderer;
		if (SpritePath != null) {
			LoadSprite();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// _lastSpritePath starts null, so the first Update reloads the sprite already loaded in
		// Start.
		if (SpritePath != null && !SpritePath.Equals(_lastSpritePath)) {
			LoadSprite();
			_lastSpritePath = SpritePath;
		}
	}
	
	private void LoadSprite() {
		string suffix = string.Empty;
		PisteColor color = LevelController.controller.Factory.Configuration.PisteColor;
		if (color == PisteColor.Blue) {
			suffix = "_blue";
		} else if (color == PisteColor.Red) {
			suffix = "_red";
		} else if (color == PisteColor.Black) {
			suffix = "_black";
		}
		_spriteRenderer.sprite = Resources.Load<Sprite>(SpritePath + suffix);
	}
}
