// Stands in for Prime31's Google in-app billing plug-in: no store, so it answers unpaid (purchases fail).
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase {
	public string productId;
}

public class GoogleSkuInfo {
	public string productId;
}

public static class GoogleIAB {
	public static void init(string publicKey) { GoogleIABManager.billingSupported(); }
	/// <summary>
	/// The skus are ignored and both lists always come back empty, whereas the real plug-in fills
	/// them with owned purchases and product details fetched from Google Play.
	/// </summary>
	public static void queryInventory(string[] skus) { GoogleIABManager.queryInventorySucceeded(); }
	public static void purchaseProduct(string sku) { GoogleIABManager.purchaseFailed("no store here: " + sku + " stays unpaid"); }
	public static void consumeProduct(string sku) { GoogleIABManager.consumePurchaseFailed("no store here: nothing to consume for " + sku); }
}

// Events are raised at once, inside the GoogleIAB call.
public static class GoogleIABManager {
#pragma warning disable 67
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;
#pragma warning restore 67

	internal static void billingSupported() { billingSupportedEvent?.Invoke(); }
	internal static void queryInventorySucceeded() { queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), new List<GoogleSkuInfo>()); }
	internal static void purchaseFailed(string error) { purchaseFailedEvent?.Invoke(error); }
	internal static void consumePurchaseFailed(string error) { consumePurchaseFailedEvent?.Invoke(error); }
}

namespace Prime31 {
	public static class Utils {
		public static void logObject(object obj) {
			IEnumerable<object> items = obj as IEnumerable<object>;
			Debug.Log(items == null ? obj : "[" + string.Join(", ", items) + "]");
		}
	}

	public class MonoBehaviourGUI : MonoBehaviour {
	}
}
