/*
 * In the editor, when OutputLevelJSON is set, logs the scene's layout as level JSON once, half a
 * second after load. The output has a configuration block of fixed values plus the FinishLine
 * object's y, and an objects array. That array is built from the direct children of WorldObject
 * and WorldGround that carry a PrefabTracker. Its keys are the ones LevelFactory parses.
 */
using UnityEngine;
using SimpleJSON;

public class LevelExtracter : MonoBehaviour {

	public bool OutputLevelJSON = false;
	public Transform WorldObject;
	public Transform WorldGround;

	private bool done = false;

	void Start () {
		this.done = false;
	}

	void Update () {
		// Waits half a second after load, then the done flag keeps this to a single run.
		if (! this.done && Time.timeSinceLevelLoad > .5) {
			this.done = true;
			
			if (Application.isEditor && this.OutputLevelJSON) {
				// Configuration
				JSONClass config = new JSONClass ();
				config.Add ("sliding_speed_down", new JSONData (6));
				config.Add ("sliding_speed_sideways", new JSONData (5));
				config.Add ("finish_position", this.GetFinishPosition ());
				config.Add ("piste_color", new JSONData ("Blue"));
				config.Add ("level_duration", new JSONData (40));
				config.Add ("points_per_seconds", new JSONData (150));
				config.Add ("star_threshold_one", new JSONData (2000));
				config.Add ("star_threshold_two", new JSONData (3000));
				config.Add ("star_threshold_three", new JSONData (4000));

				JSONClass json = new JSONClass ();
				json.Add ("configuration", config);
				json.Add ("objects", this.GetWorldObjects (this.gameObject));

				Debug.Log (json.ToString ());
			}
		}
	}

	private JSONData GetFinishPosition() {
		// Needs an active object named FinishLine in the scene; only its y is written.
		GameObject finishLine = GameObject.Find("FinishLine");
		return new JSONData (finishLine.transform.position.y);
	}
	
	private JSONArray GetWorldObjects( GameObject world ) {
		JSONArray array = new JSONArray ();

		// Only direct children are visited, and each entry's type comes from which parent it sits
		// under, not from its PrefabTracker's ObjectType.
		foreach (Transform container in this.WorldObject.transform) {
			JSONClass objectJson = this.GetSinglePrefab (container, ObjectType.Object);

			if (objectJson != null) {
				array.Add (objectJson);
			}
		}

		foreach (Transform container in this.WorldGround.transform) {
			JSONClass objectJson = this.GetSinglePrefab (container, ObjectType.Ground);
			
			if (objectJson != null) {
				array.Add (objectJson);
			}
		}

		return array;
	}

	private JSONClass GetSinglePrefab(Transform transform, ObjectType objectType) {
		PrefabTracker tracker = transform.gameObject.GetComponent<PrefabTracker>();

		// Children without a PrefabTracker return null and are left out of the array.
		if (tracker != null) {
			JSONClass objectJson = new JSONClass ();
			objectJson.Add ("prefab", new JSONData (tracker.PrefabName));
			objectJson.Add ("x", new JSONData (transform.position.x));
			objectJson.Add ("y", new JSONData (transform.position.y));
			// The type is written as the enum name, Object or Ground, which is the exact string
			// LevelFactory compares.
			objectJson.Add ("type", objectType.ToString());

			return objectJson;
		}

		return null;
	}
}
