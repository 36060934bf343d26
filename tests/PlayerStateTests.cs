/*
 * Checks GameManager's saved counters: each setter adds its delta and writes the total under its
 * PlayerPrefs key. The expected totals follow from the starting stock given at Boot, for example
 * boost 1 + 2 = 3 and rage 1 - 1 = 0.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class PlayerStateTests {
	[Fact]
	public void CountSettersAddTheirDeltaAndSaveUnderTheirKey() {
		Boot("menu");
		gm.setBoostCnt(2); gm.setRageCnt(-1); gm.setFreezeCnt(3); gm.setPassCnt(1); gm.setSpeedCnt(2); gm.setHealthCnt(2); gm.setMoney(30);
		gm.setMusic(0); gm.setFx(0); gm.setVoice(0);
		Assert.Equal(new[] { 3, 0, 4, 2, 2, 3, 30 }, new[] { gm.getBoostCnt(), gm.getRageCnt(), gm.getFreezeCnt(), gm.getPassCnt(), gm.getSpeedCnt(), gm.getHealthCnt(), gm.getMoney() });
		string[] keys = { "boost", "rage", "freeze", "pass", "speedCnt", "health", "money", "music", "fx", "voice" };
		// The saved keys match the manager's values; speed is saved as "speedCnt", and music, fx
		// and voice are 0.
		Assert.Equal(new[] { 3, 0, 4, 2, 2, 3, 30, 0, 0, 0 }, System.Array.ConvertAll(keys, PlayerPrefs.GetInt));
	}

	[Fact]
	public void MoneyAndHealthKeepTheirValueOnASpendBelowZeroAndSpeedStopsAtTen() {
		Boot("menu");
		gm.setMoney(10);
		PlayerPrefs.SetInt("money", 99);
		gm.setMoney(-11);
		Assert.Equal(10, gm.getMoney());
		// A spend of 11 from 10 is refused, and the manager's 10 is written back over the 99 put
		// there directly.
		Assert.Equal(10, PlayerPrefs.GetInt("money"));
		gm.setMoney(-10);
		Assert.Equal(0, gm.getMoney());
		gm.setHealthCnt(-2);
		// Spending exactly down to 0 is allowed; a spend of 2 health from 1 is refused.
		Assert.Equal(1, gm.getHealthCnt());

		gm.setSpeed(7);
		gm.setSpeed(0.5f);
		Assert.Equal(10f, gm.getSpeed());
		// Two raises end at 10, the cap, both in the manager and as the saved float.
		Assert.Equal(10f, PlayerPrefs.GetFloat("speed"));
	}

	[Fact]
	public void ShoeCapeAndMustacheCountAsOwnedOnlyAtOne() {
		Boot("menu");
		gm.setShoe(2); gm.setCape(2); gm.setMustache(0);
		// Values of 2 and 0 both read as not owned.
		Assert.False(gm.getShoe() || gm.getCape() || gm.getMustache());
		gm.setShoe(1); gm.setCape(1); gm.setMustache(1);
		Assert.True(gm.getShoe() && gm.getCape() && gm.getMustache());
		Assert.Equal(1, PlayerPrefs.GetInt("cape"));
	}
}
