using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// One test a job of ../shared/JOBS.md, each through play/ as a player would, then the branches they rest on.
public class JobTests {
	private const string Finished11 = Play.Ride + "wait 15;tap Menu;";
	private const string Crash = "tilt -0.4;wait 8;";

	private static int Count(string output, string text) {
		return Regex.Matches(output, Regex.Escape(text)).Count;
	}

	[Fact]
	public void StartShowsTheSplashThenTheMenuWithTheControllerAlive() {
		string data = Play.NewData();
		string[] scenes = Play.Run("wait 1.9;look;wait 0.2;look", data).Split("scene Menu");
		Assert.Contains("Splash sprite=splash", scenes[0]);
		Assert.Contains("GameController mute=False", scenes[1]);
		Assert.True(File.Exists(Path.Combine(data, "HighScoreData.dat")));
	}

	[Fact]
	public void LevelMapOpensOnlyOpenLevelsIntoTheStartDialog() {
		string output = Play.Run("wait 3;look;tap 1-2;look;tap 1-1;look;tap Close;look");
		Assert.Equal("level_open", Play.Shown(output, "1-1", "sprite")[0]);
		Assert.Equal("level_closed", Play.Shown(output, "1-2", "sprite")[0]);
		Assert.Equal(new[] { "Images/LevelSigns/1-1" }, Play.Shown(output, "Dialog_Level_Start(Clone)/LevelSign", "sprite"));
		Assert.Equal(new[] { "0" }, Play.Shown(output, "Dialog_Level_Start(Clone)/HighScore", "text"));
		Assert.Single(Play.Shown(output, "Dialog_Level_Start(Clone)/Start", "sprite"));
	}

	[Fact]
	public void LevelLoadsItsFileWithStoryboardsInOrder() {
		string output = Play.Run("wait 3;tap 1-1;tap Start;tap ad;look;tap Storyboard(Clone);look");
		Assert.Equal(new[] { "storyboard_2", "storyboard_1", "storyboard_2" }, Play.Shown(output, "Storyboard(Clone)", "sprite").Select(Path.GetFileName));
		Assert.Contains("World/Objects/tree(Clone) sprite=tree layer=3:0 at=-2.00,-15.00", output);
		Assert.Contains("World/Ground/piste(Clone) sprite=Images/Ground/piste_blue", output);
		Assert.Equal("0.00,-60.00", Play.Shown(output, "World/FinishLine", "at")[0]);
	}

	[Fact]
	public void GearStartsTheCountdownAndFadesTheMusicOut() {
		string output = Play.Run(Play.Ride + "look;wait 1.1;look;wait 1;look;wait 1;look");
		Assert.Equal(new[] { "countdown_3", "countdown_2", "countdown_1", "countdown_go" }, Play.Shown(output, "Main Camera/CountDown", "sprite"));
		Assert.StartsWith("bob_skis_sliding", Play.Shown(output, "Rider", "sprite").Last());
		Assert.Equal("0.00", Play.Shown(output, "GameController", "volume").Last());
	}

	[Fact]
	public void RidingSteersSlowerSidewaysUntilAWallAndTheViewFollows() {
		string output = Play.Run(Play.Ride + "wait 3.2;look;wait 0.5;look;tilt -0.4;wait 1;look;wait 1;look;tilt 0;hold 640;wait 1;look;release;wait 1.5;look");
		float[][] at = Play.Shown(output, "Rider", "at").Select(Play.At).ToArray();
		Assert.Equal(3, at[0][1] - at[1][1], 1);
		Assert.True(at[2][0] < -2 && at[1][1] - at[2][1] < 3);
		Assert.True(at[3][0] > -2.7);
		Assert.True(at[4][0] > at[3][0] + 2);
		Assert.Equal(at[5][1] + 2.5, Play.At(Play.Shown(output, "Main Camera/Time", "at").Last())[1], 0.2);
		Assert.True(Play.At(Play.Shown(output, "Background", "at").Last())[1] <= -10);
		Assert.Contains("World/Objects/tree(Clone) sprite=tree layer=1:0 at=-2.00,-15.00", output);
		string[] volume = Play.Shown(output, "Rider/SkiingSound", "volume");
		Assert.True(float.Parse(volume[2]) > float.Parse(volume[1]));
	}

	[Fact]
	public void BonusPieceAndSnowmanGivePointsTheSnowmanOnce() {
		string output = Play.Run(Play.Ride + "wait 5.5;look;tilt 0.4;wait 0.6;tilt 0;wait 2;look");
		int[] score = Play.Shown(output, "Main Camera/Score", "text").Select(int.Parse).ToArray();
		Assert.Equal(11 * 15, score[0]);
		Assert.InRange(score[1] - score[0], 500, 999);
		Assert.StartsWith("snowman_", Play.Shown(output, "World/Ground/snowman(Clone)", "sprite").Last());
		Assert.True(int.Parse(Play.Shown(output, "Main Camera/Time", "text")[0]) < 40);
	}

