// Stand-in for the Unity 4 engine's runtime services that the game's scripts call: input, time,
// saved prefs, scene loading and the console. The host (Host.cs) drives them frame by frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

public enum KeyCode { B, Escape }

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
}

// This frame's touches and keys, as the host was given them.
public static class Input {
	internal static readonly List<Touch> touches = new List<Touch>();
	internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
	public static int touchCount { get { return touches.Count; } }
	public static Touch GetTouch(int index) { return touches[index]; }
	public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
}

public static class Time {
	public static float deltaTime { get { return Host.step; } }
	public static float time { get { return Host.frame * Host.step; } }
}

// Kept in memory; Save writes them to a file that the next run reads back. A missing key reads 0.
public static class PlayerPrefs {
	public static string path = "PlayerPrefs.txt";
	static Dictionary<string, string> values;

	internal static Dictionary<string, string> Values {
		get {
			if (values == null) {
				values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1])
					: new Dictionary<string, string>();
			}
			return values;
		}
		set { values = value; }
	}

	public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
	public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
	public static int GetInt(string key) { int v; int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v); return v; }
	public static float GetFloat(string key) { float v; float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out v); return v; }
	public static bool HasKey(string key) { return Values.ContainsKey(key); }
	public static void Save() { File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value)); }

	static string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }
}

public static class Application {
	public static string loadedLevelName { get; internal set; }
	public static bool isPlaying { get; internal set; }

	// Takes effect at the end of the frame.
	public static void LoadLevel(string name) { Host.pendingLevel = name; }
	public static void Quit() { Host.quit = true; }
	public static void OpenURL(string url) { Host.openedUrl = url; }
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
	public static void LogError(object message) { Console.Error.WriteLine(message); }
}

}
