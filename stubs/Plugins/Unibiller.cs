// Stand-in for the billing plugin (Unibiller): builds the items from the project's inventory
// resource and answers every purchase unpaid. Nothing here completes a purchase.
using System;
using System.Text.Json;
using UnityEngine;

public enum UnibillState { SUCCESS }

public class PurchasableItem
{
	public string Id;
	public string name;
	public string localizedPriceString;
}

public class PurchaseEvent
{
	public PurchasableItem PurchasedItem;
}

public static class Unibiller
{
	public static Action<UnibillState> onBillerReady;
	public static Action<PurchasableItem> onPurchaseCancelled;
	public static Action<PurchasableItem> onPurchaseFailed;
	public static Action<PurchaseEvent> onPurchaseCompleteEvent;

	public static bool Initialised;
	public static PurchasableItem[] AllPurchasableItems;

	public static void Initialise()
	{
		TextAsset inventory = (TextAsset)Resources.Load("unibillInventory.json");
		JsonElement items = JsonDocument.Parse(inventory.text).RootElement.GetProperty("items");
		AllPurchasableItems = new PurchasableItem[items.GetArrayLength()];
		for (int i = 0; i < AllPurchasableItems.Length; i++)
		{
			JsonElement item = items[i];
			AllPurchasableItems[i] = new PurchasableItem
			{
				Id = item.GetProperty("id").GetString(),
				name = item.GetProperty("name").GetString(),
				localizedPriceString = item.GetProperty("price").GetString()
			};
		}
		Initialised = true;
		if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
	}

	// No store is reached, so the purchase is never paid.
	public static void initiatePurchase(PurchasableItem item, string developerPayload)
	{
		Debug.Log("Purchase of " + item.Id + " not paid");
		if (onPurchaseFailed != null) onPurchaseFailed(item);
	}
}
