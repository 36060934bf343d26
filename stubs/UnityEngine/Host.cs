// The host part of the engine stand-in, for example/ and tests/ only: it stands in for the Unity
// player that loads a scene and runs its frames. A scene is built in code; each Step is one frame of
// a fixed 0.02 s. Physics is not simulated: the caller sends the trigger and collision messages.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

public static class Host {
	public const float step = 0.02f;
	internal static int frame;
	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<MonoBehaviour> fresh = new List<MonoBehaviour>();
	internal static readonly List<Object> doomed = new List<Object>();
	static readonly List<Routine> routines = new List<Routine>();
	internal static string pendingLevel;
	public static bool quit;
	public static string openedUrl;

	internal class Routine {
		public MonoBehaviour owner;
		public IEnumerator body;
		public float resumeAt;
	}

	static Host() { Screen.width = 1920; Screen.height = 1080; }

	// A new run of the program: no objects, time zero, the saved prefs read back from their file.
	public static void Restart(string level) {
		objects.Clear();
		fresh.Clear();
		doomed.Clear();
		routines.Clear();
		Input.touches.Clear();
		Input.keys.Clear();
		frame = 0;
		pendingLevel = openedUrl = null;
		quit = false;
		Application.loadedLevelName = level;
		PlayerPrefs.Values = null;
	}

	// Starting afresh: as Restart, with no saved prefs.
	public static void Reset(string level) {
		File.Delete(PlayerPrefs.path);
		Restart(level);
	}

	public static void Touch(Vector2 screenPoint, TouchPhase phase) {
		Input.touches.Add(new Touch { position = screenPoint, phase = phase });
	}

	// A finger lifted from the point of the world that the main camera shows there.
	public static void Tap(Vector3 worldPoint) { Touch(Camera.main.WorldToScreenPoint(worldPoint), TouchPhase.Ended); }

	public static void Tap(string objectName) { Tap(GameObject.Find(objectName).transform.position); }

	public static void Press(KeyCode key) { Input.keys.Add(key); }

	public static void Step(int frames = 1) {
		for (int f = 0; f < frames && !quit; f++) {
			Application.isPlaying = true;
			List<MonoBehaviour> starting = fresh.Where(b => b.gameObject.activeInHierarchy).ToList();
			fresh.RemoveAll(starting.Contains);
			starting.ForEach(b => b.Call("Awake", null));
			starting.ForEach(b => b.Call("Start", null));
			Each("FixedUpdate");
			foreach (Rigidbody2D body in Object.FindObjectsOfType(typeof(Rigidbody2D))) {
				body.transform.position += (Vector3)(body.velocity * step);
			}
			Each("Update");
			foreach (Routine r in routines.Where(r => r.resumeAt <= Time.time).ToList()) {
				routines.Remove(r);
				if (r.owner != null) Resume(r);
			}
			frame++;
			Input.touches.Clear();
			Input.keys.Clear();
			doomed.ToList().ForEach(Object.DestroyImmediate);
			doomed.Clear();
			if (pendingLevel != null) {
				objects.ToList().ForEach(Object.DestroyImmediate);
				fresh.Clear();
				routines.Clear();
				Application.loadedLevelName = pendingLevel;
				pendingLevel = null;
			}
			Application.isPlaying = false;
		}
	}

	static void Each(string method) {
		foreach (MonoBehaviour b in Object.FindObjectsOfType(typeof(MonoBehaviour))) {
			if (b.enabled && b != null && !fresh.Contains(b)) b.Call(method, null);
		}
	}

	internal static void Resume(Routine r) {
		if (!r.body.MoveNext()) return;
		WaitForSeconds wait = r.body.Current as WaitForSeconds;
		r.resumeAt = Time.time + (wait != null ? wait.seconds : step);
		routines.Add(r);
	}
}

}
