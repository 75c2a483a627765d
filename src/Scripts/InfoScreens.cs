/*
 * On click, spawns one Storyboard prefab per listed name at the camera's height, each with its own
 * sprite.
 */
using UnityEngine;

public class InfoScreens : ButtonScript {

	public string[] Storyboards;
	
	protected override void Click () {
		for (int i = 0; i < Storyboards.Length; i++) {
			Transform item = Resources.Load<Transform>("Prefabs/Storyboard");
			SpriteRenderer renderer = item.renderer as SpriteRenderer;
			// Names are read in reverse, so the last listed name is spawned first.
			renderer.sprite = Resources.Load<Sprite>("Images/Storyboards/storyboard_" + Storyboards[Storyboards.Length - i - 1]);
			// z = -(3 + i/100): with three names z is -3, -3.01, -3.02.
			Vector3 pos = new Vector3(0.0f, Camera.main.transform.position.y, (i / 100f + 3f) * -1);
			Instantiate(item, pos, Quaternion.identity);
		}
	}
}
