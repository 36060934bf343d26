/*
 * Checks the store's purchase handling: purchase events are reported through Unibiller, and the
 * money total, the saved key, the money text and the NotEnoughCheese message are then read. Store
 * builds the scene with the money and message GUIs and runs one frame before any report.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class PurchaseTests {
	static GUIText Store() {
		Boot("menu");
		Boot("store");
		MainCamera();
		Obj("moneyGui").With<GUIText>().gameObject.AddComponent<MoneyGui>();
		GameObject txt = Obj("notEnoughTxt");
		txt.AddComponent<GUIText>();
		txt.AddComponent<NotEnoughCheese>();
		Host.Step();
		return txt.guiText;
	}

	[Fact]
	public void EachCheeseProductCreditsItsAmountOnceAndShowsGreenSuccessForFourSeconds() {
		GUIText txt = Store();
		Host.Step(300);
		// Three hundred idle frames credit nothing.
		Assert.Equal(0, gm.money);
		foreach (int cheese in new[] { 25, 55, 145, 325 }) {
			// Each product id ends in its cheese amount; the credits add up to 25 + 55 + 145 + 325
			// = 550.
			Unibiller.ReportPurchaseComplete("com.examplestudio.mazemaniac." + cheese + "cheese");
		}
		Assert.Equal(550, gm.money);
		Assert.Equal(550, PlayerPrefs.GetInt("money"));
		Assert.Equal(" 550", GameObject.Find("moneyGui").guiText.text);
		Assert.Equal("Purchase Success", txt.text);
		Assert.Equal(Color.green, txt.material.color);
		Assert.True(txt.enabled);
		Host.Step(199);
		Assert.True(txt.enabled);
		Host.Step(2);
		// The message is still shown after 199 frames and hidden after 201, the four seconds.
		Assert.False(txt.enabled);
	}

	[Fact]
	public void ACancelledOrFailedPurchaseShowsRedAndCreditsNothing() {
		GUIText txt = Store();
		Unibiller.ReportPurchaseCancelled("com.examplestudio.mazemaniac.25cheese");
		Assert.Equal("Purchase cancelled", txt.text);
		Assert.Equal(Color.red, txt.material.color);
		Unibiller.ReportPurchaseFailed("com.examplestudio.mazemaniac.25cheese");
		Assert.Equal("Purchase failed", txt.text);
		// Neither a cancel nor a failure credits any money.
		Assert.Equal(0, gm.money);
	}
}
