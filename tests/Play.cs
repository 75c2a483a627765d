using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

// Drives play/, the start, as a player would: typed commands in, what the game prints out.
static class Play {
	// From the menu into a fresh 1-1 ride on skis: close the ad, both storyboards, pick the gear.
	public const string Ride = "wait 3;tap 1-1;tap Start;tap ad;tap Storyboard(Clone);tap Storyboard(Clone);tap Skis;";

	/// <summary>
	/// Each call gives a new empty folder, so a run without data starts from no save.
	/// </summary>
	public static string NewData() {
		return Directory.CreateTempSubdirectory("yeti").FullName;
	}

	public static string Run(string commands, string data = null, string options = "") {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "exec play.dll --data \"" + (data ?? NewData()) + "\" " + options) {
			WorkingDirectory = AppContext.BaseDirectory,
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using (Process play = Process.Start(start)) {
			// Commands are written one per line, in the order given.
			play.StandardInput.WriteLine(commands.Replace(";", "\n"));
			// Closing input ends the command stream; the game's output is then read until it
			// closes.
			play.StandardInput.Close();
			return play.StandardOutput.ReadToEnd();
		}
	}

	// What each look showed of an object, in order: Shown(output, "Rider", "at").
	public static string[] Shown(string output, string path, string key) {
		// The key goes into the pattern unescaped, and the lazy match takes its first occurrence
		// on each line.
		return Regex.Matches(output, "^" + Regex.Escape(path) + " .*?\\b" + key + "=(\\S+)", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
	}

	// The x and y of a look's at=.
	public static float[] At(string at) {
		// Invariant culture keeps "1.5" parsing the same on any locale.
		return at.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
	}
}
