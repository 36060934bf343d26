/*
 * Drives a level through the Host and Scenes helpers to check sound rules. The first test checks
 * that voice lines cycle within a category without repeats, and that a playing line blocks both
 * other voice lines and the audio box. The second test checks that saved volume settings reach
 * each source, that pause mutes the mouse, that resume restores it unless fx is zero, and that
 * menu music plays at full volume.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Scenes;

public class SoundTests {
	[Fact]
	public void NoVoiceLineRepeatsBeforeItsCategoryHasAllPlayedAndOneSpeaksAtATime() {
		Boot("level1-1");
		InjuryAudio ia = Voice();
		GameObject box = Obj("audioBox");
		box.AddComponent<AudioSource>();
		AudioBox1 ab = box.AddComponent<AudioBox1>();
		ab.clip1 = Clip("box1"); ab.clip2 = Clip("box2"); ab.clip3 = Clip("box3"); ab.clip4 = Clip("box4");
		Host.Step();
		HashSet<string> heard = new HashSet<string>();
		// Six laser plays spaced 510 steps apart must give six distinct clip names, so no laser
		// line may repeat within this run.
		for (int i = 0; i < 6; i++) {
			ia.playClip("laser");
			heard.Add(ia.audio.clip.name);
			Host.Step(510);
		}
		Assert.Equal(6, heard.Count);

		ia.playClip("general");
		string line = ia.audio.clip.name;
		// Only 490 steps pass, so the general line is expected to still be playing: the rage
		// request must not replace it, and the box trigger must leave the box clip null.
		Host.Step(490);
		ia.playClip("rage");
		box.SendMessage("OnTriggerEnter2D", Obj("mouse").AddComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
		Assert.Equal(line, ia.audio.clip.name);
		Assert.Null(box.audio.clip);
		// After 20 more steps, 510 in total, the box trigger is expected to start the box, and a
		// rage request made while the box plays must still leave the voice clip unchanged.
		Host.Step(20);
		box.SendMessage("OnTriggerEnter2D", GameObject.Find("mouse").GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
		Assert.True(box.audio.isPlaying);
		ia.playClip("rage");
		Assert.Equal(line, ia.audio.clip.name);
	}

	[Fact]
	public void VolumesFollowTheSettingsAndResumeRestoresWhatPauseMuted() {
		// Voice and music are set to zero before the level builds its sources.
		GameObject mouse = Level(() => { gm.setVoice(0); gm.setMusic(0); });
		GameObject music = Obj("bgMusic"), noise = Obj("buttonNoise");
		music.AddComponent<AudioSource>();
		music.AddComponent<BgMusic>();
		noise.AddComponent<AudioSource>();
		noise.AddComponent<ButtonNoise>();
		GameObject box = Obj("box"), grid = Obj("grid");
		Obj("elec"); Obj("elec2");
		box.AddComponent<AudioSource>();
		box.AddComponent<AudioBox1>();
		grid.AddComponent<AudioSource>();
		grid.AddComponent<Grid>();
		Host.Step();
		AudioSource voice = GameObject.Find("injuryAudio").audio;
		Assert.Equal(new[] { 0, 0, .6f, .75f }, new[] { voice.volume, music.audio.volume, mouse.audio.volume, noise.audio.volume });
		Host.Tap("pauseBtn");
		Host.Step();
		Assert.Equal(0, mouse.audio.volume);
		Host.Tap("resumebtn");
		Host.Step();
		Assert.Equal(new[] { 0, 0, .6f, 0 }, new[] { voice.volume, music.audio.volume, mouse.audio.volume, box.audio.volume });
		// With fx at zero, a pause and resume round trip must leave the mouse and grid at 0
		// instead of restoring the mouse to .6.
		gm.setFx(0);
		Host.Tap("pauseBtn");
		Host.Step();
		Host.Tap("resumebtn");
		Host.Step();
		Assert.Equal(new[] { 0, 0f }, new[] { mouse.audio.volume, grid.audio.volume });

		// After a fresh reset to the menu, the menu music is expected at volume 1.
		Host.Reset("menu");
		Program.Menu();
		Host.Step();
		Assert.Equal(1, GameObject.Find("menuMusic").audio.volume);
	}
}
