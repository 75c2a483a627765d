/*
 * Moves the player sprite down the slope every frame. While the level is Running, tilt from
 * GetXForce sets direction, animation row and speed; once the LevelController state becomes
 * Finishing, it heads straight down, slows over the collision or finish animation and sets the
 * state to Finished when that animation runs out. Running and finish sprite sets are swapped when
 * the controller's gear changes, and the skiing sound plays only while running or finishing
 * unpaused.
 */
using UnityEngine;

public class SlidingDown : MonoBehaviour {
	
	public Sprite[] SpritesRunning;
	public Sprite[] SpritesCollision;
	public Sprite[] SpritesFinish;
	public int SpriteRows;
	public int SpritesPerRows;
	public float DegreeRange;
	public float AccelerometerRange;
	public float AnimationFPS;
	public float SlidingSpeedDown;
	public float SlidingSpeedSideways;
	public float SlidingSpeed;
	public GameObject CollisionRegionDown;
	public WallDetector WallDetector;
	public AudioScript SkiingSound;
		
	private SpriteRenderer _spriteRenderer;
	private Vector3 _movementDirection;
	private bool _collisionTriggered;
	private float _finishTime;
	private int _lastSpriteRow;
	private GearType _gear;
		
	// Use this for initialization
	void Start () {
		_spriteRenderer = renderer as SpriteRenderer;
		_collisionTriggered = false;
		_finishTime = -1f;
		_gear = GearType.None;
		// Speeds come from the level configuration, overwriting inspector values; SlidingSpeed
		// starts at the straight-down speed.
		LevelFactory.LevelConfiguration c = LevelController.controller.Factory.Configuration;
		SkiingSound.Mute = true;
		SlidingSpeedDown = c.SlidingSpeedDown;
		SlidingSpeedSideways = c.SlidingSpeedSideways;
		SlidingSpeed = SlidingSpeedDown;
	}
	
	// Update is called once per frame
	void Update () {
		LevelController lc = LevelController.controller;
		// Sprite sheets are loaded only when the gear changes; GearType.None keeps the current
		// arrays.
		if (_gear != lc.Gear) {
			_gear = lc.Gear;
			if (_gear == GearType.Tube) {
				SpritesRunning = Resources.LoadAll<Sprite>("Images/bob_tube_sliding");
				SpritesFinish = Resources.LoadAll<Sprite>("Images/bob_tube_finish");
			} else if (_gear == GearType.Skis) {
				SpritesRunning = Resources.LoadAll<Sprite>("Images/bob_skis_sliding");
				SpritesFinish = Resources.LoadAll<Sprite>("Images/bob_skis_finish");
			} else if (_gear == GearType.Snowboard) {
				SpritesRunning = Resources.LoadAll<Sprite>("Images/bob_snowboard_sliding");
				SpritesFinish = Resources.LoadAll<Sprite>("Images/bob_snowboard_finish");
			}
		}
		if (!lc.GamePaused) {
			if (lc.State == LevelController.LevelState.Running) {
				GetDirection();
				AnimateNormal();
				CalculateSpeedNormal();
				Move();
				// Volume rises with tilt: x is clamped to ±0.4, so volume ranges from 0.05 to
				// about 0.183.
				SkiingSound.Source.volume = 0.05f + Mathf.Abs(GetXForce() / 3);
			} else if (lc.State == LevelController.LevelState.Finishing) {
				_movementDirection = new Vector3(0, -1, 0);
				// A _finishTime of -1 marks the first Finishing frame: it records the start time
				// for the stage counters, latches whether a collision ended the run and disables
				// the downward collision region.
				if (_finishTime == -1) {
					_finishTime = Time.timeSinceLevelLoad;
					_collisionTriggered = lc.Collided;
					CollisionRegionDown.SetActive(false);
				}
				if (_collisionTriggered) {
					CalculateSpeedCollision();
					AnimateCollision();
				} else {
					CalculateSpeedFinish();
					AnimateFinish();
				}
				Move();
			}
		}
		if ((lc.State == LevelController.LevelState.Running ||
				lc.State == LevelController.LevelState.Finishing) && !lc.GamePaused) {
			SkiingSound.Mute = false;
		} else {
			SkiingSound.Mute = true;
		}
	}
	
	private void GetDirection() {
		// Example: with DegreeRange 90 and AccelerometerRange 0.4, x = 0.2 gives 45 degrees and
		// direction (0.5, -0.5, 0); zero tilt gives (0, -1, 0).
		float x = GetXForce() * DegreeRange / AccelerometerRange;	// x = degrees from straight down (-90/90)
		_movementDirection = new Vector3(x / 90, (-90 + Mathf.Abs(x)) / 90, 0);
	}
	
