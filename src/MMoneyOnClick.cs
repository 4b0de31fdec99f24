using UnityEngine;

/// <summary>
/// One M pack in the store's UIGrid_M, the counterpart of GoldOnClick: idx is the pack (shop
/// exchange row idx + 6), exchanged for gold by the shown UI's GetMMoney.
/// </summary>
public class MMoneyOnClick : MonoBehaviour {

	public int idx;

	void OnClick() {

		StoreCtl.selectidx = idx;

		if( TagMgr.GameUIMgr.gameObject.activeSelf){
			TagMgr.GameUIMgr.GetMMoney();
		}else{
			TagMgr.MainUIMgr.GetMMoney();
		}
	}
}
