/*
 * Checks that the first menu start sets the starting stock and writes it to preferences, and that
 * a later start reads the saved values back.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class StartTests {
	[Fact]
	public void FirstStartWritesTheStartingStockAndALaterStartLoadsTheSave() {
		Host.Reset("menu");
		Program.Menu();
		Host.Step();
		Assert.Equal(new[] { 0, 1, 1, 1, 1, 1, 0, 0, 0, 0, 1, 1, 1 }, new[] { gm.money, gm.boostCnt, gm.healthCnt, gm.freezeCnt,
			gm.rageCnt, gm.passCnt, gm.shoe, gm.cape, gm.mustache, gm.speedCnt, gm.musicV, gm.fxV, gm.voiceV });
		Assert.Equal(3f, gm.speed);

		// A money value written straight to preferences must be what the next start loads, while
		// the other stock keeps its saved value.
		Host.Restart("menu");
		Assert.Equal(1, PlayerPrefs.GetInt("rage"));
		PlayerPrefs.SetInt("money", 40);
		PlayerPrefs.Save();
		Host.Restart("menu");
		Program.Menu();
		Host.Step();
		Assert.Equal(40, gm.money);
		Assert.Equal(1, gm.boostCnt);
	}
}
