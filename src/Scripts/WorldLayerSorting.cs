/*
 * Each frame, moves any child renderer on layer SortingLayerAbove to SortingLayerNormal once that
 * child is above the pivot object's y; nothing moves it back.
 */
using UnityEngine;

public class WorldLayerSorting : MonoBehaviour {
	
	public GameObject PivotGameObject;
	public int SortingLayerNormal;
	public int SortingLayerAbove;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		float pivotYPosition = PivotGameObject.transform.position.y;
		foreach (Transform child in transform) {
			if (child.GetComponent(typeof(Renderer)) != null &&
					child.renderer.sortingLayerID == SortingLayerAbove &&
					child.position.y > pivotYPosition) {
				child.renderer.sortingLayerID = SortingLayerNormal;
			}
		}
	}
}
