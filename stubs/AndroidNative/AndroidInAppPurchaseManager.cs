// Stand-in for the Android Native billing plug-in: set-up succeeds, the inventory holds nothing, a purchase fails.
// Retrieving product details gives each product the game added a placeholder price (USD 0.99), not a store's.
using System;
using System.Collections.Generic;

public class SA_Singleton<T> where T : new()
{
	static T _instance;

	public static T instance
	{
		get
		{
			if (_instance == null) _instance = new T();
			return _instance;
		}
	}
}

public class CEvent
{
	public object data;

	public CEvent(object data)
	{
		this.data = data;
	}
}

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class GoogleProductTemplate
{
	public string SKU;
	public string price;
	public string priceCurrencyCode;
}

public class BillingResult
{
	public bool isSuccess;
	public GooglePurchaseTemplate purchase;

	public BillingResult(bool isSuccess, string sku = null)
	{
		this.isSuccess = isSuccess;
		purchase = new GooglePurchaseTemplate { SKU = sku };
	}
}

public class AndroidInventory
{
	internal HashSet<string> purchased = new HashSet<string>();
	internal Dictionary<string, GoogleProductTemplate> details = new Dictionary<string, GoogleProductTemplate>();

	public bool IsProductPurchased(string SKU)
	{
		return purchased.Contains(SKU);
	}

	public GoogleProductTemplate GetProductDetails(string SKU)
	{
		return details.TryGetValue(SKU, out GoogleProductTemplate p) ? p : null;
	}
}

public class AndroidInAppPurchaseManager
{
	public AndroidInventory inventory = new AndroidInventory();
	Dictionary<string, List<Action<CEvent>>> listeners = new Dictionary<string, List<Action<CEvent>>>();
	HashSet<string> products = new HashSet<string>();

	// Test-only: the store's approval of a payment for that item, which nothing in the game may call.
	public static void markPaid(string sku)
	{
		SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.purchased.Add(sku);
	}

	public void addProduct(string SKU)
	{
		products.Add(SKU);
	}

	public void addEventListener(string eventName, Action<CEvent> handler)
	{
		if (!listeners.ContainsKey(eventName)) listeners[eventName] = new List<Action<CEvent>>();
		listeners[eventName].Add(handler);
	}

	public void removeEventListener(string eventName, Action<CEvent> handler)
	{
		if (listeners.ContainsKey(eventName)) listeners[eventName].Remove(handler);
	}

	void dispatch(string eventName, BillingResult result)
	{
		if (!listeners.ContainsKey(eventName)) return;
		foreach (Action<CEvent> h in listeners[eventName].ToArray()) h(new CEvent(result));
	}

	/// <summary>
	/// This stub ignores the key and reports success at once, inside this call, whereas the plug-in
	/// connects to Google Play billing and reports when that finishes.
	/// </summary>
	public void loadStore(string base64EncodedPublicKey)
	{
		dispatch("on_billing_setup_finished", new BillingResult(true));
	}

	public void retrieveProducDetails()
	{
		foreach (string sku in products) inventory.details[sku] = new GoogleProductTemplate { SKU = sku, price = "0.99", priceCurrencyCode = "USD" };
		dispatch("on_retrieve_produc_finished", new BillingResult(true));
	}

	public void purchase(string SKU)
	{
		UnityEngine.Debug.Log("Billing: purchase of " + SKU + (inventory.IsProductPurchased(SKU) ? " paid" : " not paid"));
		// In this stub a purchase is decided at once by markPaid alone, whereas the plug-in opens
		// Google Play's purchase flow and reports later.
		dispatch("on_product_purchased", new BillingResult(inventory.IsProductPurchased(SKU), SKU));
	}

	public void consume(string SKU)
	{
		dispatch("on_product_consumed", new BillingResult(inventory.purchased.Remove(SKU), SKU));
	}
}