	private void Move() {
		Vector3 p = transform.position;
		Vector3 t = _movementDirection * SlidingSpeed + p;
		// Lerp with smoothDeltaTime (clamped to 1) moves by direction * SlidingSpeed * frame time,
		// so the step scales with frame duration.
		transform.position = Vector3.Lerp(p, t, Time.smoothDeltaTime);
	}
	
	private void CalculateSpeedNormal() {
		// Speed falls linearly with tilt: zero tilt gives SlidingSpeedDown, tilt of
		// AccelerometerRange gives SlidingSpeedSideways.
		SlidingSpeed = SlidingSpeedDown - Mathf.Abs(GetXForce()) * (SlidingSpeedDown - SlidingSpeedSideways) / AccelerometerRange;
	}
	
	private void CalculateSpeedCollision() {
		// Stage counts animation frames since finishing began, at AnimationFPS.
		int stage = (int)((Time.timeSinceLevelLoad - _finishTime) * AnimationFPS);
		if (stage < SpritesCollision.Length) {
			// Each stage lowers speed by an equal share; with 4 frames speed goes 100%, 75%, 50%,
			// 25% of SlidingSpeedSideways, then keeps its last value.
			SlidingSpeed = SlidingSpeedSideways - (SlidingSpeedSideways / SpritesCollision.Length) * stage;
		}
	}
	
	private void CalculateSpeedFinish() {
		int stage = (int)((Time.timeSinceLevelLoad - _finishTime) * AnimationFPS);
		if (stage < SpritesCollision.Length) {
			SlidingSpeed = SlidingSpeedSideways - (SlidingSpeedSideways / SpritesCollision.Length) * stage;
		}
	}
	
	private void AnimateNormal() {
		// Maps tilt from -range..+range onto 0..SpriteRows; with 3 rows, x = 0 gives 1.5 (row 1)
		// and x = +range gives 3, clamped below to row 2.
		float row = (GetXForce() + AccelerometerRange) * SpriteRows / (2 * AccelerometerRange);
		int r = (int)row;
		if (r == SpriteRows) {	// last row (on max accelerometer)
			r--;
		}
		// Hysteresis: the current row is kept while the raw value stays within 0.25 outside its
		// band, which avoids flicker at row boundaries.
		if (row > _lastSpriteRow -.25 && row < _lastSpriteRow + 1.25) {
			r = _lastSpriteRow;
		} else {
			_lastSpriteRow = r;
		}
		// The column cycles at AnimationFPS within the row, offset by r * SpritesPerRows, so
		// SpritesRunning must be laid out row by row.
		int stage = (int)((Time.timeSinceLevelLoad * AnimationFPS) % SpritesPerRows) + SpritesPerRows * r;
		_spriteRenderer.sprite = SpritesRunning[stage];
	}
	
	private void AnimateCollision() {
		int stage = (int)((Time.timeSinceLevelLoad - _finishTime) * AnimationFPS);
		if (stage < SpritesCollision.Length) {
			_spriteRenderer.sprite = SpritesCollision[stage];
		} else {
			// Setting Finished stops this script's movement, since Update only moves while Running
			// or Finishing.
			LevelController.controller.State = LevelController.LevelState.Finished;
		}
	}
	
	private void AnimateFinish() {
		int stage = (int)((Time.timeSinceLevelLoad - _finishTime) * AnimationFPS);
		if (stage < SpritesFinish.Length) {
			_spriteRenderer.sprite = SpritesFinish[stage];
		} else {
			LevelController.controller.State = LevelController.LevelState.Finished;
		}
	}
	
	// return a value indicating tilt in horizontal range
	// if no tilt is available, touching/clicking the screen left or right of its center simulates tilting
	private float GetXForce() {
	    // as long as the accelerometer sees a current tilt, use that value
	    float x = Input.acceleration.x;
	 
		// All-zero acceleration counts as no accelerometer; only then, while Fire1 is held,
		// pointer x maps the left edge to -AccelerometerRange, the center to 0 and the right edge
		// to +AccelerometerRange.
		if (x == 0 && Input.acceleration.y == 0 && 
				Input.acceleration.z == 0 && Input.GetButton("Fire1")) {
	            // if you're running in the editor or have no tilt available
	            // these rules will simulate touchscreen tilt control
	            float touch = 0;
	            if (Input.touchCount > 0) {
	                touch = Input.GetTouch(0).position.x;
	            } else {
	                touch = Input.mousePosition.x;
	            }
	            x = (touch - Screen.width / 2) / (Screen.width / 2) * AccelerometerRange;
	    }
	    
	    // sanitize the result ...
	    if (x < -0.4) {
	        x = -0.4f;
	    } else if (x > 0.4) {
	        x = 0.4f;
	    }
	    
	    // stop sliding sideways when touching a wall
	    if (WallDetector.WallLeftDetected && x < 0) {
			x = 0;
		} else if (WallDetector.WallRightDetected && x > 0) {
			x = 0;
		}
	 
	    // return the result
	    return x;
	}
	
	void OnGUI() {
	}
}
