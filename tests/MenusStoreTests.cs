/*
 * Drives the store screen and its message panel. Layout builds the store's credit text, a shelf,
 * and the panel with its buy, ok, add and delete buttons at fixed spots. Item puts a sale item on
 * the shelf. Open taps an item and Press taps a panel button, each then running 0.2 s. The panel
 * slides to x 0 while open and back to 10 when done. Prices, counts and credit are read from
 * PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class MenusStoreTests : MenusBase
{
	GameObject St, Shelf, Msg;

	// The store with its credit text, a shelf for the items and the message panel resting at x 10.
	void Layout()
	{
		Scene();
		St = Make("Store");
		C(St, "credit", TM);
		Shelf = C(St, "Shelf", AS);
		Msg = C(St, "Msg", AS);
		Msg.tag = "msg";
		C(Msg, "text", TM);
		C(Msg, "nos", TM, MR);
		C(Msg, "pic", MR);
		C(Msg, "dark", MR);
		C(Msg, "buy", MR).transform.position = new Vector3(1, -2, 0);
		C(Msg, "ok", MR).transform.position = new Vector3(4, -2, 0);
		C(Msg, "delete", MR, AS).transform.position = new Vector3(1, 0, 0);
		C(Msg, "add", MR, AS).transform.position = new Vector3(4, 0, 0);
		Msg.transform.position = new Vector3(10, 0, 0);
		Add<store>(St);
		Add<msg>(Msg);
	}

	GameObject Item(string product, string type, float price, float nos, float x, bool single = false)
	{
		GameObject g = C(Shelf, product);
		g.transform.position = new Vector3(x, 3, 0);
		C(g, "pic", MR);
		C(g, "nos", TM);
		if (single) C(g, "tick", MR);
		sale s = Add<sale>(g);
		s.product = product; s.type = type; s.price = price; s.nos = nos; s.single = single;
		return g;
	}

	void Open(GameObject item)
	{
		Tap(item);
		Host.Run(0.2f);
	}

	void Press(string button, int times = 1)
	{
		for (int i = 0; i < times; i++) Tap(Msg.transform.Find(button).gameObject);
		Host.Run(0.2f);
	}

	[Fact]
	public void AnItemOpensThePanelBuyTakesTheCostAndAddsStockNextLoadsStagePlus8()
	{
		PlayerPrefs.SetFloat("stage", 2);
		PlayerPrefs.SetFloat("smokebomb", 1);
		Layout();
		GameObject smoke = Item("Smoke Grenade", "smokebomb", 10, 1, -2);
		Host.Frame();
		// With no credit stored, the store shows $100, and ammo reads 50.
		Assert.Equal("$100", Txt(St, "credit"));
		Assert.Equal(50, F("ammo"));
		Open(smoke);
		Assert.Equal("smokebomb", PlayerPrefs.GetString("sale_type"));
		Assert.Equal(10, F("sale_price"));
		Assert.Equal(0, Msg.transform.position.x);
		// One add makes the quantity 2, so the buy costs 2 × 10 = 20. Credit drops to 80, the
		// stock of 1 becomes 3, and the panel returns to x 10.
		Press("add");
		Press("buy");
		Assert.Equal(80, F("credit"));
		Assert.Equal(3, F("smokebomb"));
		Assert.Equal("3", Txt(smoke, "nos"));
		Assert.Equal(10, Msg.transform.position.x);
		// Next loads stage + 8, here 2 + 8 = 10.
		Right();
		Host.Run(1);
		Assert.Equal(10, Level);
	}

	[Fact]
	public void QuantityStaysWithin1To100AndTheStorageCaps()
	{
		PlayerPrefs.SetFloat("inventory", 40);
		Layout();
		GameObject pack = Item("Health Pack", "healthpack", 0, 1, 1), ammo = Item("Ammo", "ammo", 1, 10, -5), smoke = Item("Smoke Grenade", "smokebomb", 1, 1, -2);
		Host.Frame();
		Open(pack);
		// 101 add presses stop at 100 and hide add; 100 delete presses stop at 1 and hide delete.
		Press("add", 101);
		Assert.Equal("100", Txt(Msg, "nos"));
		Assert.False(Msg.transform.Find("add").renderer.enabled);
		Press("delete", 100);
		Assert.Equal("1", Txt(Msg, "nos"));
		Assert.False(Msg.transform.Find("delete").renderer.enabled);
		Open(ammo);
		// Ammo comes in packs of 10. From 50, nine packs make 140, which the text reports as full
		// storage, so the quantity stays at 9.
		Press("add", 12);
		Assert.Equal("9", Txt(Msg, "nos"));
		Assert.EndsWith("140/140 Storage Full", Txt(Msg, "text"));
		Open(smoke);
		Press("add", 12);
		Assert.Equal("7", Txt(Msg, "nos"));
		Open(ammo);
		// With ammo already at 140, buy and add are hidden, and neither ammo nor credit changes.
		PlayerPrefs.SetFloat("ammo", 140);
		Press("buy");
		Assert.False(Msg.transform.Find("buy").renderer.enabled);
		Assert.False(Msg.transform.Find("add").renderer.enabled);
		Assert.Equal(140, F("ammo"));
		Assert.Equal(100, F("credit"));
	}

	[Fact]
	public void ASingleItemIsBoughtOnceWithItsTickAndTooLittleCreditSaysLowCash()
	{
		Layout();
		GameObject armor = Item("Armor", "armor", 60, 3, 1, true), vest = Item("Vest", "vest", 60, 1, -2, true);
		Host.Frame();
		Assert.False(armor.transform.Find("tick").renderer.enabled);
		// A single item hides add. Buying it once costs 60 (credit goes from 100 to 40), stores
		// its count of 3 and shows its tick; after that, buy is hidden.
		Open(armor);
		Assert.False(Msg.transform.Find("add").renderer.enabled);
		Press("buy");
		Assert.Equal(40, F("credit"));
		Assert.Equal(3, F("armor"));
		Assert.True(armor.transform.Find("tick").renderer.enabled);
		Open(armor);
		Press("buy");
		Assert.False(Msg.transform.Find("buy").renderer.enabled);
		Assert.Equal(40, F("credit"));
		Open(vest);
		// The vest costs 60 against the 40 left, so the panel reports low cash and stores nothing.
		// Ok parks the panel again.
		Press("buy");
		Assert.StartsWith("LOW CASH", Txt(Msg, "text"));
		Assert.Equal(0, F("vest"));
		Press("ok");
		Assert.Equal(10, Msg.transform.position.x);
	}

	[Fact]
	public void BuyLoads6MainLoads2CreditIsGivenOnceAndTheInfoTextsShowTheirValues()
	{
		PlayerPrefs.SetFloat("health", -20);
		PlayerPrefs.SetFloat("grenade", 4);
		Layout();
		GameObject inv = Make("Inventory"), health = C(null, "Health", TM), tip = C(null, "Tips", TM);
		C(inv, "nos", TM);
		Add<inventory>(inv).type = "grenade";
		Add<health_info>(health);
		Add<tips>(tip);
		Host.Frame();
		Assert.Equal("4", Txt(inv, "nos"));
		// A stored health of -20 reads as 80%.
		Assert.Equal("CURRENT HEALTH: 80%", Txt(health));
		string first = Txt(tip);
		Assert.StartsWith("Tips : ", first);
		Host.Run(5);
		Assert.StartsWith("Tips : ", Txt(tip));
		Assert.NotEqual(first, Txt(tip));
		// This button on the right edge, above the next button, loads 6.
		Btn(917, 647);
		Host.Run(1);
		Assert.Equal(6, Level);
		// With credit already stored as 5, a new store keeps it rather than granting the starting
		// 100.
		PlayerPrefs.SetFloat("credit", 5);
		Layout();
		Host.Frame();
		Assert.Equal("$5", Txt(St, "credit"));
		Left();
		Host.Run(1);
		Assert.Equal(2, Level);
	}

	[Fact]
	public void ATipShowsFromTheFirstFrameWhateverTheFirstDraw()
	{
		Random.seed = 6; // its first draw rounded to 9 of 0 to 10
		GameObject tip = C(null, "Tips", TM);
		Add<tips>(tip);
		Host.Frame();
		Assert.StartsWith("Tips : ", Txt(tip));
	}
}
