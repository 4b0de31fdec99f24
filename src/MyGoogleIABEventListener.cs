using UnityEngine;
using Prime31;

/// <summary>
/// Buys the gold packs through Google billing. MainUIMgr instantiates it from a prefab; GoldOnClick
/// shows the wait popup and calls consumeProduct. A paid purchase is consumed and the gold given by
/// GetGold of whichever UI is up; any failure takes the wait popup down.
/// </summary>
public class MyGoogleIABEventListener : MonoBehaviour
{
	void Awake()
	{
		TagMgr.MyGoogleIABEventListener = this;
	}

	void OnEnable()
	{
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	void OnDisable()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	/// <summary>
	/// Buys the gold pack StoreCtl.selectidx (product "gold_" + index).
	/// </summary>
	public void consumeProduct()
	{
		GoogleIAB.purchaseProduct("gold_" + StoreCtl.selectidx);
	}

	void purchaseSucceededEvent(GooglePurchase purchase)
	{
		// Gold packs are consumable: the purchase is used up before the gold is given.
		GoogleIAB.consumeProduct(purchase.productId);
	}

	void purchaseFailedEvent(string error, int response)
	{
		Debug.Log("purchaseFailedEvent: " + error);
		CloseWaitPopup();
	}

	void consumePurchaseSucceededEvent(GooglePurchase purchase)
	{
		if (TagMgr.GameUIMgr.gameObject.activeSelf)
		{
			TagMgr.GameUIMgr.GetGold();
		}
		else
		{
			TagMgr.MainUIMgr.GetGold();
		}
	}

	void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
		CloseWaitPopup();
	}

	void CloseWaitPopup()
	{
		if (TagMgr.GameUIMgr.gameObject.activeSelf)
		{
			Destroy((GameObject)TagMgr.GameUIMgr.waitPopup.Pop());
		}
		else
		{
			Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
		}
		WaitPopup.state = WaitPopup.STATE.None;
	}
}
