// The start of the game on the engine stand-in: builds the first scene, the main menu, taps the
// button named on the command line (play when none), and runs frames until a level loads or five
// seconds pass. The saved game is PlayerPrefs.txt in the working folder.
using System;
using UnityEngine;

public static class Program {
	static void Main(string[] args) {
		string button = args.Length > 0 ? args[0] : "play";
		Host.Restart("menu");
		bool saved = PlayerPrefs.HasKey("havePlayed");
		Menu();
		Host.Step();
		GameObject tapped = GameObject.Find(button);
		Host.Tap(tapped != null ? tapped.transform.position : new Vector3(6, 4, 0));
		for (int f = 0; f < 250 && Application.loadedLevelName == "menu"; f++) {
			Host.Step();
		}

		Console.WriteLine(Application.loadedLevelName == "menu" ? "no level loaded" : "level loaded: " + Application.loadedLevelName);
		Console.WriteLine((saved ? "saved stock read back: " : "starting stock written: ") + "money " + PlayerPrefs.GetInt("money") + ", boost " + PlayerPrefs.GetInt("boost")
			+ ", health " + PlayerPrefs.GetInt("health") + ", freeze " + PlayerPrefs.GetInt("freeze")
			+ ", rage " + PlayerPrefs.GetInt("rage") + ", pass " + PlayerPrefs.GetInt("pass")
			+ ", speed " + PlayerPrefs.GetFloat("speed"));
	}

	// The menu scene, as Unity loads it: the main camera holding Initalizer and MenuCamera, the
	// button sound, the music, the running mouse and robot, and the buttons.
	public static void Menu() {
		GameObject cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>();
		cam.AddComponent<Initalizer>();
		cam.AddComponent<MenuCamera>();
		GameObject noise = new GameObject("buttonNoise");
		noise.AddComponent<AudioSource>();
		ButtonNoise bn = noise.AddComponent<ButtonNoise>();
		bn.clip1 = new AudioClip("click1", .3f);
		bn.clip2 = new AudioClip("click2", .3f);
		bn.clip3 = new AudioClip("click3", .3f);
		GameObject music = new GameObject("menuMusic");
		music.AddComponent<AudioSource>();
		music.AddComponent<MenuMusic>();
		new GameObject("mouse").AddComponent<MenuMouseRun>();
		new GameObject("robot").AddComponent<MenuRoboRun>();
		string[] buttons = { "play", "store", "options" };
		for (int i = 0; i < buttons.Length; i++) {
			GameObject b = new GameObject(buttons[i]);
			b.transform.position = new Vector3(0, 2 - 2 * i, 0);
			b.AddComponent<Collider2D>().size = new Vector2(3, 1);
		}
	}
}
