// Stand-in for Prime31 Google IAB: billing that is never paid; a purchase succeeds only when a test sets TestPayNext.
using System.Collections.Generic;

namespace Prime31
{
	public static class GoogleIAB
	{
		// Set by a test only: the next purchase is paid, then it falls back to false.
		public static bool TestPayNext = false;

		static List<string> owned = new List<string>();

		public static void purchaseProduct(string sku)
		{
			bool paid = TestPayNext;
			TestPayNext = false;
			UnityEngine.Host.Post(() =>
			{
				if (paid)
				{
					owned.Add(sku);
					GoogleIABManager.OnPurchaseSucceeded(new GooglePurchase(sku));
				}
				else
				{
					// BILLING_RESPONSE_RESULT_USER_CANCELED: no payment was made.
					GoogleIABManager.OnPurchaseFailed("Purchase not paid", 1);
				}
			});
		}

		public static void consumeProduct(string sku)
		{
			UnityEngine.Host.Post(() =>
			{
				if (owned.Remove(sku))
				{
					GoogleIABManager.OnConsumePurchaseSucceeded(new GooglePurchase(sku));
				}
				else
				{
					GoogleIABManager.OnConsumePurchaseFailed("Item not owned: " + sku);
				}
			});
		}
	}
}
