/*
 * Tests the store purchase path and the points shop. Both are driven by PlayerPrefs request keys
 * that the scene polls. A test sets "buy", "restore" or "use", runs time, and then reads
 * JSSceneManager.message and the saved product flags. Store() gives the store only the Gun
 * product. Shop() saves the points, a price of 100 in use_point, and the chosen product name, and
 * adds a hidden child under that name.
 */
using UnityEngine;
using Xunit;

public class ShopTests : World
{
	const string Gun = "com.AlroNo.Survivor.Gun", Heart = "com.AlroNo.Survivor.Heart";

	static void Store()
	{
		Add<JSSceneManager>(Make("Store")).productIdentifiers = new[] { Gun };
	}

	// Sets a request key as the shop's buttons do and gives the poller and the store time to answer.
	static string Ask(string key, string value, float seconds = 1.1f)
	{
		PlayerPrefs.SetString(key, value);
		Host.Run(seconds);
		return JSSceneManager.message;
	}

	[Fact]
	public void BuyButtonAsksTheStoreWhichAnswersUnpaid()
	{
		Store();
		TextMesh text;
		class_button c = MessageAndButton(out text);
		c.onClickTagStr = "buy"; c.onClickTagStrId = Gun;
		Host.Frame();
		Tap(c.transform.position);
		Host.Run(2.5f);
		// An unpaid purchase shows the product id, " :" and the store's unpaid reason. The buy key
		// is then empty and the product flag stays 0.
		Assert.Equal(Gun + " :" + EasyStoreKit.UnpaidReason, text.text);
		Assert.Equal(("", 0f), (PlayerPrefs.GetString("buy"), PlayerPrefs.GetFloat(Gun)));
	}

	[Fact]
	public void OwnedPaidAndRestoredProducts()
	{
		Store();
		Host.Frame();
		// When the product is owned locally and already paid, the store reports that there is no
		// transaction.
		PlayerPrefs.SetFloat(Gun, 1);
		EasyStoreKit.MarkPaid(Gun);
		Assert.Equal("Item have been purchased. No transaction", Ask("buy", Gun));
		// With the local flag deleted but the product still paid, the next buy reports success and
		// sets the flag back to 1.
		PlayerPrefs.DeleteKey(Gun);
		Assert.Equal(("Purchase Successful", 1f), (Ask("buy", Gun), PlayerPrefs.GetFloat(Gun)));
		PlayerPrefs.DeleteKey(Gun);
		// Restore is asked for with a float flag of 1. Afterwards the flag is 0 and the paid
		// product is owned again.
		PlayerPrefs.SetFloat("restore", 1);
		Host.Run(1);
		Assert.Equal(("Restored", 1f, 0f), (JSSceneManager.message, PlayerPrefs.GetFloat(Gun), PlayerPrefs.GetFloat("restore")));
	}

	[Fact]
	public void OfflineOrUnloadedStoreIsNotAsked()
	{
		// Going offline before the store starts gives "Not Connected" at start-up, and a later buy
		// answers "Not connected" with a lower-case c.
		Application.internetReachability = NetworkReachability.NotReachable;
		Store();
		Host.Frame();
		Assert.Equal("Not Connected", JSSceneManager.message);
		Assert.Equal("Not connected", Ask("buy", Gun));
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// Once back online, the first buy answers with a retry message, and only the second one
		// reaches the store's unpaid answer.
		Assert.Equal("Please try again...", Ask("buy", Gun));
		Assert.Equal(Gun + " :" + EasyStoreKit.UnpaidReason, Ask("buy", Gun));
	}

	// The point shop shows the chosen product and polls for "use" requests.
	static GameObject Shop(float points)
	{
		PlayerPrefs.SetFloat("point", points);
		PlayerPrefs.SetFloat("use_point", 100);
		PlayerPrefs.SetString("product", "Item");
		GameObject shop = Make("Shop");
		// The child is named after the saved product and starts inactive; a successful use
		// activates it.
		Make("Item", null, shop.transform).SetActive(false);
		Add<ProductManager>(shop);
		return shop;
	}

	[Fact]
	public void PointsBuyItemsWhoseObjectsGo()
	{
		GameObject shop = Shop(150);
		GameObject gun = Make("GunOnShelf"), knife = Make("KnifeOnShelf");
		Add<destroy>(gun).id = Gun;
		Add<destroy>(knife).id = "knife";
		// 150 points minus the price of 100 leaves 50. The Gun flag becomes 1, and only the
		// destroy object carrying that id is removed.
		Assert.Equal("Purchase success, points deducted", Ask("use", Gun, 0.5f));
		Assert.True(shop.transform.Find("Item").gameObject.activeInHierarchy);
		Assert.Equal((1f, 50f, false, true), (PlayerPrefs.GetFloat(Gun), PlayerPrefs.GetFloat("point"), (bool)gun, (bool)knife));
		Assert.Equal("Item have been purchased. No transaction", Ask("use", Gun, 0.5f));
		// 50 points against a price of 100 fails, and the knife flag stays 0.
		Assert.Equal(("Purchase failed, not enough point", 0f), (Ask("use", "knife", 0.5f), PlayerPrefs.GetFloat("knife")));
		// 90 points at a price of 90 succeeds and leaves 0, so an exactly equal balance is
		// accepted.
		PlayerPrefs.SetFloat("point", 90); PlayerPrefs.SetFloat("use_point", 90);
		Assert.Equal(("Purchase success, points deducted", 1f, 0f), (Ask("use", "knife", 0.5f), PlayerPrefs.GetFloat("knife"), PlayerPrefs.GetFloat("point")));
	}

	[Fact]
	public void HeartAddsFiftyHealthUpToAHundred()
	{
		Shop(500);
		PlayerPrefs.SetFloat("health", 90);
		// Heart adds 50 health up to 100, so 90 becomes 100 and the points drop from 500 to 400.
		// At full health a second use charges nothing.
		Assert.Equal(("Purchase success, points deducted", 100f, 400f), (Ask("use", Heart, 0.5f), PlayerPrefs.GetFloat("health"), PlayerPrefs.GetFloat("point")));
		Assert.Equal(("Maximum Health, No Changes.", 400f), (Ask("use", Heart, 0.5f), PlayerPrefs.GetFloat("point")));
	}
}
