using UnityEngine;

public class WorldRenderer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		LevelFactory f = LevelController.controller.Factory;
		if (f != null) {
			RenderWorldObjects(f);
			PositionFinishLine(f);
		}
	}
	
	private void PositionFinishLine(LevelFactory factory) {
		if (FinishLine != null && FinishLine.GetComponent<FinishDetector>() != null) {
			Vector3 p = FinishLine.transform.position;
			p.y = factory.Configuration.FinishPosition;
			FinishLine.transform.position = p;
		} else {
			Debug.LogError("GameObject \"FinishLine\" null or component FinishDetector not found");
		}
	}
	
	private void RenderWorldObjects(LevelFactory factory) {
		foreach (LevelFactory.WorldObject o in factory.WorldObjects) {
			// cloned here, slightly inefficient but is quicker to develop, way to rethink this is to preload each
			// of the prefabs in memory and there -> deep clone them in memory rather than from resources
			Transform item = Resources.Load<Transform>("Prefabs/" + o.Prefab);
			if (item != null) {
				Vector3 pos = new Vector3(o.Position.x, o.Position.y);
				Transform t = Instantiate(item, pos, Quaternion.identity) as Transform;
				if (o.Type == ObjectType.Object) {
					t.parent = WorldObjectGroup;
				} else if (o.Type == ObjectType.Ground) {
					t.parent = WorldGroundGroup;
				}
			} else {
				Debug.LogError("Prefab \"Prefabs/" + o.Prefab + "\" not found in Resources");
			}
		}
	}
	
	public Transform WorldObjectGroup;
	public Transform WorldGroundGroup;
	public Transform FinishLine;
	
}
