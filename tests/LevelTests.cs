/*
 * Drives the level scene from Scenes.Level: stick movement, the camera follow, pause and the scene
 * buttons, the five items (health, boost, freeze, rage, pass), the countdown and the hearts. Input
 * is queued with Host.Touch, Host.Tap and Host.Press and takes effect on the following Host.Step.
 * Private fields of the game's components are read through Scenes.Field, and the starting stock
 * comes from Scenes.Boot, which gives one of each item.
 */
using MadLevelManager;
using UnityEngine;
using Xunit;
using static Scenes;

public class LevelTests {
	/// <summary>
	/// Holds the stick at a screen point 150 units per unit of direction from (200, 200) for the
	/// given frames; (.6, .8) touches at (290, 320).
	/// </summary>
	static void Stick(float x, float y, int frames) {
		for (int i = 0; i < frames; i++) {
			Host.Touch(new Vector2(200 + 150 * x, 200 + 150 * y), TouchPhase.Stationary);
			Host.Step();
		}
	}

	/// <summary>
	/// Compares x and y to 3 decimal places and ignores z.
	/// </summary>
	static void Near(float x, float y, Vector3 actual) {
		Assert.Equal(x, actual.x, 3);
		Assert.Equal(y, actual.y, 3);
	}

	static T Gui<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

	[Fact]
	public void TheStickMovesAndTurnsTheMouseAtTheSavedSpeedUntilPaused() {
		GameObject mouse = Level();
		Stick(.6f, .8f, 2);
		Vector2 v = mouse.GetComponent<Rigidbody2D>().velocity;
		Assert.Equal(.6f * 2.1f, v.x, 4);
		Assert.Equal(.8f * 2.1f, v.y, 4);
		// Velocity is direction times the saved speed of 2.1, so (.6, .8) gives (1.26, 1.68), and
		// the mouse faces Atan2(.8, .6), about 53.13 degrees about z.
		Assert.Equal(Quaternion.Euler(0, 0, Mathf.Atan2(.8f, .6f) * Mathf.Rad2Deg), mouse.transform.rotation);
		Stick(0, -1, 2);
		Assert.Equal(.6f * 2.1f, mouse.GetComponent<Rigidbody2D>().velocity.x, 4);
		// Pulling the stick straight down keeps x at 1.26, since only y changes from the new
		// touch.
		Assert.Equal(-2.1f, mouse.GetComponent<Rigidbody2D>().velocity.y, 4);
		Vector3 at = mouse.transform.position;
		Host.Step(50);
		// With no touch for 50 frames the mouse keeps moving and falls 2.1 in y, one second of
		// that velocity.
		Assert.Equal(at.y - 2.1f, mouse.transform.position.y, 2);

		Host.Tap("pauseBtn");
		Stick(1, 0, 3);
		Assert.Equal(-2.1f, mouse.GetComponent<Rigidbody2D>().velocity.y, 4);
		Assert.Equal(.6f * 2.1f, mouse.GetComponent<Rigidbody2D>().velocity.x, 4);
		// While paused a new stick position leaves the velocity as it was; cape and mustache stay
		// hidden when not owned.
		Assert.False(GameObject.Find("cape").renderer.enabled || GameObject.Find("stach").renderer.enabled);

		// Owning both in the starting stock shows them on the mouse.
		Level(() => { gm.setCape(1); gm.setMustache(1); });
		Assert.True(GameObject.Find("cape").renderer.enabled && GameObject.Find("stach").renderer.enabled);
	}

	[Fact]
	public void TheCameraFollowsTheMouseWithinItsClampsAndShowsTheStock() {
		GameObject mouse = Level();
		Assert.Equal("1", GameObject.Find("boostGui").guiText.text);
		mouse.transform.position = new Vector3(100, 50, 0);
		Host.Step(100);
		// The camera follows but clamps: a mouse at (100, 50) gives (30, 1), one at (-50, -50)
		// gives (-2, -6.5), and (4, -3) inside the bounds is matched exactly.
		Near(30, 1, Camera.main.transform.position);
		mouse.transform.position = new Vector3(4, -3, 0);
		Host.Step(100);
		Near(4, -3, Camera.main.transform.position);
		mouse.transform.position = new Vector3(-50, -50, 0);
		Host.Step(100);
		Near(-2, -6.5f, Camera.main.transform.position);
	}

