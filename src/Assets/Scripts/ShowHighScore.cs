/*
 * On start, writes the current level's stored high score into this object's TextMesh; it does not
 * refresh later.
 */
using UnityEngine;

public class ShowHighScore : MonoBehaviour {

	void Start () {
		GameController controller = GameController.controller;

		TextMesh textMesh = this.gameObject.GetComponent<TextMesh>();

		textMesh.text = controller.HighScores[controller.Level].HighScore + "";
	}
}
