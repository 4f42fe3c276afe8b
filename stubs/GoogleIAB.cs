// Stand-in for the Google Play billing plug-in: not the store. It answers unpaid, as on a machine with no Google account:
// nothing is owned unless a test's own call to GoogleIABManager.purchaseSucceeded bought it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
	}

	public class GoogleSkuInfo
	{
		public string productId;
	}

	public static class GoogleIAB
	{
		public static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

		public static void init(string publicKey)
		{
		}

		public static void queryInventory(string[] skus)
		{
			GoogleIABManager.queryInventorySucceeded(owned.ToList(), skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList());
		}
	}

	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;

		internal static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
			queryInventorySucceededEvent?.Invoke(purchases, skus);
		}

		// For a test's own call only: the store's answers to a purchase.
		public static void purchaseSucceeded(string productId)
		{
			GooglePurchase purchase = new GooglePurchase { productId = productId };
			GoogleIAB.owned.Add(purchase);
			purchaseSucceededEvent?.Invoke(purchase);
		}

		public static void purchaseFailed(string error, int errorCode)
		{
			purchaseFailedEvent?.Invoke(error, errorCode);
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log(JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions { IncludeFields = true }));
		}
	}
}
