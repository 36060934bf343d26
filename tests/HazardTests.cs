/*
 * Exercises the level's hazards and mechanisms (the grid, the two lasers, levers with their walls,
 * the conveyor) and the scoring on reaching the cheese, each on a fresh level from Scenes.Level.
 * Trigger and collision callbacks are delivered straight to components with SendMessage rather
 * than through physics, and Host.Step then advances frames so the components' timers run. Health
 * is read from the HealthBar on "heart", which shows 4 before any hit. Scores and stars are read
 * back from MadLevelProfile and from the GameManager behind gm.
 */
using MadLevelManager;
using UnityEngine;
using Xunit;
using static Scenes;

public class HazardTests {
	/// <summary>
	/// DontRequireReceiver lets a message reach an object with no matching handler without an
	/// error.
	/// </summary>
	static void Send(GameObject to, string message, object with) { to.SendMessage(message, with, SendMessageOptions.DontRequireReceiver); }

	static HealthBar Hearts() { return GameObject.Find("heart").GetComponent<HealthBar>(); }

	/// <summary>
	/// Builds a hazard at x 10 with a collider, a sprite and an AudioSource holding a "hum" clip,
	/// then adds T and runs one frame so it is set up before the test sends messages.
	/// </summary>
	static GameObject Hazard<T>(string name) where T : MonoBehaviour, new() {
		GameObject go = Button(name, 10, 0);
		go.AddComponent<AudioSource>().clip = Clip("hum");
		go.AddComponent<T>();
		// The spark objects are created only once, so a test that places its own "elec" and
		// "elec2" first, as TheGridsSparksTakeTurnsAlongIt does, keeps those.
		if (GameObject.Find("elec") == null) {
			Obj("elec"); Obj("elec2");
		}
		Host.Step();
		return go;
	}

	[Fact]
	public void TheGridHurtsOnEntryAndEveryTwoSecondsWhileTheMouseStaysAndSaysALine() {
		// The mouse's Collider2D is the argument every trigger handler below receives, so the
		// hazard sees the mouse and not some other body.
		Collider2D mouse = Level().GetComponent<Collider2D>();
		GameObject grid = Hazard<Grid>("grid");
		Send(grid, "OnTriggerEnter2D", mouse);
		// Entering takes one heart, 4 to 3, and sets one of the injury lines as the voice clip.
		Assert.Equal(3, Hearts().health);
		Assert.Contains(GameObject.Find("injuryAudio").audio.clip.name, new[] { "chuckMarathon", "peeALittle", "watchTheHair", "wedgie" });
		Host.Step(10);
		Assert.Equal(Color.grey, GameObject.Find("mouse").renderer.material.color);
		// One stay message per frame for 100 frames costs exactly one more heart, 3 to 2, which is
		// one interval of the two-second repeat.
		for (int i = 0; i < 100; i++) {
			Send(grid, "OnTriggerStay2D", mouse);
			Host.Step();
		}
		Assert.Equal(2, Hearts().health);
		Send(grid, "OnTriggerExit2D", mouse);
		// After the exit, 150 more frames cost nothing, so the repeat stops with the stays.
		Host.Step(150);
		Assert.Equal(2, Hearts().health);
	}

	[Fact]
	public void TheGridSparesTheMouseWhileRagingPausedOrSwitchedOff() {
		Collider2D mouse = Level().GetComponent<Collider2D>();
		Grid grid = Hazard<Grid>("grid").GetComponent<Grid>();
		Host.Tap("ragec");
		Host.Step();
		Send(grid.gameObject, "OnTriggerEnter2D", mouse);
		// These 300 frames outlast the rage (it has ended by 260 frames in the rage test), so the
		// next two entries check the switch and the pause each on their own.
		Host.Step(300);
		grid.isActive = false;
		Send(grid.gameObject, "OnTriggerEnter2D", mouse);
		grid.isActive = true;
		Host.Tap("pauseBtn");
		Host.Step();
		Send(grid.gameObject, "OnTriggerEnter2D", mouse);
		// None of the three entries cost a heart, so health is still the full 4.
		Assert.Equal(4, Hearts().health);
	}

