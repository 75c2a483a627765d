/*
 * Holds one level's run: a static instance that other scripts reach, the current LevelState, the
 * score, the time bonus and the chosen gear. Assigning State drives the run, because each
 * assignment has side effects: it shows dialogs, fades music, charges energy and saves, and on a
 * finish without a collision it computes the time bonus and stores results. Start chooses the
 * first state from GameController's restart fields. The pause property shifts TimeStart by the
 * paused span. Configuration values come from the LevelFactory, which parses them in its Awake,
 * before this Start runs.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

	public static LevelController controller;
	private LevelState _state;

	public LevelFactory Factory;
	public bool Collided = false;
	public int Score = 0;
	public int ScoreTime = 0;
	public GearType Gear = GearType.None;
	public float TimeStart = 0;
	public int LevelDurationSeconds;
	public int PointsPerSecond;
	private bool _gamePaused = false;
	private float _pauseStartTime;

	public enum LevelState {GearSelection, Countdown, Running, Finishing, Finished};

	void Awake() {

		// The first instance to wake becomes the shared one; any later instance destroys its own
		// game object.
		if (controller == null) {
			controller = this;
		}
		else if (controller != this) {
			Destroy(gameObject);  
		}
	}

	void Start () {
		GameController controller = GameController.controller;

		// When the energy check fails, only the out-of-energy dialog is shown. State keeps its
		// default, GearSelection, without the setter running, and the duration and points are not
		// read.
		if (!controller.Energy.CheckStartRace ()) {
			ShowDialog("Prefabs/Dialog_Out_Of_Energy");
		} else {
			// A restart with a remembered gear skips gear selection and goes straight to
			// Countdown. The flag and the gear are cleared so the next load starts normally.
			if (controller.RestartLevel) {
				controller.RestartLevel = false;
				if (controller.RestartLevelGear == GearType.None) {
					this.State = LevelState.GearSelection;
				} else {
					this.State = LevelState.Countdown;
					this.Gear = controller.RestartLevelGear;
					controller.RestartLevelGear = GearType.None;
				}
			} else {
				// A fresh entry also shows an ad and the level's storyboards.
				controller.ShowAd();
				this.State = LevelState.GearSelection;
				this.ShowStoryBoards ();
			}

			LevelDurationSeconds = this.Factory.Configuration.LevelDuration;
			PointsPerSecond = this.Factory.Configuration.PointsPerSecond;
		}
	}

	void Update () {
		// Escape pauses only when no dialog is up; the pause dialog sets DialogShowing, so
		// repeated presses do not stack dialogs.
		if (Input.GetKeyDown(KeyCode.Escape) && ! GameController.controller.DialogShowing) {
			this.GamePaused = true;
		}
	}

	void OnApplicationPause(bool pauseStatus) {
		// Runs on both pause and resume because pauseStatus is not read; the guards keep it from
		// opening a second dialog.
		if (! this.GamePaused && ! GameController.controller.DialogShowing) {
			this.GamePaused = true;
		}
	}

	private void ShowDialog(string prefabName) {
		GameController.controller.DialogShowing = true;

		Transform resource = Resources.Load<Transform> (prefabName);
		
		// Places the dialog at x 0 and the camera's height, keeping the prefab's own z.
		Vector3 position = new Vector3 (0, Camera.main.transform.position.y, resource.position.z);
		
		Instantiate (resource, position, Quaternion.identity);
	}

	public bool GamePaused {
		set {
			this._gamePaused = value;
			
			// Setting true records the pause start and shows the pause dialog; setting false adds
			// the paused span to TimeStart. Example: TimeStart is 10 and the game is paused from
			// 25 to 31, so TimeStart becomes 16 and the six paused seconds do not count.
			if (this.GamePaused) {
				ShowDialog("Prefabs/Dialog_Pause");
				this._pauseStartTime = Time.timeSinceLevelLoad;
			} else {
				this.TimeStart += Time.timeSinceLevelLoad - this._pauseStartTime;
			}
		}
		get { return this._gamePaused; }
	}

	public LevelState State {
		set {
			this._state = value;
			// The side effects depend only on the new value, so assigning the same state again
			// repeats them, such as opening another dialog.
			if (this.State == LevelState.GearSelection) {
				ShowDialog("Prefabs/Dialog_Locker");
				GameController.controller.MusicScript.FadeIn();
			}  else if (this.State == LevelState.Countdown) {
				GameController.controller.MusicScript.FadeOut();
				// Entering Countdown charges energy for the race and saves at once.
				GameController.controller.Energy.StartRace();
				GameController.controller.Save();
			} else if (this.State == LevelState.Running) {
				this.TimeStart = Time.timeSinceLevelLoad;
				this._pauseStartTime = Time.timeSinceLevelLoad;
				GameController.controller.MusicScript.FadeOut();
			} else if (this.State == LevelState.Finishing && !this.Collided) {
				// The time bonus is the whole seconds left times PointsPerSecond. Example: with a
				// 40 s level, 28.6 s elapsed rounds to 29, leaving 11, and 11 × 150 = 1650. With
				// no time left, ScoreTime is not changed.
				int timeRest = LevelDurationSeconds - Mathf.RoundToInt(Time.timeSinceLevelLoad - this.TimeStart);

				if (timeRest > 0) {
					this.ScoreTime = PointsPerSecond * timeRest;
				}
				
				this.StoreResults();
			} else if (this.State == LevelState.Finished && this.Collided) {
				ShowDialog ("Prefabs/Dialog_Collided");
			} else if (this.State == LevelState.Finished && !this.Collided) {
				this.ShowDialog ("Prefabs/Dialog_Finish");
				GameController.controller.MusicScript.FadeIn();
			}
		}
		get { return this._state; }
	}
	
	public void StoreResults() {
		GameController gameController = GameController.controller;
		// The recorded score is the base score plus the time bonus, the same sum ShowScore shows
		// as Total.
		int score = this.Score + this.ScoreTime;
		
		Stars currentStars = gameController.HighScores[gameController.Level].Stars;
		Stars receivedStars = this.GetStars(score);
		
		// The high score only rises, and the stars are only considered when a new high score is
		// set.
		if (score > gameController.HighScores[gameController.Level].HighScore) {
			gameController.HighScores[gameController.Level].HighScore = score;
			
			// Stars are raised, never lowered: a new high score earning One keeps a stored Two,
			// and a result of None leaves the stars unchanged.
			if (((receivedStars == Stars.One) && currentStars != Stars.Two && currentStars != Stars.Three) ||
			    (receivedStars == Stars.Two && currentStars != Stars.Three) || receivedStars == Stars.Three) {
				gameController.HighScores[gameController.Level].Stars = receivedStars;
			}
		}
		
		// The gold flag for the gear used is set on any three-star run, even without a new high
		// score.
		if (receivedStars == Stars.Three) {
			if (this.Gear == GearType.Tube) {
				gameController.HighScores[gameController.Level].TubeGold = true;
			} else if (this.Gear == GearType.Skis) {
				gameController.HighScores[gameController.Level].SkisGold = true;
			} else if (this.Gear == GearType.Snowboard) {
				gameController.HighScores[gameController.Level].BoardGold = true;
			}
		}

		// Every call marks the level Finished and saves, whatever the score.
		gameController.HighScores[gameController.Level].Status = LevelStatus.Finished;
		gameController.Save();
	}

	private void ShowStoryBoards() {

		// Storyboards are placed in reverse id order at decreasing z. With ids [a, b], b goes at z
		// -3 and a at z -3.01.
		string[] ids = this.Factory.StoryboardIds;

		for(int i = 0; i < ids.Length; i++) {

			Transform prefab = Resources.Load<Transform> ("Prefabs/Storyboard");

			SpriteRenderer spriteRenderer = prefab.renderer as SpriteRenderer;
			spriteRenderer.sprite = Resources.Load<Sprite>("Images/Storyboards/storyboard_" + ids[ids.Length - i - 1]);

			Vector3 position = new Vector3 (0, Camera.main.transform.position.y, (i / 100.0f + 3) * - 1);

			Instantiate (prefab, position, Quaternion.identity);
		}
	}

	private Stars GetStars(int score) {
		// Thresholds are checked from the highest down, so the first one met wins. With thresholds
		// 2000/3000/4000, a score of 3500 gives Two and 1500 gives None.
		if (score >= this.Factory.Configuration.StarThresholdThree) {
			return Stars.Three;
		} else if (score >= this.Factory.Configuration.StarThresholdTwo) {
			return Stars.Two;
		} else if (score >= this.Factory.Configuration.StarThresholdOne) {
			return Stars.One;
		} else {
			return Stars.None;
		}
	}
}
