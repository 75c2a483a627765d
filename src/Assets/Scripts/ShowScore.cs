/*
 * Each frame, writes one of LevelController's numbers into this object's TextMesh: the base score,
 * the time bonus or their sum, chosen by Type.
 */
using UnityEngine;

public class ShowScore : MonoBehaviour {

	public enum ScoreType {Score, TimeBonus, Total};

	private TextMesh _textMesh;
	public ScoreType Type = ScoreType.Score;

	void Start () {
		this._textMesh = this.gameObject.GetComponent<TextMesh>();
	}
	
	void Update () {
		int score = 0;

		switch (this.Type) {
		case ScoreType.Score:
			score = LevelController.controller.Score;
			break;
		case ScoreType.TimeBonus:
			score = LevelController.controller.ScoreTime;
			break;
		case ScoreType.Total:
			// Total matches what StoreResults records: 2500 plus 1650 shows 4150.
			score = LevelController.controller.Score + LevelController.controller.ScoreTime;
			break;
		}

		this._textMesh.text = score + "";
	}
}
