/*
 * Serializable progress for one level: a prerequisite level, its status, best score, stars and
 * three gold flags.
 */
using System;

[Serializable]
public class HighScoreLevel {
	public HighScoreLevel RequiredLevel;
	public LevelStatus Status;
	public int HighScore;
	public Stars Stars;
	public bool TubeGold;
	public bool SkisGold;
	public bool BoardGold;
}
