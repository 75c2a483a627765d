using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on that need no scene: save data, level files, results, energy.
public class RulesTests {
	/// <summary>
	/// Captured once, so each test can put Root back after the export test repoints it.
	/// </summary>
	private static readonly string ResourcesRoot = Resources.Root;
	private static bool _menuLoaded;

	static RulesTests() {
		Engine.AddScene("Splash", () => { });
		// Menu sets a flag so the missing-level test can see the jump to the menu.
		Engine.AddScene("Menu", () => _menuLoaded = true);
	}

	public RulesTests() {
		// xUnit builds a fresh instance per test; quitting and a new data folder keep tests from
		// seeing each other's state.
		Engine.Quit();
		Application.persistentDataPath = Play.NewData();
		Resources.Root = ResourcesRoot;
	}

	// The game's controller and the factory of a level, after their Awake.
	private static LevelFactory Level(string level) {
		GameObject game = new GameObject("GameController");
		GameController.controller = game.AddComponent<GameController>();
		GameController.controller.Energy = game.AddComponent<EnergyManager>();
		// Menu is the second scene added above; the missing-level test needs this id to reach it.
		GameController.controller.SceneIdMenu = 1;
		GameController.controller.Level = level;
		LevelFactory factory = new GameObject("LevelController").AddComponent<LevelFactory>();
		// One frame runs Awake, which loads the level file.
		Engine.Frame();
		return factory;
	}

	private static void Update(EnergyManager energy) {
		// Update is private, so it is reached through reflection.
		typeof(EnergyManager).GetMethod("Update", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(energy, null);
	}

	[Fact]
	public void SaveDataOpensTheFirstLevelAndLocksEachBehindTheOneBefore() {
		DataManager.CreateSaveData();
		GameData data = DataManager.Load();
		Assert.Equal(LevelStatus.Open, data.HighScores["1-1"].Status);
		Assert.Equal(LevelStatus.Closed, data.HighScores["1-2"].Status);
		// 1-2 holds the very entry of 1-1, not a copy.
		Assert.Same(data.HighScores["1-1"], data.HighScores["1-2"].RequiredLevel);
		Assert.Equal(100, data.Energy);
	}

	[Fact]
	public void LevelFilesGiveConfigurationStoryboardsAndObjects() {
		LevelFactory first = Level("1-1");
		Assert.Equal(PisteColor.Blue, first.Configuration.PisteColor);
		Assert.Equal(new[] { "1", "2" }, first.StoryboardIds);
		Assert.Equal(-60, first.Configuration.FinishPosition);
		Assert.Equal(new[] { ObjectType.Ground, ObjectType.Ground, ObjectType.Object }, first.WorldObjects.Take(3).Select(o => o.Type));
		Assert.Equal(new Vector2(1.5f, -22), first.WorldObjects[3].Position);
		LevelFactory second = Level("1-2");
		Assert.Equal(PisteColor.Red, second.Configuration.PisteColor);
		Assert.Empty(second.StoryboardIds);
		Assert.Equal(7, second.Configuration.SlidingSpeedDown);
	}

	[Fact]
	public void MissingLevelFileLogsAnErrorAndGoesToTheMenu() {
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		_menuLoaded = false;
		Assert.Null(Level("9-9").Configuration);
		Assert.Contains("ERROR Level \"Levels/level9-9.json\" not found in Resources", log.ToString());
		Assert.True(_menuLoaded);
	}

	[Fact]
	public void ResultsRaiseTheHighScoreKeepTheStarsAndGiveTheGearGold() {
		LevelController level = new GameObject("Level").AddComponent<LevelController>();
		level.Factory = Level("1-1");
		HighScoreLevel score = GameController.controller.HighScores["1-1"];
		level.Gear = GearType.Skis;
		level.Score = 4500;
		level.StoreResults();
		// 4500 on skis gives two stars and skis gold stays false.
		Assert.Equal((4500, Stars.Two, LevelStatus.Finished, false), (score.HighScore, score.Stars, score.Status, score.SkisGold));
		level.Score = 2500;
		level.StoreResults();
		// A lower score never lowers the high score or the stars.
		Assert.Equal((4500, Stars.Two), (score.HighScore, score.Stars));
		level.Gear = GearType.Tube;
		level.Score = 6500;
		level.StoreResults();
		Assert.Equal((6500, Stars.Three, true, false), (score.HighScore, score.Stars, score.TubeGold, score.SkisGold));
		// With the high score cleared, 2000 becomes it, but stars already earned stay at three.
		score.HighScore = 0;
		level.Score = 2000;
		level.StoreResults();
		Assert.Equal((2000, Stars.Three), (score.HighScore, score.Stars));
		Assert.Equal(2000, DataManager.Load().HighScores["1-1"].HighScore);
	}

	[Fact]
	public void EnergyComesBackAPointEveryThreeMinutesUpToAHundred() {
		EnergyManager energy = new GameObject("Energy").AddComponent<EnergyManager>();
		energy.StatusSprites = new Sprite[10];
		energy.Energy = 50;
		energy.EnergyLastUpdate = DateTime.UtcNow.AddMinutes(-9);
		Update(energy);
		// Nine minutes at a point per three: 50 + 3 = 53, to one decimal since time moves on
		// before Update.
		Assert.Equal(53, energy.Energy, 1);
		energy.EnergyLastUpdate = DateTime.UtcNow.AddHours(-9);
		Update(energy);
		// Nine hours would give 180 points; the total stops at 100.
		Assert.Equal(100, energy.Energy);
	}

	[Fact]
	public void ARaceCostsEnergyAndNeedsMoreThanItsCost() {
		EnergyManager energy = new GameObject("Energy").AddComponent<EnergyManager>();
		energy.Energy = 6.25f;
		Assert.True(energy.CheckStartRace());
		energy.StartRace();
		// 6.25 less the cost leaves 3.125; exactly the cost is not enough for another race.
		Assert.Equal(3.125f, energy.Energy);
		Assert.False(energy.CheckStartRace());
	}

	[Fact]
	public void EnergySpriteFallsWithTheEnergy() {
		EnergyManager energy = new GameObject("Energy").AddComponent<EnergyManager>();
		energy.StatusSprites = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();
		Assert.Equal(new[] { "9", "5", "1", "0" }, new[] { 100, 55, 3.2f, 3 }.Select(e => {
			energy.Energy = e;
			return energy.GetCurrentSprite().name;
		}));
	}

	[Fact]
	public void ExportedLevelLoadsBackTheSameObjects() {
		// Editor mode prints the level as one line starting with "{".
		string json = Play.Run("wait 3;tap 1-1;tap Start;wait 1", null, "--editor").Split('\n').Single(l => l.StartsWith("{"));
		Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Levels"));
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "Levels", "levelexport.json"), json);
		LevelFactory original = Level("1-1");
		Resources.Root = Application.persistentDataPath;
		LevelFactory exported = Level("export");
		// Sorted, so only the set of objects matters, not their order.
		Func<LevelFactory, string[]> objects = f => f.WorldObjects.Select(o => o.Prefab + o.Position.x + "," + o.Position.y + o.Type).OrderBy(o => o).ToArray();
		Assert.Equal(objects(original), objects(exported));
		Assert.Equal(-60, exported.Configuration.FinishPosition);
	}
}
