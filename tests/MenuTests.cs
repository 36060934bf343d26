/*
 * Checks the menu scene built by Program.Menu, the options scene, stage select with its locks and
 * star counts, and the store's owned items and money display. Tapped menu buttons first play a
 * sound and load their scene a set number of frames later. Settings are checked to reach the saved
 * file by restarting the host and reading PlayerPrefs back.
 */
using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;
using static Scenes;

public class MenuTests {
	[Fact]
	public void EachMenuButtonSoundsThenLoadsItsSceneAndEmptySpaceDoesNothing() {
		foreach (string button in new[] { "play", "store", "options" }) {
			Host.Reset("menu");
			Program.Menu();
			Host.Step();
			Host.Tap(button);
			Host.Step();
			Assert.True(GameObject.Find("buttonNoise").audio.isPlaying);
			Host.Step(37);
			Assert.Equal("menu", Application.loadedLevelName);
			Host.Step();
			// The scene loads on the 38th frame after the tap frame; play goes to groupSelect, the
			// others to the scene of their own name.
			Assert.Equal(button == "play" ? "groupSelect" : button, Application.loadedLevelName);
		}
		Host.Reset("menu");
		Program.Menu();
		Host.Step();
		// A tap on empty space at (6, 4) hits no button, so no sound plays and no scene loads.
		Host.Tap(new Vector3(6, 4, 0));
		Host.Step(100);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.False(GameObject.Find("buttonNoise").audio.isPlaying);
	}

