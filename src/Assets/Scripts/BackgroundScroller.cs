using UnityEngine;

public class BackgroundScroller : MonoBehaviour {
	public float RepeatingUnits;

	Camera mainCamera;

	// Use this for initialization
	void Start () {
		mainCamera = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
		float ytoDist = mainCamera.transform.position.y;
		float yfromDist = transform.position.y;

		if (Mathf.Abs (ytoDist - yfromDist) > mainCamera.orthographicSize + RepeatingUnits) {
			transform.position += new Vector3(0, -RepeatingUnits, 0);		
		}
	}
}
