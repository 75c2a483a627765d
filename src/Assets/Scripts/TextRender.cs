/*
 * Copies the inspector sorting layer and order onto the MeshRenderer at start, and again whenever
 * either one differs, so text draws in the chosen layer.
 */
using UnityEngine;

public class TextRender : MonoBehaviour {
	public int SortingLayerID;
	public int SortingOrder;

	private MeshRenderer _meshRenderer;

	void Start () {
		_meshRenderer = gameObject.GetComponent<MeshRenderer>();
		_meshRenderer.sortingLayerID = SortingLayerID;
		_meshRenderer.sortingOrder= SortingOrder;
	}

	void Update () {
		if (SortingLayerID != _meshRenderer.sortingLayerID) {
			_meshRenderer.sortingLayerID = SortingLayerID;
		}
		if (SortingOrder != _meshRenderer.sortingOrder) {
			_meshRenderer.sortingOrder = SortingOrder;
		}
	}
}
