/*
 * Fills the store's detail panel for the fighter at StoreCtl.selectidx. It reads price, camp and
 * stats from TableMgr's shop_fighter and fighter tables. UpdateInof runs at start and again every
 * LateUpdate, so the panel follows selection changes without callbacks. GoInfo and GoStore switch
 * between the store and its info popup, and GetPlaneImg supplies slot icons.
 */
using UnityEngine;
using AssemblyCSharp;

public class Store : MonoBehaviour
{

    public UILabel name;
    public UILabel hp;
    public UILabel MaxSpeed;
    public UILabel TurnRate;
    public UILabel avoidance;
    public UILabel price;
    public UISprite M;
    public UISprite G;
    public UISprite CampA;
    public UISprite CampC;
    public GameObject store;
    public GameObject store_info_popup;

    public Texture[] planes;

    public UILabel storeLable;
    public UILabel buyLable;

    void Awake()
    {
        TagMgr.Store = this;
    }

    // Use this for initialization
    void Start()
    {
        TagMgr.Store = this;
        UpdateInof();
    }

    public void UpdateInof()
    {
        // A positive gold price wins. Otherwise the M price is shown, and "#,###" leaves the label
        // blank if it is zero.
        if (TableMgr.shop_fighter[StoreCtl.selectidx].Price_Gold > 0)
        {
            G.gameObject.SetActive(true);
            M.gameObject.SetActive(false);
            price.text = TableMgr.shop_fighter[StoreCtl.selectidx].Price_Gold.ToString("#,###");
        }
        else
        {
            G.gameObject.SetActive(false);
            M.gameObject.SetActive(true);
            price.text = TableMgr.shop_fighter[StoreCtl.selectidx].Price_M.ToString("#,###");
        }

        // A shop_fighter row points into the fighter table through FighterIndex.
        int idx = TableMgr.shop_fighter[StoreCtl.selectidx].FighterIndex;
        name.text = TableMgr.fighter[idx].Model;
        hp.text = TableMgr.fighter[idx].HP.ToString("#,###");
        MaxSpeed.text = TableMgr.fighter[idx].TopSpeedUI.ToString("#,###") + " km";

        // The stored turn rate is shown divided by 100, so 1500 reads as 15.
        TurnRate.text = (TableMgr.fighter[idx].TurnRate / 100).ToString("#,###");

        // Groups other than 1 and 2 leave both camp icons as they were.
        if (TableMgr.shop_fighter[StoreCtl.selectidx].Group == 1)
        {
            CampA.gameObject.SetActive(true);
            CampC.gameObject.SetActive(false);
        }
        else if (TableMgr.shop_fighter[StoreCtl.selectidx].Group == 2)
        {
            CampA.gameObject.SetActive(false);
            CampC.gameObject.SetActive(true);
        }
    }

    void LateUpdate()
    {
        storeLable.text = TableMgr.Text_UIGetText(5);

        // An 'O' at the selected index of userAirplaneIdx picks UI text 125 instead of 106.
        if (Constant.Instance.userAirplaneIdx[StoreCtl.selectidx] == 'O')
        {
            buyLable.text = TableMgr.Text_UIGetText(125);
        }
        else
        {
            buyLable.text = TableMgr.Text_UIGetText(106);
        }

        UpdateInof();
    }

    public void GoInfo()
    {
        store.SetActive(false);
        store_info_popup.SetActive(true);
    }

    public void GoStore()
    {
        store.SetActive(true);
        store_info_popup.SetActive(false);
    }

    /// <summary>
    /// Returns the first texture whose name equals the shop row's Icon, or null if none matches.
    /// </summary>
    public Texture GetPlaneImg(int idx)
    {
        for (int i = 0; i < planes.Length; i++)
        {
            if (planes[i].name == TableMgr.shop_fighter[idx].Icon)
            {
                return planes[i];
            }
        }
        return null;
    }
}
