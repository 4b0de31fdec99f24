// Stand-in for Prime31 Google IAB: the billing events a listener subscribes to.
using System;

namespace Prime31
{
	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		/// <summary>
		/// Only this stub's GoogleIAB raises these, whereas Prime31 fires them on native billing
		/// plug-in messages.
		/// </summary>
		internal static void OnPurchaseSucceeded(GooglePurchase purchase)
		{
			if (purchaseSucceededEvent != null)
			{
				purchaseSucceededEvent(purchase);
			}
		}

		internal static void OnPurchaseFailed(string error, int response)
		{
			if (purchaseFailedEvent != null)
			{
				purchaseFailedEvent(error, response);
			}
		}

		internal static void OnConsumePurchaseSucceeded(GooglePurchase purchase)
		{
			if (consumePurchaseSucceededEvent != null)
			{
				consumePurchaseSucceededEvent(purchase);
			}
		}

		internal static void OnConsumePurchaseFailed(string error)
		{
			if (consumePurchaseFailedEvent != null)
			{
				consumePurchaseFailedEvent(error);
			}
		}
	}
}
