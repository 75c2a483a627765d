/*
 * Keeps game progress as one binary-serialized GameData file under the persistent data path. Load
 * reads that file, or first builds a default one. Each level asset under Resources/Levels gets a
 * closed, starless entry linked to the level before it. Levels with no predecessor start open, and
 * energy starts full at 100.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class DataManager {
	public static void Save(GameData data)
	{
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/HighScoreData.dat");
		bf.Serialize (file, data);
		file.Close ();
	}

	public static GameData Load()
	{
            if (File.Exists(Application.persistentDataPath + "/HighScoreData.dat")) {
			BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/HighScoreData.dat", FileMode.Open);
			GameData data = (GameData)bf.Deserialize(file);
			file.Close();
			return data;
		}

		CreateSaveData ();
		// After CreateSaveData has written the file, this call reads it back.
		return Load ();
	}

	public static void CreateSaveData()
	{
		// Laden der Levels.

		TextAsset[] levelTexts = Resources.LoadAll<TextAsset> ("Levels");
		Dictionary<string, HighScoreLevel> highScores = new Dictionary<string, HighScoreLevel> ();

		foreach (TextAsset levelText in levelTexts) {
			// The asset "level1-2" becomes the key "1-2".
			string currentName = levelText.name.Replace("level", string.Empty);

			HighScoreLevel level = new HighScoreLevel ();
			level.Status = LevelStatus.Closed;
			level.Stars = Stars.None;

			highScores.Add (currentName, level);
		}


        foreach (KeyValuePair<string, HighScoreLevel> item in highScores)
        {
			// Builds the predecessor key: "1-3" gives "1-2". The first level of a world, such as
			// "2-1", gives "1-0", which matches only if such a level exists.
			string[] values = item.Key.Split ('-');

			int currentWorld = Convert.ToInt32 (values [0]);
			int currentLevel = Convert.ToInt32 (values [1]);
			currentLevel--;

			if (currentLevel == 0) {
				currentWorld--;
			}

			string previousLevel = currentWorld + "-" + currentLevel;

			// A level whose predecessor key is missing gets no RequiredLevel and is marked open.
			if (highScores.ContainsKey (previousLevel)) {
				item.Value.RequiredLevel = highScores [previousLevel];
			} else {
				item.Value.Status = LevelStatus.Open;
			}
		}

		Save (new GameData { HighScores = highScores, Energy = 100, EnergyLastUpdate = DateTime.UtcNow });
	}
}

[System.Serializable]
public class GameData {
	public IDictionary<string, HighScoreLevel> HighScores;
	public float Energy;
	public DateTime EnergyLastUpdate;
}
