/*
 * Tracks whether this object's trigger overlaps the assigned left or right wall objects;
 * SlidingDown reads the flags to zero any tilt toward a touched wall.
 */
using UnityEngine;

public class WallDetector : MonoBehaviour {
	
	public GameObject WallLeft;
	public GameObject WallRight;
	public bool WallLeftDetected;
	public bool WallRightDetected;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnDisable() {
		// Flags are reset when disabled so a wall contact doesn't persist into a later enable.
		WallLeftDetected = false;
		WallRightDetected = false;
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject == WallLeft) {
			WallLeftDetected = true;
		} else if (other.gameObject == WallRight) {
			WallRightDetected = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D other) {
		if (other.gameObject == WallLeft) {
			WallLeftDetected = false;
		} else if (other.gameObject == WallRight) {
			WallRightDetected = false;
		}
	}
}
