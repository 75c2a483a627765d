using UnityEngine;

public class EnergyCircle : MonoBehaviour {
	
	private SpriteRenderer _spriteRenderer;
	
	// Use this for initialization
	void Start () {
		_spriteRenderer = renderer as SpriteRenderer;
	}
	
	// Update is called once per frame
	void Update () {
		_spriteRenderer.sprite = GameController.controller.Energy.GetCurrentSprite();
	}
}