	[Fact]
	public void TheGridsSparksTakeTurnsAlongIt() {
		Level();
		GameObject elec = Obj("elec"), elec2 = Obj("elec2");
		Hazard<Grid>("grid");
		Assert.True(elec.activeSelf && !elec2.activeSelf);
		Assert.Equal(10, elec.transform.position.x);
		// The first spark sits at the grid's x of 10, with y within 0.9 either side.
		Assert.InRange(elec.transform.position.y, -.9f, .9f);
		Host.Step(50);
		// After 50 frames the sparks swap, the second now shown and the first hidden.
		Assert.True(!elec.activeSelf && elec2.activeSelf);
	}

	[Fact]
	public void LasersBlinkEachSecondAndHurtOnlyWhileShownThenSpareTheMouseThreeSeconds() {
		Collider2D mouse = Level().GetComponent<Collider2D>();
		GameObject laser = Hazard<Laser>("laser"), laser2 = Hazard<Laser2>("laser2");
		// The two lasers start out of step, laser hidden and laser2 shown.
		Assert.False(laser.renderer.enabled);
		Assert.True(laser2.renderer.enabled);
		// A 0.6 clip in place of Clip's 2 lets the hum end inside the 20-frame windows checked
		// below.
		laser.audio.clip = laser2.audio.clip = new AudioClip("hum", .6f);
		Send(laser, "OnTriggerEnter2D", mouse);
		Assert.Equal(4, Hearts().health);
		Send(laser2, "OnTriggerEnter2D", mouse);
		// The hidden laser spared the mouse (still 4) and the shown laser2 took a heart, 4 to 3.
		Assert.Equal(3, Hearts().health);
		Assert.NotNull(GameObject.Find("injuryAudio").audio.clip);
		Host.Step(50);
		Assert.True(laser.renderer.enabled && !laser2.renderer.enabled);
		Send(laser, "OnTriggerEnter2D", mouse);
		// After 50 frames the lasers have swapped, so laser is now shown and takes a heart, 3 to
		// 2.
		Assert.Equal(2, Hearts().health);
		// The hum plays through while the beam is dark, not restarting each frame.
		Host.Step(20);
		Assert.False(laser.audio.isPlaying);
		Host.Step(30);
		Send(laser2, "OnTriggerEnter2D", mouse);
		// Fifty frames after that hit laser2 is shown again, yet the entry is spared: the
		// three-second grace after a hit has not run out.
		Assert.Equal(2, Hearts().health);
		Host.Step(20);
		Assert.False(laser2.audio.isPlaying);
		Host.Step(80);
		Send(laser2, "OnTriggerEnter2D", mouse);
		// Now 150 frames after the last hit the grace has ended, and laser2, shown again, takes a
		// heart, 2 to 1.
		Assert.Equal(1, Hearts().health);
		// A crate left in the beam does not hurt the mouse that walked out of it.
		Collider2D crate = Obj("crate").AddComponent<Collider2D>();
		Send(laser, "OnTriggerEnter2D", crate);
		Send(laser, "OnTriggerEnter2D", mouse);
		Send(laser, "OnTriggerExit2D", mouse);
		// Only the crate's stays are sent after the mouse exits; health holding at 1 shows another
		// collider's presence does not hurt the mouse.
		for (int i = 0; i < 100; i++) {
			Send(laser, "OnTriggerStay2D", crate);
			Host.Step();
		}
		Assert.Equal(1, Hearts().health);
	}

	/// <summary>
	/// Places a lever on the floor at y -8 and, when a wall is given, assigns it to the lever's
	/// public field named go by reflection, so one helper serves each lever type.
	/// </summary>
	static GameObject Lever<T>(string name, float x, GameObject wall = null) where T : MonoBehaviour, new() {
		GameObject go = Obj(name, x, -8);
		T lever = go.AddComponent<T>();
		if (wall != null) lever.GetType().GetField("go").SetValue(lever, wall);
		return go;
	}

