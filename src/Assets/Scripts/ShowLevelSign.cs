/*
 * On start, sets this object's sprite from Resources at LevelSignsPath, a slash and the level
 * number; level 3 loads LevelSignsPath + "/3".
 */
using UnityEngine;

public class ShowLevelSign : MonoBehaviour {

	public string LevelSignsPath;

	void Start () {
		GameController controller = GameController.controller;
		
		SpriteRenderer spriteRenderer = this.renderer as SpriteRenderer;
		spriteRenderer.sprite = Resources.Load<Sprite> (this.LevelSignsPath + "/" + controller.Level);
	}
}
