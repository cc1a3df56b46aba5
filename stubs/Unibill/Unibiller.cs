// Stand-in for the Unibill billing plugin. Nothing is ever paid here: initiatePurchase answers
// unpaid (onPurchaseFailed), and restoreTransactions restores nothing. Only a test's own call to
// Unibiller.PayNextPurchase makes the next purchase pay. The billing types are global, as
// ShopSystem uses them without `using Unibill;`.
using System;
using System.Collections.Generic;

public enum UnibillState
{
	SUCCESS
}

public class PurchasableItem
{
	public string Id { get; private set; }

	public PurchasableItem(string id)
	{
		Id = id;
	}
}

public class PurchaseEvent
{
	public PurchasableItem PurchasedItem { get; private set; }

	public PurchaseEvent(PurchasableItem item)
	{
		PurchasedItem = item;
	}
}

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseDeferred;
	public static event Action<bool> onTransactionsRestored;

	static bool bPayNext;

	/// <summary>The inventory file that would list the items is not shipped, so the list is empty;
	/// a purchase makes its item from the id asked for.</summary>
	public static PurchasableItem[] AllPurchasableItems
	{
		get { return new PurchasableItem[0]; }
	}

	public static void Initialise(List<PurchasableItem> runtimeProducts = null)
	{
		if (onBillerReady != null)
		{
			onBillerReady(UnibillState.SUCCESS);
		}
	}

	/// <summary>Answers unpaid (onPurchaseFailed), unless a test asked for the next purchase to
	/// pay (onPurchaseCompleteEvent).</summary>
	public static void initiatePurchase(string purchasableId, string developerPayload = "")
	{
		PurchasableItem item = new PurchasableItem(purchasableId);
		bool bPaid = bPayNext;
		bPayNext = false;
		Console.Out.WriteLine("[purchase] asked for " + purchasableId + ": " + (bPaid ? "paid" : "unpaid"));
		if (bPaid)
		{
			if (onPurchaseCompleteEvent != null)
			{
				onPurchaseCompleteEvent(new PurchaseEvent(item));
			}
		}
		else if (onPurchaseFailed != null)
		{
			onPurchaseFailed(item);
		}
	}

	/// <summary>Nothing was ever bought, so nothing comes back.</summary>
	public static void restoreTransactions()
	{
		if (onTransactionsRestored != null)
		{
			onTransactionsRestored(true);
		}
	}

	/// <summary>For tests only: the next initiatePurchase pays. The flag is used up by that one
	/// purchase.</summary>
	public static void PayNextPurchase()
	{
		bPayNext = true;
	}
}

// The namespace that ShopSystemNew imports.
namespace Unibill
{
}
