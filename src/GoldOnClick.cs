/*
 * A gold pack button in the store. Start shows the pack's gold from the consumable item table,
 * plus a bonus when a gold sale percent is active. A click records the pack in StoreCtl, opens a
 * wait popup on whichever UI manager is active and starts the purchase.
 */
using UnityEngine;
using AssemblyCSharp;

public class GoldOnClick : MonoBehaviour {

	public int idx;

	public UILabel usd;
	public UILabel g;

	// Use this for initialization
	void Start () {
		int tmpVal = TableMgr.item_consumable [TableMgr.shop_exchange [idx].ItemIndex].Gold;

		g.text = tmpVal.ToString ("#,###");

		if (0 < Constant.Instance.goldSale) {
			
			// Integer percent, truncated: 1000 gold at a sale of 15 gives 150, shown as "1,000 +
			// 150".
			int goldSaleValue = tmpVal * Constant.Instance.goldSale / 100;

			g.text = g.text + " + " + goldSaleValue.ToString("#,###");
		}
	}
	




	void LateUpdate()
	{
		usd.text = TableMgr.Text_UIGetText(106);
	}




	void OnPress(bool isDown) {
		StoreCtl.isPress = isDown;
	}

	void OnClick() {

		StoreCtl.selectidx = idx;

		if(Debug.isDebugBuild)
		{
			Debug.Log("StoreCtl.selectidx : "  + StoreCtl.selectidx);

			// Debug builds grant the gold directly through GetGold instead of going through the
			// store purchase.
			if( TagMgr.GameUIMgr.gameObject.activeSelf){
				TagMgr.GameUIMgr.CreateWaitPopup();
				WaitPopup.state = WaitPopup.STATE.Gold;
				TagMgr.GameUIMgr.GetGold();
			}else{
				TagMgr.MainUIMgr.CreateWaitPopup();
				WaitPopup.state = WaitPopup.STATE.Gold;
				TagMgr.MainUIMgr.GetGold();
			}
		}
		else
		{
            if (TagMgr.GameUIMgr.gameObject.activeSelf)
            {
                TagMgr.GameUIMgr.CreateWaitPopup();
                WaitPopup.state = WaitPopup.STATE.Gold;

            }
            else
            {
                TagMgr.MainUIMgr.CreateWaitPopup();
                WaitPopup.state = WaitPopup.STATE.Gold;
            }


            TagMgr.MyGoogleIABEventListener.consumeProduct();


            // 웹게임 퍼스트 방식 진행시
            if (Constant.isWeb)
			{
                // On web without a login, the wait popup is closed and the state reset before the
                // login starts, so no popup stays open.
                if(Facebook.Unity.FB.IsLoggedIn){
                    FBPayments.BuyCoins(StoreCtl.selectidx);
                }else{
					if( TagMgr.GameUIMgr.gameObject.activeSelf){
						Destroy((GameObject)TagMgr.GameUIMgr.waitPopup.Pop()); 	WaitPopup.state = WaitPopup.STATE.None;
					}else{
						Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop()); 	WaitPopup.state = WaitPopup.STATE.None;
					}
					TagMgr.FacebookMgr.LogIn(); 															// 로그인
				}
			}
        }
	}
}
