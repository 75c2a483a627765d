using UnityEngine;

public class TextRender : MonoBehaviour {
	public int SortingLayarID;
	public int SortingOrder;

	private MeshRenderer _meshRenderer;

	void Start () {
		_meshRenderer = gameObject.GetComponent<MeshRenderer>();
		_meshRenderer.sortingLayerID = SortingLayarID;
		_meshRenderer.sortingOrder= SortingOrder;
	}

	void Update () {
		if (SortingLayarID != _meshRenderer.sortingLayerID) {
			_meshRenderer.sortingLayerID = SortingLayarID;
		}
		if (SortingOrder != _meshRenderer.sortingOrder) {
			_meshRenderer.sortingOrder = SortingOrder;
		}
	}
}