	[Fact]
	public void FinishStoresAndShowsTheResultPastTheObstacleBehindTheLine() {
		string data = Play.NewData();
		string output = Play.Run(Play.Ride + "wait 15;look", data);
		// 1-1: 10 s for 60 units at 6 a second leave 30 of 40 s, 150 points each; 2000/4000/6000 for the stars.
		Assert.Equal(new[] { "165", "4500", "4665", "4665" }, new[] { "Score", "TimeBonus", "Total", "HighScore" }.Select(t => Play.Shown(output, "Dialog_Finish(Clone)/" + t, "text")[0]));
		Assert.Equal(new[] { "star_filled", "star_filled", "star_empty" }, new[] { 1, 2, 3 }.Select(i => Play.Shown(output, "Dialog_Finish(Clone)/Star" + i, "sprite")[0]));
		Assert.Equal("star_gold_3", Play.Shown(output, "Dialog_Finish(Clone)/Star1/Gold", "sprite")[0]);
		Assert.DoesNotContain("Dialog_Collided", output);
		string restart = Play.Run("wait 3;look", data);
		Assert.Equal("level_finished", Play.Shown(restart, "1-1", "sprite")[0]);
		Assert.Equal("level_open", Play.Shown(restart, "1-2", "sprite")[0]);
		Assert.Equal("energy_8", Play.Shown(restart, "Energy", "sprite")[0]);
	}

	[Fact]
	public void CrashShowsItsDialogAndStoresNothing() {
		string output = Play.Run(Play.Ride + Crash + "look;tap Shop;tap Menu;look;tap 1-1;look");
		Assert.StartsWith("bob_collision_", Play.Shown(output, "Rider", "sprite").Last());
		Assert.Single(Play.Shown(output, "Dialog_Collided(Clone)", "sprite"));
		Assert.Contains("scene Shop", output);
		Assert.Equal("level_open", Play.Shown(output, "1-1", "sprite").Last());
		Assert.Equal("0", Play.Shown(output, "Dialog_Level_Start(Clone)/HighScore", "text")[0]);
	}

	[Fact]
	public void AgainAndImproveRestartWithoutAdNextGoesOn() {
		string output = Play.Run(Play.Ride + "wait 15;tap Again;wait 0.5;look;wait 3;look;wait 12;tap Improve;wait 0.5;look;tap Skis;wait 15;tap Next;look");
		string[] runs = output.Split("scene Main");
		Assert.Contains("Main Camera/CountDown sprite=countdown_3", runs[2]);
		Assert.DoesNotContain("Dialog_Locker", runs[2]);
		Assert.StartsWith("bob_skis_sliding", Play.Shown(runs[2], "Rider", "sprite").Last());
		Assert.Contains("Dialog_Locker(Clone)", runs[3]);
		Assert.Equal(1, Count(output, "interstitial at") - Count(runs[4], "interstitial at"));
		Assert.Equal("35", Play.Shown(runs[4], "Main Camera/Time", "text")[0]);
	}

	[Fact]
	public void NextFromTheLastLevelGoesToTheMenu() {
		string output = Play.Run(Finished11 + "wait 3;tap 1-2;tap Start;tap ad;tap Skis;wait 15;tap Next");
		Assert.EndsWith("scene Menu", output.Split("1-3").Last().Trim());
	}

	[Fact]
	public void PauseStopsRiderAndClockAndTheBonusLeavesItOut() {
		string output = Play.Run(Play.Ride + "wait 4;key Escape;look;wait 2;look;tap Resume;tap Pause;wait 1;tap Resume;background;foreground;look;wait 1;look;tap Resume;wait 12;look");
		string[] at = Play.Shown(output, "Rider", "at");
		Assert.Equal(at[0], at[1]);
		Assert.NotEqual(at[1], at[2]);
		Assert.Equal(at[2], at[3]);
		Assert.Equal(Play.Shown(output, "Main Camera/Time", "text")[0], Play.Shown(output, "Main Camera/Time", "text")[1]);
		Assert.Equal(3, Count(output, "Resume\n"));
		Assert.Equal("4500", Play.Shown(output, "Dialog_Finish(Clone)/TimeBonus", "text")[0]);
	}

	[Fact]
	public void PauseBeforeRunningHoldsTheRiderAndKeepsTheClock() {
		string output = Play.Run(Play.Ride + "key Escape;wait 4;look;tap Resume;wait 1;look");
		string[] at = Play.Shown(output, "Rider", "at");
		Assert.Equal("0.00,0.00", at[0]);
		Assert.NotEqual(at[0], at[1]);
		Assert.InRange(int.Parse(Play.Shown(output, "Main Camera/Time", "text").Last()), 38, 40);
	}

