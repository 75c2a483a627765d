/*
 * Moves this object back and forth along x between MinX and MaxX while Running, turning when it
 * passes a bound. The sprite is mirrored through localScale whenever the direction of travel
 * differs from SpriteOrientation, the way the sprite is drawn. Without Loopback, the object stops
 * at its first turn away from its drawn facing.
 */
using UnityEngine;

public class SimpleMover : MonoBehaviour {

	public enum Orientation{Left,Right};

	public float MinX;
	public float MaxX;
	public float Speed;
	public bool Running;
	public bool Loopback;
	public Orientation SpriteOrientation;

	private Orientation _currentOrientation;
	private Vector3 _movementDirection;

	void Start () {
		this._currentOrientation = this.SpriteOrientation;
		this.UpdateMovementDirection();
	}

	void Update () {
		if(this.Running) {
			Vector3 position = this.transform.position;
			
			// Bounds are checked before moving, so the object can pass a bound by one frame's step
			// before it turns.
			if (position.x < this.MinX) {
				this._currentOrientation = Orientation.Right;
				this.UpdateMovementDirection();
				this.UpdateSpriteDirection();
				
				this.CheckLoopback();
			} else if (position.x > this.MaxX) {
				this._currentOrientation = Orientation.Left;
				this.UpdateMovementDirection();
				this.UpdateSpriteDirection();
				
				this.CheckLoopback();
			}
			
			// Lerping by smoothDeltaTime moves about Speed units per second; Speed 2 at 0.02 s per
			// frame moves 0.04. The move still happens on the frame Running is cleared.
			Vector3 newPosition = this._movementDirection * this.Speed + position;
			
			this.transform.position = Vector3.Lerp(position, newPosition, Time.smoothDeltaTime);
		}
	}

	private void UpdateMovementDirection() {
		switch (this._currentOrientation) {
			case Orientation.Left:
				this._movementDirection = new Vector3(-1, 0, 0);
				break;
			case Orientation.Right:
				this._movementDirection = new Vector3(1, 0, 0);
				break;
		}
	}

	private void UpdateSpriteDirection() {
		if (this._currentOrientation == this.SpriteOrientation) {
			this.transform.localScale = new Vector3(1, 1, 1);
		} else {
			this.transform.localScale = new Vector3(-1, 1, 1);
		}
	}

	private void CheckLoopback() {
		if (! this.Loopback && this._currentOrientation != this.SpriteOrientation) {
			this.Running = false;
		}
	}
}
