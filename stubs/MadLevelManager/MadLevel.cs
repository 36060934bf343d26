// Stand-in for the level manager asset's MadLevel and MadLevelProfile (its other files are in
// src/MadLevelManager): level names read from the game's level configuration,
// src/LevelConfiguration.txt, and level progress kept in PlayerPrefs so that it outlasts a restart.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace MadLevelManager {

public class MadLevel {
	public enum Type { Level }

	public static string currentLevelName { get { return Application.loadedLevelName; } }

	// One group a line: "group: level level ...".
	public static string[] GetAllLevelNames(Type type, string group) {
		return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "LevelConfiguration.txt"))
			.Select(l => l.Split(':'))
			.Where(p => p.Length == 2 && p[0].Trim() == group)
			.SelectMany(p => p[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			.ToArray();
	}
}

public class MadLevelProfile {
	static string Key(string level, string property) { return "level " + level + " " + property; }

	public static int GetLevelInteger(string level, string property) { return PlayerPrefs.GetInt(Key(level, property)); }
	public static void SetLevelInteger(string level, string property, int value) { PlayerPrefs.SetInt(Key(level, property), value); }
	public static bool GetLevelBoolean(string level, string property) { return GetLevelInteger(level, property) == 1; }
	public static void SetLevelBoolean(string level, string property, bool value) { SetLevelInteger(level, property, value ? 1 : 0); }
	public static void SetCompleted(string level, bool completed) { SetLevelBoolean(level, "completed", completed); }
}

}
