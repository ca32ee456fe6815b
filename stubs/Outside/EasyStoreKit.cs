// Stand-in for the EasyStoreKit plug-in (App Store billing) and its sample's GUIState enum:
// loading answers one product per assigned identifier; a purchase fails as unpaid unless a test
// has marked the product paid; a restore restores only products a test marked paid.
// As a real store does, it answers later: each event fires at the start of the next frame.
using System;
using System.Collections.Generic;

/// <summary>Screen state of the EasyStoreKit sample scene.</summary>
public enum GUIState
{
	MainUI
}

/// <summary>A product as answered by the store.</summary>
public class StoreKitProduct
{
	public string identifier;

	public StoreKitProduct(string identifier)
	{
		this.identifier = identifier;
	}
}

public static class EasyStoreKit
{
	public const string UnpaidReason = "Payment not made: no payment can be taken here";

	public static event Action<StoreKitProduct[]> productsLoadedEvent;
	public static event Action<string> transactionPurchasedEvent;
	public static event Action<string, string> transactionFailedEvent;
	public static event Action<string> transactionRestoredEvent;
	public static event Action restoreCompletedEvent;
#pragma warning disable 414 // never raised here: nobody cancels, and a restore does not fail
	public static event Action<string> transactionCancelledEvent;
	public static event Action<string> restoreFailedEvent;
#pragma warning restore 414

	private static string[] identifiers = new string[0];
	private static readonly List<string> paid = new List<string>();

	public static void AssignIdentifiers(string[] productIdentifiers)
	{
		identifiers = productIdentifiers == null ? new string[0] : (string[])productIdentifiers.Clone();
	}

	/// <summary>Raises productsLoadedEvent with one product per assigned identifier.</summary>
	public static void LoadProducts()
	{
		StoreKitProduct[] products = new StoreKitProduct[identifiers.Length];
		for (int i = 0; i < identifiers.Length; i++)
			products[i] = new StoreKitProduct(identifiers[i]);
		UnityEngine.World.Later(() => { if (productsLoadedEvent != null) productsLoadedEvent(products); });
	}

	/// <summary>Succeeds (transactionPurchasedEvent) only for a product marked paid; otherwise transactionFailedEvent with UnpaidReason.</summary>
	public static void BuyProductWithIdentifier(string productIdentifier, int quantity)
	{
		bool isPaid = paid.Contains(productIdentifier);
		UnityEngine.World.Later(() =>
		{
			if (isPaid && transactionPurchasedEvent != null) transactionPurchasedEvent(productIdentifier);
			if (!isPaid && transactionFailedEvent != null) transactionFailedEvent(productIdentifier, UnpaidReason);
		});
	}

	/// <summary>Raises transactionRestoredEvent for each product marked paid, in marking order, then restoreCompletedEvent.</summary>
	public static void RestoreProducts()
	{
		string[] restored = paid.ToArray();
		UnityEngine.World.Later(() =>
		{
			foreach (string productIdentifier in restored)
			{
				if (transactionRestoredEvent != null) transactionRestoredEvent(productIdentifier);
			}
			if (restoreCompletedEvent != null) restoreCompletedEvent();
		});
	}

	/// <summary>For tests only: marks a product as paid for, so buying and restoring it succeed.</summary>
	public static void MarkPaid(string productIdentifier)
	{
		if (!paid.Contains(productIdentifier)) paid.Add(productIdentifier);
	}

	/// <summary>For tests only: clears the paid marks, the assigned identifiers and all event subscribers.</summary>
	public static void Reset()
	{
		paid.Clear();
		identifiers = new string[0];
		productsLoadedEvent = null;
		transactionPurchasedEvent = null;
		transactionFailedEvent = null;
		transactionRestoredEvent = null;
		transactionCancelledEvent = null;
		restoreCompletedEvent = null;
		restoreFailedEvent = null;
	}
}