	[Fact]
	public void PauseStopsClockInputAndSoundsAndResumeUndoesIt() {
		GameObject mouse = Level();
		CountDown cd = Gui<CountDown>("timer");
		Host.Tap("pauseBtn");
		Host.Step();
		float left = cd.getTime();
		Host.Step(50);
		// Paused for 50 frames, the clock reading does not change.
		Assert.Equal(left, cd.getTime());
		Assert.Equal(0, GameObject.Find("injuryAudio").audio.volume);
		Assert.Equal(0, mouse.audio.volume);
		// Pause moves the pause window to the camera's x.
		Assert.Equal(Camera.main.transform.position.x, GameObject.Find("pausewindow").transform.position.x, 2);
		Host.Tap("resumebtn");
		Host.Step(50);
		// Fifty frames after resuming the clock has dropped by more than 0.9 seconds.
		Assert.True(cd.getTime() < left - .9f);
		Assert.Equal(1, GameObject.Find("injuryAudio").audio.volume);
		Assert.Equal(.6f, mouse.audio.volume);
		// Resume restores the volumes (injury voice 1, mouse 0.6) and returns the window to where
		// Level placed it.
		Assert.Equal(new Vector3(1.5f, -18, 0), GameObject.Find("pausewindow").transform.position);
	}

	[Fact]
	public void RestartBackToMenuAndEscapeLoadTheirScenes() {
		Level();
		Host.Tap("restartbtn");
		Host.Step();
		Assert.Equal("level1-1", Application.loadedLevelName);
		Level();
		gm.stage = "stage2";
		Host.Tap("backtomenubtn");
		Host.Step();
		// Back to menu loads the stage held in gm.stage, and groupSelect when that is null.
		Assert.Equal("stage2", Application.loadedLevelName);
		Level();
		gm.stage = null;
		Host.Tap("backtomenubtn");
		Host.Step();
		Assert.Equal("groupSelect", Application.loadedLevelName);

		Boot("stage1");
		// On a stage scene the back handler sends Escape to group select.
		Obj("back").AddComponent<HandleBackBtn>();
		Host.Press(KeyCode.Escape);
		Host.Step();
		Assert.Equal("groupSelect", Application.loadedLevelName);
	}

	[Fact]
	public void HealthIsSpentOnlyToRefillALostHeart() {
		Level();
		HealthBar hb = Gui<HealthBar>("heart");
		Host.Tap("healthc");
		Host.Step();
		// At full health the refill is not spent: the stock stays at 1.
		Assert.Equal(1, gm.getHealthCnt());
		hb.hit();
		Assert.Null(GameObject.Find("heart4"));
		Host.Tap("healthc");
		Host.Step();
		Assert.Equal(4, hb.health);
		// After one hit heart4 is hidden; the refill shows it again with health back to 4.
		Assert.NotNull(GameObject.Find("heart4"));
		Assert.Equal(0, PlayerPrefs.GetInt("health"));
		Assert.Equal("0", GameObject.Find("healthGui").guiText.text);
		hb.hit();
		Host.Tap("healthc");
		Host.Step();
		Assert.Equal(3, hb.health);
		// With the stock at 0 a second refill does nothing and health stays at 3.
		Assert.Equal(0, gm.getHealthCnt());
	}

	[Fact]
	public void BoostAddsFiveToSpeedForFiveSecondsWithTheMouseFlashing() {
		GameObject mouse = Level();
		JoyStickInput jsi = mouse.GetComponent<JoyStickInput>();
		Host.Tap("boostc");
		Host.Step();
		// Boost adds 5 to the saved speed: 2.1 + 5 = 7.1.
		Assert.Equal(7.1f, Field<float>(jsi, "speed"), 4);
		Assert.Equal(Color.magenta, mouse.renderer.material.color);
		Assert.Equal(0, PlayerPrefs.GetInt("boost"));
		Host.Step(240);
		Assert.Equal(7.1f, Field<float>(jsi, "speed"), 4);
		Host.Step(20);
		// Still boosted at 240 frames and back to 2.1 by 260, so the five seconds end between
		// them.
		Assert.Equal(2.1f, Field<float>(jsi, "speed"), 4);
		Assert.Equal(Color.white, mouse.renderer.material.color);
		Host.Tap("boostc");
		Host.Step();
		Assert.Equal(2.1f, Field<float>(jsi, "speed"), 4);
		// With the stock spent a second tap leaves speed at 2.1.
		Assert.Equal(0, gm.getBoostCnt());
	}

	[Fact]
	public void FreezeStopsTheClockForFiveSecondsInBlue() {
		Level();
		CountDown cd = Gui<CountDown>("timer");
		Host.Tap("freezec");
		Host.Step();
		float left = cd.getTime();
		Host.Step(240);
		Assert.Equal(left, cd.getTime());
		Assert.Equal(Color.blue, GameObject.Find("timer").guiText.material.color);
		// The clock is held and shown blue through 240 frames, and the stock drops from 1 to 0.
		Assert.Equal("0", GameObject.Find("freezeGui").guiText.text);
		Host.Step(20);
		// By 260 frames the clock runs again in white.
		Assert.True(cd.getTime() < left);
		Assert.Equal(Color.white, GameObject.Find("timer").guiText.material.color);
	}