	// The mouse walks up to the levers, presses the action button and walks away.
	static void Press(params GameObject[] levers) {
		foreach (GameObject lever in levers) Send(lever, "OnTriggerEnter2D", null);
		Host.Step();
		// With a lever in reach the action button turns full white; with none it is dimmed, as
		// checked before the first press.
		Assert.Equal(Color.white, GameObject.Find("actionBtn").GetComponent<SpriteRenderer>().color);
		Host.Tap("actionBtn");
		Host.Step();
		foreach (GameObject lever in levers) Send(lever, "OnTriggerExit2D", null);
	}

	[Fact]
	public void EachLeverThroughTheActionButtonDrivesItsOwnWall() {
		Level();
		GameObject grid = Hazard<Grid>("grid");
		GameObject slide = Obj("wmoveone", 3, 3), turn = Obj("rotatewall"), turn2 = Obj("rotatewall"), spin = Obj("wallFullRotate");
		slide.AddComponent<WallSlideOne>(); turn.AddComponent<WallRotate>(); turn2.AddComponent<WallRotate>(); spin.AddComponent<WallFullRotate>();
		GameObject gridLever = Lever<GridLever>("gridLever", 0, grid), lever1 = Lever<Lever1>("lever1", 1, slide), lever2 = Lever<Lever2>("lever2", 2, turn),
			other2 = Lever<Lever2>("other2", 3, turn2), full = Lever<LeverFullRotate>("full", 4, spin), fake = Lever<FakeLever>("fake", 5);
		// A second full-rotate lever with its own wall stands apart and is never entered.
		Lever<LeverFullRotate>("full2", 6, Obj("wallFullRotate").With<WallFullRotate>().gameObject);
		Host.Step();
		// No lever is in reach yet, so the action button shows its dimmed colour.
		Assert.Equal(new Color(.99f, .99f, .99f, .7f), GameObject.Find("actionBtn").GetComponent<SpriteRenderer>().color);

		// Five levers are in reach at once; other2 is left out to show a lever acts only while
		// entered.
		Press(gridLever, lever1, lever2, full, fake);
		Assert.False(grid.GetComponent<Grid>().isActive || grid.audio.isPlaying);
		Assert.Equal(Quaternion.Euler(0, 0, 90), turn.transform.rotation);
		Assert.Equal(Quaternion.identity, turn2.transform.rotation);
		Assert.Equal(Quaternion.identity, other2.transform.rotation);
		// Pressing switched the grid off and silenced it, turned the first rotate wall 90 degrees
		// about z, left the untouched pair as they were, and flipped the fake lever itself 180
		// degrees about y.
		Assert.Equal(Quaternion.Euler(0, 180, 0), fake.transform.rotation);
		Host.Step(100);
		Assert.Equal(new Vector3(3, 5, 0), slide.transform.position);
		// Over 100 frames the sliding wall went from y 3 to 5 and set its flip flag for the way
		// back.
		Assert.True(slide.GetComponent<WallSlideOne>().flip);
		Quaternion spun = spin.transform.rotation;
		Assert.NotEqual(Quaternion.identity, spun);

		// The second press reverses each: the grid comes back on and humming, the spinning wall
		// stops where it is, and the slide returns to y 3.
		Press(gridLever, lever1, full);
		Assert.True(grid.GetComponent<Grid>().isActive && grid.audio.isPlaying);
		spun = spin.transform.rotation;
		Host.Step(100);
		Assert.Equal(spun, spin.transform.rotation);
		Assert.Equal(new Vector3(3, 3, 0), slide.transform.position);

		Send(other2, "OnTriggerEnter2D", null);
		// The B key does the action button's job for the one lever in reach; turn keeps its 90
		// degrees because its lever was exited after the first press.
		Host.Press(KeyCode.B);
		Host.Step();
		Assert.Equal(Quaternion.Euler(0, 0, 90), turn2.transform.rotation);
		Assert.Equal(Quaternion.Euler(0, 0, 90), turn.transform.rotation);
	}

