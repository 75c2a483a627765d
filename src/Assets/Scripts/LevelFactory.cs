/*
 * Loads the current level's JSON from Resources in Awake and parses it into storyboard ids, placed
 * world objects and a LevelConfiguration, which LevelController reads. The file comes from
 * GameController's Level number. If the file is missing, an error is logged and the menu scene is
 * loaded instead, leaving these fields null.
 */
using UnityEngine;
using SimpleJSON;

public class LevelFactory : MonoBehaviour {

	/// <summary>
	/// One placed element: the prefab name, its 2D position and whether it is an object or ground.
	/// </summary>
	public class WorldObject {
		public string Prefab;
		public Vector2 Position;
		public ObjectType Type;
	}

	/// <summary>
	/// Tuning values for a level, read from the JSON configuration block.
	/// </summary>
	public class LevelConfiguration {
		public float SlidingSpeedDown, SlidingSpeedSideways;
		public float FinishPosition;
		public PisteColor PisteColor;
		public int LevelDuration;
		public int PointsPerSecond;
		public int StarThresholdOne, StarThresholdTwo, StarThresholdThree;
	}

	public WorldObject[] WorldObjects;
	public string[] StoryboardIds;
	public LevelConfiguration Configuration;

	void Awake() {
		JSONNode json = this.GetJSON();
		
		if (json != null) {
			this.StoryboardIds = this.ParseStoryboardIds(json);
			this.WorldObjects = this.ParseWorldObjects(json);
			this.Configuration = this.ParseConfiguration(json);
		} else {
			Debug.LogError("JSON is null");

			Application.LoadLevel(GameController.controller.SceneIdMenu);
		}
	}

	private LevelConfiguration ParseConfiguration(JSONNode json) {

		JSONNode configJson = json["configuration"];

		LevelConfiguration configuration = new LevelConfiguration ();

		configuration.SlidingSpeedDown = configJson["sliding_speed_down"].AsFloat;
		configuration.SlidingSpeedSideways = configJson["sliding_speed_sideways"].AsFloat;
		configuration.FinishPosition = configJson ["finish_position"].AsFloat;
		configuration.LevelDuration = configJson ["level_duration"].AsInt;
		// The key is points_per_seconds, the same spelling LevelExtracter writes.
		configuration.PointsPerSecond = configJson ["points_per_seconds"].AsInt;
		configuration.StarThresholdOne = configJson ["star_threshold_one"].AsInt;
		configuration.StarThresholdTwo = configJson ["star_threshold_two"].AsInt;
		configuration.StarThresholdThree = configJson ["star_threshold_three"].AsInt;

		// The colour falls back to Blue when the string matches none of the three enum names; the
		// match is exact and case-sensitive.
		string colorString = (string) configJson ["piste_color"];
		PisteColor color = PisteColor.Blue;

		if (colorString.Equals (PisteColor.Blue.ToString())) {
			color = PisteColor.Blue;
		} else if (colorString.Equals (PisteColor.Red.ToString())) {
			color = PisteColor.Red;
		} else if (colorString.Equals (PisteColor.Black.ToString())) {
			color = PisteColor.Black;
		}

		configuration.PisteColor = color;
		
		return configuration;
	}

	private string[] ParseStoryboardIds(JSONNode json) {
		JSONNode storyboardsJson = json["storyboards"];

		// Storyboards are optional; without that node, the result is an empty array and none are
		// shown.
		if (storyboardsJson == null) {
			return new string[0];
		}

		// Ids keep their file order; LevelController shows them in reverse.
		string[] array = new string[storyboardsJson.Count];
		
		for(int i = 0; i < storyboardsJson.Count; i++) {
			JSONNode singleJson = storyboardsJson[i];
			array[i] = (string)singleJson["id"];
		}

		return array;
	}

	private WorldObject[] ParseWorldObjects(JSONNode json) {
		JSONNode objectsJson = json["objects"];
		WorldObject[] array = new WorldObject[objectsJson.Count];

		for(int i = 0; i < objectsJson.Count; i++) {
			JSONNode singleJson = objectsJson[i];

			WorldObject worldObject = new WorldObject();
			worldObject.Prefab = (string) singleJson["prefab"];
			// x and y become the object's Vector2 position.
			worldObject.Position = new Vector2(singleJson["x"].AsFloat, singleJson["y"].AsFloat);

			string typeString = (string) singleJson["type"];
			// Type strings that are not recognised default to Object.
			ObjectType type = ObjectType.Object;

			if (typeString.Equals (ObjectType.Object.ToString())) {
				type = ObjectType.Object;
			} else if (typeString.Equals (ObjectType.Ground.ToString())) {
				type = ObjectType.Ground;
			}

			worldObject.Type = type;

			array[i] = worldObject;
		}
		
		return array;
	}
	
	private JSONNode GetJSON() {
		// Level 2 gives Levels/level2; Resources paths leave out the .json extension.
		string levelName = "Levels/level" + GameController.controller.Level;
		TextAsset textAssetJson = Resources.Load<TextAsset> (levelName);

		if (textAssetJson != null) {
			return JSON.Parse (textAssetJson.text);
		}

		Debug.LogError ("Level \"" + levelName + ".json\" not found in Resources");
		
		return null;
	}
}
