/*
 * Checks the credit pack screen against NativeStore. Layout registers one pack with the store and
 * builds the screen. A tap on the pack starts a purchase, and the store's answer, a frame or more
 * later, either adds the pack's price to credit or cancels it. Buying reads the shared buying flag
 * and the pack's loading marker together.
 */
using UnityEngine;
using Xunit;

public class MenusCreditTests : MenusBase
{
	GameObject Root, Pack;

	// The credit pack screen with one pack of 500 sold under the key "pack1" by the native store.
	void Layout()
	{
		NativeStore.Sell("pack1");
		Scene();
		Root = Make("Purchase");
		C(Root, "credit", TM);
		Add<purchase>(Root);
		Pack = C(Root, "Pack");
		Pack.transform.position = new Vector3(-3, 2, 0);
		C(Pack, "load", MR);
		purchaseItem p = Add<purchaseItem>(Pack);
		p.type = "pack1";
		p.price = 500;
		PlayerPrefs.SetFloat("credit", 20);
		Host.Frame();
	}

	bool Buying() { return F("buying") == 1 && Pack.transform.Find("load").renderer.enabled; }

	[Fact]
	public void APackWaitsForTheStoresAnswerAndPaidAddsItsPriceBackLoads5()
	{
		Layout();
		Assert.Equal(10, F("ammo"));
		Assert.Equal("$20", Txt(Root, "credit"));
		NativeStore.MarkPaid("pack1");
		Tap(Pack);
		Right();
		Assert.Equal(1, F("pack1"));
		Assert.True(Buying());
		// While the purchase is open, the next button does nothing and the level stays 0. Once the
		// paid answer arrives, credit becomes 20 + 500 = 520 and the screen frees up.
		Host.Run(1.1f);
		Assert.Equal(0, Level);
		Assert.Equal(520, F("credit"));
		Assert.False(Buying());
		Right();
		Host.Run(1);
		Assert.Equal(5, Level);
	}

	[Fact]
	public void TheUnpaidStoreAnswersCancelWhichFreesTheScreenAndAddsNothing()
	{
		Layout();
		Tap(Pack);
		Host.Frame();
		Assert.True(Buying());
		Host.Frame();
		Assert.False(Pack.transform.Find("load").renderer.enabled);
		// A sum of 0 shows that both the buying flag and the pack key were cleared.
		Assert.Equal(0, F("buying") + F("pack1"));
		Assert.Equal(20, F("credit"));
		Right();
		Host.Run(1);
		Assert.Equal(5, Level);
	}
}