	[Fact]
	public void EnergyRunsOutAfterThirtyTwoRaces() {
		// The first race and 31 more on Again crash; the 32nd Again finds too little energy.
		string output = Play.Run(Play.Ride + Crash + string.Concat(Enumerable.Repeat("tap Again;" + Crash, 32)) + "look;tap Menu;look");
		Assert.Equal(0, Count(output, "nothing to tap"));
		Assert.Single(Play.Shown(output, "Dialog_Out_Of_Energy(Clone)", "sprite"));
		Assert.Equal("energy_0", Play.Shown(output, "Energy", "sprite").Last());
	}

	[Fact]
	public void MuteSilencesAllSoundAndSurvivesARestart() {
		string data = Play.NewData();
		string menu = Play.Run("wait 3;tap Mute;look;tap Mute;look;tap Mute", data);
		Assert.Equal(new[] { "sound_off", "sound_on" }, Play.Shown(menu, "Mute", "sprite"));
		string output = Play.Run("wait 3;look;" + Play.Ride + "wait 4;look;wait 13;look", data);
		Assert.Equal("sound_off", Play.Shown(output, "Mute", "sprite")[0]);
		Assert.Equal("True", Play.Shown(output, "Rider/SkiingSound", "mute")[0]);
		Assert.Equal(new[] { "True", "True" }, Play.Shown(output, "GameController", "mute").TakeLast(2));
		Assert.Equal(new[] { "0.00", "1.00" }, Play.Shown(output, "GameController", "volume").TakeLast(2));
	}

	[Fact]
	public void AdShowsOnAFreshStartAndTheFirstTapOnlyClosesIt() {
		string output = Play.Run("wait 3;tap 1-1;tap Start;tap Storyboard(Clone);look;tap Storyboard(Clone);tap Storyboard(Clone);tap Skis;wait 15;tap Again;wait 15;tap Next");
		Assert.Contains("interstitial closed", output);
		Assert.Equal(2, Play.Shown(output.Split("closed")[1].Split("Storyboard(Clone)\n")[0], "Storyboard(Clone)", "sprite").Length);
		Assert.Equal(2, Count(output, "interstitial at"));
		Assert.Equal(1, Count(output.Split("Again")[1], "interstitial at"));
	}

	[Fact]
	public void ShareLogsInFirstThenPostsTheGameAndTheScore() {
		string output = Play.Run("wait 3;tap Share;tap Share;" + Play.Ride + "wait 15;tap Share");
		Assert.Contains("Facebook: logged in (public_profile)", output);
		Assert.Contains("posted \"The coolest winter game ever: Yeti Crash!\"", output);
		Assert.Contains("posted \"I scored 4665 points in level 1-1 of Yeti Crash\"", output);
	}

	[Fact]
	public void InfoShowsItsStoryboardsEachTapRemovesOne() {
		string output = Play.Run("wait 3;tap Info;look;tap Storyboard(Clone);look;tap Storyboard(Clone);look");
		Assert.Equal(new[] { "storyboard_info2", "storyboard_info1", "storyboard_info2" }, Play.Shown(output, "Storyboard(Clone)", "sprite").Select(Path.GetFileName));
	}

	[Fact]
	public void DebugToolsClearTheSaveAndUseFacebook() {
		string output = Play.Run(Finished11 + "wait 0.1;look;gui Clear save data;wait 0.1;look;gui Facebook login;gui Facebook post feed");
		Assert.Equal(new[] { "level_finished", "level_open" }, Play.Shown(output, "1-1", "sprite").TakeLast(2));
		Assert.Equal("level_closed", Play.Shown(output, "1-2", "sprite").Last());
		Assert.Contains("logged in (public_profile,publish_actions)", output);
		Assert.Contains("posted \"Checkout this cool game!\"", output);
	}

	[Fact]
	public void YetiWaitsSkisDownAndGoesMoverTurns() {
		string output = Play.Run(Finished11 + "wait 3;tap 1-2;tap Start;tap ad;tap Skis;" + string.Concat(Enumerable.Repeat("wait 1;look;", 11)));
		float[] yeti = Play.Shown(output, "World/Objects/yeti(Clone)", "at").Select(a => Play.At(a)[1]).ToArray();
		Assert.Equal(-12, yeti[4]);
		Assert.True(yeti.Min() < -15 && yeti.Length < 11);
		Assert.Equal(new[] { 2, 2 }, new[] { "OnBecameVisible", "OnBecameInvisible" }.Select(m => Count(output, m)));
		Assert.InRange(Count(output, "flipped"), 1, 10);
	}

	[Fact]
	public void EscapeQuitsOutsideALevel() {
		string output = Play.Run("wait 3;key Escape;look");
		Assert.EndsWith("scene Menu\nquit", output.Trim());
	}

	[Fact]
	public void TextsKeepTheirSortingLayer() {
		string output = Play.Run(Play.Ride + "wait 0.1;look");
		Assert.Equal("4:1", Play.Shown(output, "Main Camera/Time", "layer")[0]);
	}
}
