/*
 * Each frame moves the main camera to this object's y plus CorrectionY, keeping the camera's x and
 * z.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour {

	public float CorrectionY = 0;

	void Start () {
	
	}

	void Update () {
		Vector3 position = Camera.main.transform.position;

		position.y = this.transform.position.y + this.CorrectionY;
		Camera.main.transform.position = position;
	}

}
