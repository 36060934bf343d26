// Scene builders for the tests: each scene is built as Unity would load it, on the engine stand-in.
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static engine state (Input, PlayerPrefs, Host and GameManager.Instance), which
/// is why test parallelization is turned off for the assembly.
/// </summary>
static class Scenes {
	public static GameManager gm { get { return GameManager.Instance; } }

	public static GameObject Obj(string name, float x = 0, float y = 0) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// The collider lets a tap hit the object, and the sprite renderer carries the colour the tests
	/// read.
	/// </summary>
	public static GameObject Button(string name, float x, float y) {
		GameObject go = Obj(name, x, y);
		go.AddComponent<Collider2D>();
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	/// <summary>
	/// Returns the component already on the object, adding one only when it has none.
	/// </summary>
	public static T With<T>(this GameObject go) where T : Component, new() {
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	/// <summary>
	/// Reads a public or non-public instance field by name; a wrong name makes GetField return null
	/// and the call throw.
	/// </summary>
	public static T Field<T>(object o, string name) {
		return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
	}

	public static AudioClip Clip(string name) { return new AudioClip(name, 2); }

	// The first scene starts (the starting stock), then the named level loads, empty.
	public static void Boot(string level) {
		Host.Reset("menu");
		GameObject cam = Obj("Main Camera");
		cam.AddComponent<Camera>();
		cam.AddComponent<Initalizer>();
		Host.Step();
		Application.LoadLevel(level);
		Host.Step();
	}

	public static GameObject MainCamera(float x = 0, float y = 0) {
		GameObject cam = Obj("Main Camera", x, y);
		cam.AddComponent<Camera>();
		return cam;
	}

	public static InjuryAudio Voice() {
		GameObject go = Obj("injuryAudio");
		go.AddComponent<AudioSource>();
		InjuryAudio ia = go.AddComponent<InjuryAudio>();
		ia.chuckMarathon = Clip("chuckMarathon"); ia.downWSystem = Clip("downWSystem"); ia.gizzard = Clip("gizzard");
		ia.lookWhatI = Clip("lookWhatI"); ia.peeALittle = Clip("peeALittle"); ia.retnia = Clip("retnia");
		ia.watchTheHair = Clip("watchTheHair"); ia.wedgie = Clip("wedgie");
		return ia;
	}

	// A level as Unity loads it: the mouse, stick, camera, hearts, item buttons and their GUIs,
	// the clock and the cheese; then one frame.
	public static GameObject Level(System.Action stock = null, string level = "level1-1") {
		// stock runs after Boot and before the level's components are added, so they see its
		// values on their first frame.
		Boot(level);
		if (stock != null) stock();
		MainCamera().AddComponent<GameCam>();
		GameObject mouse = Obj("mouse");
		mouse.AddComponent<Rigidbody2D>();
		mouse.AddComponent<SpriteRenderer>();
		mouse.AddComponent<AudioSource>();
		mouse.AddComponent<Collider2D>();
		// The explosion object is parked off screen at y 50; rage clones it, as
		// "explosion(Clone)".
		mouse.AddComponent<JoyStickInput>().explosion = Obj("explosion", 0, 50);
		Obj("cape", 0, 50).AddComponent<SpriteRenderer>();
		Obj("stach", 0, 50).AddComponent<SpriteRenderer>();
		Obj("joystick").AddComponent<Joystick>();
		Voice();
		Button("actionBtn", 6, -4).AddComponent<ActionBtn>();
		Obj("pausewindow", 1.5f, -18);
		Button("pauseBtn", 6, 4);
		Button("resumebtn", -6, -4);
		Button("restartbtn", -4, -4);
		Button("backtomenubtn", -2, -4);
		Obj("heart").AddComponent<HealthBar>();
		Obj("heart2"); Obj("heart3"); Obj("heart4");
		string[] items = { "health", "boost", "freeze", "rage", "pass" };
		// Item buttons sit at y 4 from x -6 in steps of 2, each with a GUI named item plus "Gui".
		for (int i = 0; i < items.Length; i++) {
			Button(items[i] + "c", -6 + 2 * i, 4);
			Obj(items[i] + "Gui").AddComponent<GUIText>();
		}
		GameObject.Find("healthGui").AddComponent<HealthGui>();
		GameObject.Find("boostGui").AddComponent<BoostGui>();
		GameObject.Find("freezeGui").AddComponent<FreezeGui>();
		GameObject.Find("rageGui").AddComponent<RageGui>();
		GameObject.Find("passGui").AddComponent<PassGui>();
		GameObject timer = Obj("timer");
		timer.AddComponent<GUIText>();
		timer.AddComponent<CountDown>();
		// The cheese at (20, 0) is where a pass puts the mouse.
		GameObject cheese = Obj("cheese", 20, 0);
		cheese.AddComponent<Collider2D>();
		cheese.AddComponent<AudioSource>();
		cheese.AddComponent<CheeseTrigger>();
		Host.Step();
		return mouse;
	}
}