	[Fact]
	public void RageSmashesWallsByNameSaysALineAndEndsAfterFiveSeconds() {
		GameObject mouse = Level();
		JoyStickInput jsi = mouse.GetComponent<JoyStickInput>();
		GameObject wall = Obj("wall", 1, 0), crate = Obj("crate", -1, 0), door = Obj("door", 0, 1);
		// The crate is touched before rage starts, so it survives.
		mouse.SendMessage("OnCollisionStay2D", new Collision2D(crate), SendMessageOptions.DontRequireReceiver);
		Host.Tap("ragec");
		Host.Step();
		Assert.True(jsi.raging && Gui<RageGui>("rageGui").raging);
		Assert.Equal(0, PlayerPrefs.GetInt("rage"));
		Assert.Contains(GameObject.Find("injuryAudio").audio.clip.name, new[] { "lookWhatI", "downWSystem" });
		mouse.SendMessage("OnCollisionStay2D", new Collision2D(wall), SendMessageOptions.DontRequireReceiver);
		mouse.SendMessage("OnCollisionStay2D", new Collision2D(door), SendMessageOptions.DontRequireReceiver);
		Host.Step();
		// During rage only the object named "wall" is destroyed; door and crate survive.
		Assert.True(wall == null && crate != null && door != null);
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Host.Step(260);
		// Rage has ended within 261 frames of starting.
		Assert.False(jsi.raging);
		mouse.SendMessage("OnCollisionStay2D", new Collision2D(crate), SendMessageOptions.DontRequireReceiver);
		Host.Tap("ragec");
		Host.Step();
		// After rage the crate survives a touch, and the empty stock cannot start rage again.
		Assert.True(crate != null && !jsi.raging);
	}

	[Fact]
	public void APassPutsTheMouseOnTheCheeseOnlyWhileOneIsLeft() {
		GameObject mouse = Level();
		Host.Tap("passc");
		Host.Step();
		// The pass moves the mouse onto the cheese, which Level placed at (20, 0).
		Assert.Equal(new Vector3(20, 0, 0), mouse.transform.position);
		float left = Gui<CountDown>("timer").getTime();
		Stick(1, 0, 10);
		Assert.Equal(left, Gui<CountDown>("timer").getTime());
		// After the pass the clock holds and the stick no longer moves the mouse.
		Assert.Equal(0, mouse.GetComponent<Rigidbody2D>().velocity.x);

		// Taking one from the starting stock of 1 leaves none, so the tap does nothing.
		mouse = Level(() => gm.setPassCnt(-1));
		Host.Tap("passc");
		Host.Step();
		Assert.Equal(0, mouse.transform.position.x);
		Assert.Equal(0, PlayerPrefs.GetInt("pass"));
		Assert.Equal("0", GameObject.Find("passGui").guiText.text);
	}

	[Fact]
	public void TheClockCountsDownColoursTheLastSecondsAndLosesAtZero() {
		Level();
		// A saved best of 2 lets the loss be checked against an earlier score.
		MadLevelProfile.SetLevelInteger("level1-1", "top score", 2);
		CountDown cd = Gui<CountDown>("timer");
		GUIText text = GameObject.Find("timer").guiText;
		Host.Step(50);
		Assert.Equal("88", text.text);
		cd.timeLeft = 19.5f;
		Host.Step();
		Assert.Equal(Color.white, text.material.color);
		cd.timeLeft = 18.5f;
		Host.Step();
		Assert.Equal("18", text.text);
		// The text shows whole seconds, 18.5 as "18"; at 19.5 it is still white and at 18.5 it is
		// red.
		Assert.Equal(Color.red, text.material.color);
		cd.timeLeft = .13f;
		Host.Step();
		Assert.Equal("level1-1", Application.loadedLevelName);
		Host.Step();
		// The loss loads the result one frame after time runs out, not within the same frame.
		Assert.Equal("win_lose", Application.loadedLevelName);
		Assert.Equal(new[] { 2, 0 }, new[] { gm.oldScore, gm.newScore });
		Assert.False(gm.newHigh);
	}

	[Fact]
	public void EachHitHidesAHeartAndTheFourthLoses() {
		Level();
		HealthBar hb = Gui<HealthBar>("heart");
		hb.hit(); hb.hit();
		// Hits hide hearts from the top: after two, heart3 is hidden and heart2 still shown.
		Assert.Null(GameObject.Find("heart3"));
		Assert.NotNull(GameObject.Find("heart2"));
		hb.hit();
		Assert.Null(GameObject.Find("heart2"));
		hb.heal();
		// A heal shows the last hidden heart again.
		Assert.NotNull(GameObject.Find("heart2"));
		hb.hit(); hb.hit(); hb.hit();
		Host.Step();
		// After the heal three more hits leave the level loaded; only the next hit loads the
		// result.
		Assert.Equal("level1-1", Application.loadedLevelName);
		hb.hit();
		Host.Step();
		Assert.Equal("win_lose", Application.loadedLevelName);
	}
}