	[Fact]
	public void EscapeOnTheMenuSavesAndQuits() {
		Boot("menu");
		Program.Menu();
		Host.Step();
		gm.setMoney(7);
		Host.Press(KeyCode.Escape);
		Host.Step();
		Assert.True(Host.quit);
		Host.Restart("menu");
		// Reading 7 after the restart shows Escape saved the prefs to the file the next run reads.
		Assert.Equal(7, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void TheMenuMouseAndRobotTurnAtTheEnds() {
		Host.Reset("menu");
		Program.Menu();
		Transform mouse = GameObject.Find("mouse").transform, robot = GameObject.Find("robot").transform;
		mouse.position = robot.position = new Vector3(9.9f, 0, 0);
		Host.Step(10);
		Assert.True(mouse.position.x < 10 && robot.position.x < 10);
		// Walking past 10 the mouse and robot turn back, the mouse facing 180 degrees about y.
		Assert.Equal(Quaternion.Euler(0, 180, 0), mouse.rotation);
		mouse.position = new Vector3(-7.45f, 0, 0);
		Host.Step(10);
		Assert.True(mouse.position.x > -7.5f);
		// At the left end the mouse turns back and is set to y -2.3.
		Assert.Equal(-2.3f, mouse.position.y);
	}

	[Fact]
	public void OptionsFlipSaveAndColourEachSettingOpenFacebookAndEscapeGoesBack() {
		Boot("options");
		MainCamera().AddComponent<OptionsCam>();
		string[] buttons = { "music", "fx", "voice", "facebook" };
		// The four buttons stand at x -3, -1, 1 and 3.
		for (int i = 0; i < buttons.Length; i++) Button(buttons[i], -3 + 2 * i, 0);
		Host.Step();
		Host.Tap("music"); Host.Tap("fx"); Host.Tap("voice"); Host.Tap("facebook");
		Host.Step(2);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { gm.musicV, gm.fxV, gm.voiceV });
		Assert.Equal(0, PlayerPrefs.GetInt("voice"));
		// One tap each turns music, fx and voice off, saved as 0 and shown red; the last button
		// opens the expected page URL.
		Assert.Equal(Color.red, GameObject.Find("fx").renderer.material.color);
		Assert.Equal("https://www.facebook.com/norneRaGames", Host.openedUrl);
		Host.Tap("fx");
		Host.Step(2);
		Assert.Equal(1, PlayerPrefs.GetInt("fx"));
		// A second tap turns fx back on, saved as 1 and shown white.
		Assert.Equal(Color.white, GameObject.Find("fx").renderer.material.color);
		Assert.Equal(Color.red, GameObject.Find("music").renderer.material.color);
		Host.Press(KeyCode.Escape);
		Host.Step();
		Assert.Equal("menu", Application.loadedLevelName);
		Host.Restart("menu");
		// After the restart music is still 0, so the setting was saved to the file.
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
	}

	// Stars saved over the configured levels, three a level from stage 1 on, and one in a level
	// that no stage holds.
	static void StageSelect(int stars) {
		Boot("groupSelect");
		for (int i = 0; i < stars; i++) {
			// For star i: level 1 + i / 60, number 1 + (i / 3) % 20, star 1 + i % 3; i = 0..2 fill
			// level1-1 and i = 60 is level2-1 star_1.
			MadLevelProfile.SetLevelBoolean("level" + (1 + i / 60) + "-" + (1 + i / 3 % 20), "star_" + (1 + i % 3), true);
		}
		MadLevelProfile.SetLevelBoolean("bonus", "star_1", true);
		MainCamera().AddComponent<LevelGroupCam>();
		Button("stage1", -4, 0);
		Button("stage2", 0, 0).AddComponent<Stage2Lock>();
		Button("stage3", 4, 0).AddComponent<Stage3Lock>();
		Button("back", 0, -4);
		foreach (string gui in new[] { "star1Gui", "star2Gui", "star3Gui", "starTotalGui" }) Obj(gui).AddComponent<GUIText>();
		GameObject.Find("star1Gui").AddComponent<Star1Gui>();
		GameObject.Find("star2Gui").AddComponent<Star2Gui>();
		GameObject.Find("star3Gui").AddComponent<Star3Gui>();
		GameObject.Find("starTotalGui").AddComponent<StarTotalGui>();
		Host.Step();
	}

	static Color Look(string stage) { return GameObject.Find(stage).GetComponent<SpriteRenderer>().color; }

	[Fact]
	public void StageSelectCountsStarsLocksStagesAndLoadsAnOpenOne() {
		StageSelect(64);
		// Sixty-four stars fill all 20 stage-1 levels (60) and put 4 in stage 2; the bonus star is
		// counted in no stage, so the total is 64.
		Assert.Equal(new[] { "60", "4", "0", "64" }, new[] { "star1Gui", "star2Gui", "star3Gui", "starTotalGui" }
			.Select(g => GameObject.Find(g).guiText.text));
		Assert.Equal(Color.white, Look("stage2"));
		Assert.NotEqual(Color.white, Look("stage3"));
		gm.stage = null;
		Host.Tap("stage3");
		Host.Step();
		// A locked stage ignores the tap and gm.stage stays null.
		Assert.Equal("groupSelect", Application.loadedLevelName);
		Host.Tap("stage2");
		Host.Step();
		Assert.Equal("stage2", Application.loadedLevelName);
		// An open stage loads and becomes gm.stage.
		Assert.Equal("stage2", gm.stage);
	}

	[Fact]
	public void StageTwoOpensAtFiftyStarsAndStageThreeAtAHundred() {
		StageSelect(49);
		Assert.NotEqual(Color.white, Look("stage2"));
		Host.Tap("stage2");
		Host.Step();
		Assert.Equal("groupSelect", Application.loadedLevelName);
		StageSelect(50);
		Assert.Equal(Color.white, Look("stage2"));
		StageSelect(99);
		Assert.NotEqual(Color.white, Look("stage3"));
		StageSelect(100);
		// Stage 2 opens at 50 stars and not 49; stage 3 opens at 100 and not 99.
		Assert.Equal(Color.white, Look("stage3"));
		Host.Tap("stage3");
		Host.Step();
		Assert.Equal("stage3", gm.stage);
	}

	[Fact]
	public void StageSelectBackAndEscapeLoadTheMenu() {
		StageSelect(0);
		Host.Tap("back");
		Host.Step();
		Assert.Equal("menu", Application.loadedLevelName);
		StageSelect(0);
		Host.Press(KeyCode.Escape);
		Host.Step();
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheStoreGreysOwnedItemsMovesTheirLabelsAndShowsTheMoney() {
		Boot("store");
		gm.setCape(1);
		gm.setMoney(40);
		MainCamera();
		Obj("cape", 24.5f, 0).AddComponent<SpriteRenderer>().gameObject.AddComponent<Cape>();
		Obj("mustache", 17.1f, 0).AddComponent<SpriteRenderer>().gameObject.AddComponent<Mustache>();
		Obj("ownedcape", 0, 20);
		Obj("ownedmus", 0, 20);
		Obj("moneyGui").AddComponent<GUIText>().gameObject.AddComponent<MoneyGui>();
		Host.Step();
		// The owned cape is greyed to (.5, .5, .5, .7) and its label moved to y -2 under it.
		Assert.Equal(new Color(.5f, .5f, .5f, .7f), GameObject.Find("cape").GetComponent<SpriteRenderer>().color);
		Assert.Equal(new Vector3(24.5f, -2, 0), GameObject.Find("ownedcape").transform.position);
		Assert.Equal(Color.white, GameObject.Find("mustache").GetComponent<SpriteRenderer>().color);
		// The mustache is not owned, so it stays white and its label stays at (0, 20).
		Assert.Equal(new Vector3(0, 20, 0), GameObject.Find("ownedmus").transform.position);
		// The money text has a leading space before the amount.
		Assert.Equal(" 40", GameObject.Find("moneyGui").guiText.text);
	}
}
