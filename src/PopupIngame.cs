/*
 * In-game variant of the message popup: SetPopup fills it either from a row of
 * TableMgr.text_message or, for a negative index, from three fixed UI texts with relabelled
 * buttons. SetMsg holds the few close actions, and each button handler destroys the popup and sets
 * Time.timeScale back to 1. Only PopupOK, PopupSelectOK and Escape run SetMsg, while PopupSelectNO
 * and PopupX close without any action.
 */
using UnityEngine;

public class PopupIngame : MonoBehaviour
{
    public enum IDX
    {
		IDX_000=  0,
		IDX_001,
		IDX_002,
		IDX_003,
		IDX_004,
		IDX_005,		
		IDX_006,		
		IDX_007,
		IDX_008,
		IDX_009,
		
		IDX_010,
		IDX_011,
		IDX_012,
		IDX_013,
		IDX_014,
		IDX_015,		
		IDX_016,
		IDX_017,
		IDX_018,
		IDX_019,
		
		IDX_020,
		IDX_021,
		IDX_022,
		IDX_023,
		IDX_024,
		IDX_025,		
		IDX_026,
		IDX_027,
		IDX_028,
		IDX_029,
		
		IDX_030,
		IDX_031,
		IDX_032,
		IDX_033,
		IDX_034,
		IDX_035,		
		IDX_036,
		IDX_037,
		IDX_038,
		IDX_039,
		
		IDX_040,
		IDX_041,
		IDX_042,
		IDX_043,
		IDX_044,
		IDX_045,		
		IDX_046,
		IDX_047,
		IDX_048,
		IDX_049,
		
		IDX_050,
		IDX_051,
		IDX_052,
		IDX_053,
		IDX_054,
		IDX_055,		
		IDX_056,
		IDX_057,
		IDX_058,
		IDX_059,
		
		IDX_060,
		IDX_061,
		IDX_062,
		IDX_063,
		IDX_064,
		IDX_065,		
		IDX_066,
		IDX_067,
		IDX_068,
		IDX_069,
		
		IDX_070,
		IDX_071,
		IDX_072,
		IDX_073,
		IDX_074,
		IDX_075,		
		IDX_076,
		IDX_077,
		IDX_078,
		IDX_079,
		
		IDX_080,  
		IDX_081,
		IDX_082,
		IDX_083,
		IDX_084,
		IDX_085,		
		IDX_086,
		IDX_087,
		IDX_088,
		IDX_089,
		
		IDX_090,
		IDX_091,
		IDX_092,
		IDX_093,
		IDX_094,
		IDX_095,		
		IDX_096,
		IDX_097,
		IDX_098,
		IDX_099
	}
	
	
	
	/// <summary>
	/// Row of the message table, or -1 for the fixed-text variant that SetMsg handles under case
	/// -1.
	/// </summary>
	public int idx;
	public UILabel name;   

    public GameObject button_ok;
    public GameObject button_ok_cancel;
    public GameObject button_x;
    public UILabel text;
    public UILabel itemDes;

    public UILabel button_okLable;
    public UILabel button_ok_cancelLable;

    public GameObject [] icons;

    public void SetPopup(int idx)
    {
        this.idx = idx;
        // Unlike Popup, this method does not load the table, so TableMgr.text_message must already
        // be filled for any index of 0 or more.
        if (this.idx > -1)
        {
            this.name.enabled = false;
            this.text.enabled = true;
            // Same RType mapping as Popup: 0 shows no buttons, 1 only OK, 2 only the OK/cancel
            // pair, and other values leave the buttons untouched.
            if (TableMgr.text_message[idx].RType == 0)  // 기본(일반)
            {
                this.button_ok.SetActive(false);
                this.button_ok_cancel.SetActive(false);
                this.button_x.SetActive(false);
            }
            else if (TableMgr.text_message[idx].RType == 1)  // v 표 버튼 있다.
            {
                this.button_ok.SetActive(true);
                this.button_ok_cancel.SetActive(false);
                this.button_x.SetActive(false);
            }
            else if (TableMgr.text_message[idx].RType == 2)  // x 표 버튼 있다.
            {
                this.button_ok.SetActive(false);
                this.button_ok_cancel.SetActive(true);
                this.button_x.SetActive(false);
            }

            SetText();
        }
        else
        {
            // Any negative index takes this branch, but only -1 has an action in SetMsg.
            this.text.enabled = true;
           
            this.text.text = TableMgr.Text_UIGetText(113);
            this.button_okLable.text = TableMgr.Text_UIGetText(114);
            this.button_ok_cancelLable.text = TableMgr.Text_UIGetText(115);
           
        }
    }
    // 메시지 셋팅
	void SetText()
	{
		switch((IDX)this.idx )
		{
        case IDX.IDX_016:
             // Message 16 is a format string whose placeholder receives the consumable name of the
             // battle-zone shop entry chosen by Pause.idx, so Pause.idx must point at a valid
             // entry when this popup opens.
             this.text.text = string.Format(TableMgr.Text_MessageGetText(this.idx), TableMgr.Item_Consumable_Name(TableMgr.shop_battleZone[Pause.idx].ItemIndex));
            break;
        default:
             this.text.text = TableMgr.Text_MessageGetText(this.idx);
            break;
        }
    }
    // 변경된 메시지 셋팅       
	public void SetText(string s)
	{
		this.text.text = s;
	}

    void SetMsg()
    {
        switch (this.idx)
        {
            case -1:
                // The item call with false runs only in debug builds; in other builds closing this
                // variant does nothing.
                if (Debug.isDebugBuild)
                {
                    TagMgr.GameUIMgr.Pause_ItemAdd(false);
                }
                break;

            case (int)IDX.IDX_016:   //  apply item
                break;

            case (int)IDX.IDX_032:   // 게임 종료
                Application.Quit();
                break;                


            default:
                break;
        }
    }

    void LateUpdate()
    {
		//뒤로가기를 누르면
		if (Input.GetKeyUp (KeyCode.Escape))
		{
            // Escape runs SetMsg and destroys the popup, but unlike the button handlers it leaves
            // Time.timeScale as it is.
            SetMsg();
            DestroyObject(gameObject);
		}
	}


	public void PopupOK()
	{
		SetMsg();
        DestroyObject(gameObject);
        // Restores normal game speed once the popup is closed.
        Time.timeScale = 1f;
	}

	public void PopupSelectOK()
	{
        // Before the close action, the advert object is hidden, the item button is shown and a
        // Unity ad is started.
        TagMgr.GameUIMgr.advertise.SetActive(false);
        TagMgr.GameUIMgr.itmeBtn.SetActive(true);          
        TagMgr.GameUIMgr.UnityAdShow();

		SetMsg();
        DestroyObject(gameObject);
        Time.timeScale = 1f;
	}

	public void PopupSelectNO()
	{
        // SetMsg is not called here, so declining skips both the quit tied to message 32 and the
        // debug item call for -1.
        DestroyObject(gameObject);
        Time.timeScale = 1f;
	}

	public void PopupX()
	{
        DestroyObject(gameObject);
        Time.timeScale = 1f;
    }
}
