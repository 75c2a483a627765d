/*
 * Plays a sprite animation by picking the frame from elapsed level time and AnimationFPS. Update
 * first rebuilds Sprites whenever LoopBack changes, then may start a run in random mode, then
 * shows the current frame. On the last frame, a run started by AnimateOnce stops. Otherwise random
 * mode stops the run and schedules the next one after a random pause. With neither, the animation
 * keeps looping.
 */
using UnityEngine;

public class SimpleAnimator : MonoBehaviour {
	public Sprite[] Sprites;
	public float AnimationFPS;

	public bool AnimationRunning;

	public bool RandomRunning;
	public float RandomPauseMin;
	public float RandomPauseMax;

	public bool LoopBack;

	/// <summary>
	/// Level time after which random mode starts its next run. It starts at zero, so random mode
	/// begins a run once level time passes zero.
	/// </summary>
	private float _randomNextRun;

	/// <summary>
	/// The LoopBack value last applied to Sprites, so the array is rebuilt only when the flag
	/// changes.
	/// </summary>
	private bool _lastUpdateLoopBack;

	private float _timeAnimationStarted;
	private bool _animateOnce;

	SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Start () {
		spriteRenderer = renderer as SpriteRenderer;
		_lastUpdateLoopBack = false;
		_timeAnimationStarted = Time.timeSinceLevelLoad;
	}
	
	// Update is called once per frame
	void Update () {
		if (_lastUpdateLoopBack != LoopBack) {
			_lastUpdateLoopBack = LoopBack;

			// Art und Weise wie die Animationspfeil schaut.
			if (LoopBack) {
				// Appends the frames in reverse order, so A,B,C becomes A,B,C,C,B,A.
				Sprite[] allSprites = new Sprite[Sprites.Length * 2];
				for (int i = 0; i < Sprites.Length; i++) {
					allSprites[i] = Sprites[i];
					allSprites[i + Sprites.Length] = Sprites[Sprites.Length - i - 1];
				}

				Sprites = allSprites;
			} else if (!LoopBack && Sprites.Length % 2 == 0){
				Sprite[] newSprites = new Sprite[Sprites.Length / 2];
				for (int i = 0; i < newSprites.Length; i++) {
					newSprites[i] = Sprites [i];
				}

				Sprites = newSprites;
			}
		}

		if (RandomRunning) {
			// The next-run time is set to float.MaxValue, so no new run starts until the end of
			// this run schedules one.
			if (Time.timeSinceLevelLoad > _randomNextRun) {

				// Start Animation.
				AnimationRunning = true;
				
				// Stopt Random die naechsten sekunden.
				_randomNextRun = float.MaxValue;
				_timeAnimationStarted = Time.timeSinceLevelLoad;
			}
		}

		// The frame index is elapsed seconds times AnimationFPS, wrapped by the frame count. For
		// example, 0.35 s at 10 FPS gives frame 3.
		if (AnimationRunning) {
			// Calc Next Frame.
			int nextImage = (int)((Time.timeSinceLevelLoad - _timeAnimationStarted) * AnimationFPS) % Sprites.Length;
			spriteRenderer.sprite = Sprites [nextImage];

			// Check for end.
			if (nextImage + 1 == Sprites.Length) {
				// A one-shot run takes precedence over random mode.
				if(_animateOnce){
					AnimationRunning = false;
					_animateOnce = false;
				}
				else if (RandomRunning) {
					// Stopt die Animation.
					AnimationRunning = false;
					
					// Setze naechste random Zeit.
					_randomNextRun = Time.timeSinceLevelLoad + Random.Range(RandomPauseMin, RandomPauseMax);
				}
			}
		}
	}
	
	/// <summary>
	/// Restarts from frame 0 and plays until the last frame shows, then stops.
	/// </summary>
	public void AnimateOnce(){
		_timeAnimationStarted = Time.timeSinceLevelLoad;
		_animateOnce = true;
		AnimationRunning = true;
	}
}
