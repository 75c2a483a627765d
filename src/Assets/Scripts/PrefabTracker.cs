/*
 * Tags a scene object with the prefab name that LevelExtracter writes into the level JSON.
 */
using UnityEngine;

public class PrefabTracker : MonoBehaviour {

	public string PrefabName;
	public ObjectType ObjectType;
}