	[Fact]
	public void TheConveyorMovesWhatLiesOnItUntilTheLastLeaves() {
		Level();
		GameObject belt = Obj("belt", 0, -8);
		Conveyor conveyor = belt.AddComponent<Conveyor>();
		// dir -1 moves items toward negative x.
		conveyor.dir = -1;
		Collider2D crate = Button("crate", 0, -8).GetComponent<Collider2D>(), box = Button("box", 1, -8).GetComponent<Collider2D>();
		Send(belt, "OnTriggerEnter2D", crate);
		Send(belt, "OnTriggerEnter2D", box);
		Host.Step(50);
		Send(belt, "OnTriggerExit2D", box);
		Host.Step(50);
		// The crate rode 100 frames, 0 to -4, and the box 50 frames, 1 to -1: 2 units per 50
		// frames, each item only while it is on the belt; precision is 3 decimal places.
		Assert.Equal(-4, crate.transform.position.x, 3);
		Assert.Equal(-1, box.transform.position.x, 3);
		Send(belt, "OnTriggerExit2D", crate);
		Host.Step(50);
		// With the last item gone the crate stays at -4.
		Assert.Equal(-4, crate.transform.position.x, 3);
	}

	/// <summary>
	/// Builds a level (running saved first, before the level objects exist), sets the seconds left,
	/// then sends the cheese trigger with the mouse's collider.
	/// </summary>
	static void ReachCheese(float timeLeft, System.Action saved = null) {
		GameObject mouse = Level(saved);
		GameObject.Find("timer").GetComponent<CountDown>().timeLeft = timeLeft;
		Send(GameObject.Find("cheese"), "OnTriggerEnter2D", mouse.GetComponent<Collider2D>());
	}

	[Fact]
	public void ReachingTheCheeseSavesTheStarsOfANewBestAndLoadsTheResult() {
		ReachCheese(25);
		Assert.True(MadLevelProfile.GetLevelBoolean("level1-1", "star_3") && MadLevelProfile.GetLevelBoolean("level1-1", "completed"));
		// Twenty-five seconds left earns three stars, saved with the completed flag and a top
		// score of 3.
		Assert.Equal(3, MadLevelProfile.GetLevelInteger("level1-1", "top score"));
		Assert.Equal(new[] { 0, 3 }, new[] { gm.oldScore, gm.newScore });
		Assert.True(gm.newHigh);
		Host.Step(40);
		// Forty frames later the clock still reads 25, so it stopped when the cheese was reached.
		Assert.Equal(25, GameObject.Find("timer").GetComponent<CountDown>().getTime());
		Host.Step(70);
		// By 110 frames after the cheese, the result scene has loaded.
		Assert.Equal("win_lose", Application.loadedLevelName);
	}

	[Fact]
	public void TheTimeLeftGivesOneOrTwoStarsAndALowerScoreKeepsTheSavedStars() {
		ReachCheese(12);
		Assert.True(MadLevelProfile.GetLevelBoolean("level1-1", "star_2"));
		// Twelve seconds earns two stars and not the third.
		Assert.False(MadLevelProfile.GetLevelBoolean("level1-1", "star_3"));
		ReachCheese(5);
		Assert.True(MadLevelProfile.GetLevelBoolean("level1-1", "star_1"));
		// Five seconds earns one star, and star_2 from the previous run is gone, so each Level
		// starts from an empty profile.
		Assert.False(MadLevelProfile.GetLevelBoolean("level1-1", "star_2"));
		ReachCheese(5, () => {
			MadLevelProfile.SetLevelInteger("level1-1", "top score", 3);
			MadLevelProfile.SetLevelBoolean("level1-1", "star_3", true);
		});
		// With a saved best of 3, a run worth 1 keeps old 3 and new 1, is not a new high, and
		// leaves the saved third star in place.
		Assert.Equal(new[] { 3, 1 }, new[] { gm.oldScore, gm.newScore });
		Assert.False(gm.newHigh);
		Assert.True(MadLevelProfile.GetLevelBoolean("level1-1", "star_3") && MadLevelProfile.GetLevelBoolean("level1-1", "completed"));
	}
}
