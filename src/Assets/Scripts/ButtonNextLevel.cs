/*
 * Button that moves on to the next level of the same world when that level's file exists, and
 * otherwise returns to the menu. Either way, it clears the dialog flag.
 */
using UnityEngine;

public class ButtonNextLevel : ButtonScript {
	private string _nextLevel;

	void Start () {
		#region zerlege level name in world und level
		string currentLevel = GameController.controller.Level;
		string[] level = currentLevel.Split(new string[] { "-" }, System.StringSplitOptions.RemoveEmptyEntries);

		if (level.Length == 2)
		{
			Debug.Log (level [0]);
			Debug.Log (int.Parse (level [1]));
			Debug.Log (int.Parse (level [1]) + 1);
			// A level such as "2-3" gives the candidate "2-4". It is kept only if Resources holds
			// Levels/level2-4. Names that do not split into two parts leave _nextLevel null.
			string nextLevelName = level[0] + "-" + (int.Parse(level[1]) + 1);
			Debug.Log (nextLevelName);
			TextAsset nextLevel = Resources.Load<TextAsset>("Levels/level" + nextLevelName);
			if(nextLevel != null)
			{
				_nextLevel = nextLevelName;
			}
		}
		#endregion
	}

	protected override void Click ()
	{
		if (_nextLevel == null) {
			Application.LoadLevel (GameController.controller.SceneIdMenu);
		} else {
			GameController.controller.Level = _nextLevel;
			Application.LoadLevel (GameController.controller.SceneIdMain);
		}

		GameController.controller.DialogShowing = false;
	}
}
