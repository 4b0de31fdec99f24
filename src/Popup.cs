/*
 * Shows a message popup for one row of TableMgr's message table and carries out the action tied to
 * that row when it closes. SetPopup stores the row index, picks the active button set from the
 * row's RType and fills in the text. The closing handlers and the Escape key then call SetMsg,
 * whose per-index switch reads isYesNo to tell a confirming close from a declining one, and
 * destroy the popup. Closing also sets the shared WaitPopup.state back to None, and Escape is
 * ignored while that state is DateOut.
 */
using UnityEngine;

public class Popup : MonoBehaviour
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
	/// Row of TableMgr.text_message shown by this popup; SetMsg casts it to IDX to pick the close
	/// action.
	/// </summary>
	public int idx;
    public GameObject button_ok;
    public GameObject button_ok_cancel;
    public GameObject button_x;

    public GameObject button_moregame;
    public UISprite moregameSprite;

    public UILabel name;
    public UILabel text;
    /// <summary>
    /// Set to true by PopupOK and PopupSelectOK just before SetMsg runs; the other closes leave it
    /// as it already is.
    /// </summary>
    public bool isYesNo;

    /// <summary>
    /// Frame counter and countdown for the moregame button animation; t counts down from T, 0.3
    /// seconds, between sprite frames.
    /// </summary>
    int i=0;
    float t = 0.3f;
    float T = 0.3f;

    public void SetPopup(int idx)
    {
        this.idx = idx;
        this.name.enabled = false;
        this.text.enabled = true;

        // The message table is loaded on first use, so this popup works even if nothing has read
        // the table yet.
        if(TableMgr.text_message == null)
            TableMgr.LoadTexMessage(Resources.Load(TableMgr.PATH_TEXT_MESSAGE) as TextAsset);

        if (Debug.isDebugBuild)
        {
            Debug.Log(idx);
            Debug.Log(TableMgr.text_message[idx].Korean);
        }

        // RType 0 hides all three buttons, 1 shows only OK and 2 shows only the OK/cancel pair;
        // any other RType leaves the buttons as they already were.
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
    // 메시지 셋팅
	void SetText()
	{
        this.text.text = TableMgr.Text_MessageGetText(this.idx);
    }
    // 변경된 메시지 셋팅       
	public void SetText(string s)
	{
		this.text.text = s;
	}

    void SetMsg()
    {
        switch ((IDX)this.idx)
        {
            case IDX.IDX_016:   //  Ads
                break;

            case IDX.IDX_017:   // 파워
            // Both indices share one action: confirming quits the application, and otherwise the
            // banner view is hidden if one exists.
            case IDX.IDX_019:   // moregame

                if(this.isYesNo)
                {
                    Application.Quit();
                }
                else
                {
                    if(TagMgr.MainUIMgr.bannerView != null)
                        TagMgr.MainUIMgr.bannerView.Hide();
                }
                break;
            
            case IDX.IDX_018:   // 업데이트
                if (isYesNo)
                {
                    TagMgr.pushAndroid.CallAndroidAPICallPlayGoogleURL();
                }
                else
                {
                    
                }
                break;
            case IDX.IDX_021:   /// 평가하기
                if (isYesNo)
                {
                    // The rating is recorded through CheckRating before the store call.
                    TableMgr.CheckRating();
                    TagMgr.pushAndroid.CallAndroidAPICallPlayGoogleURL();
                }
                else
                {
                    
                }
                break;

            case IDX.IDX_022:   
                // Quits whatever isYesNo holds, so every close of this popup that reaches SetMsg
                // ends the application.
                Application.Quit();
                break;

            case IDX.IDX_024:   // 플레이어 페이지 SHARE
                 
                if(isYesNo)
                {
                    // GoShare's Share state is cleared first, or Share does nothing.
                    WaitPopup.state = WaitPopup.STATE.None;
                    TagMgr.MainUIMgr.Share();
                }
                else
                {
                    
                }
                break;

            case IDX.IDX_025:   // ability 업그레이드

                // Either UpgradeOK or UpgradeNO is called, so the tech lab is told the outcome
                // whichever way the popup closes.
                if(isYesNo)
                {
                    TagMgr.TechLabCtl.UpgradeOK();

                }
                else
                {
                    TagMgr.TechLabCtl.UpgradeNO();
                }

                break;   

            default:
                break;

        }
    }
	
	void LateUpdate()
	{
        // Compared through PopupIngame's enum, whose IDX_019 is also 19; the button frame advances
        // every 0.3 seconds and i wraps after 9, e.g. 9 becomes 10 and then 0, giving sprite names
        // button_more00 to button_more09.
        if (this.idx == (int)PopupIngame.IDX.IDX_019)
        {
            
            this.t -= Time.deltaTime;

            if (!this.button_moregame.activeSelf)
            {
                this.button_moregame.SetActive(true);
            }

            if (this.t <= 0f)
            {
                this.i++;
                if (this.i > 9) this.i = 0;

                this.t = this.T;

                this.moregameSprite.spriteName = "button_more" + this.i.ToString("00");
            }
        }

		//뒤로가기를 누르면
		if (Input.GetKeyUp (KeyCode.Escape))
		{
            // Escape acts as a decline unless isYesNo is already true; while WaitPopup.state is
            // DateOut the key does nothing and the popup stays open.
            if (WaitPopup.state != WaitPopup.STATE.DateOut)
            {
                SetMsg();
                // DestroyObject removes the object at the end of the frame, so the state reset
                // below still runs.
                DestroyObject(gameObject);

                WaitPopup.state = WaitPopup.STATE.None;
            }
		}
	}


	public void PopupOK()
	{
        this.isYesNo = true;
		SetMsg();
        DestroyObject(gameObject);
        WaitPopup.state = WaitPopup.STATE.None;
	}

	public void PopupSelectOK()
	{
        this.isYesNo = true;
		SetMsg();
        DestroyObject(gameObject);
        WaitPopup.state = WaitPopup.STATE.None;
	}

	/// <summary>
	/// Declining and X closes run SetMsg with isYesNo unchanged, so the confirming branches fire
	/// only through the two OK handlers or a flag that was already set.
	/// </summary>
	public void PopupSelectNO()
	{
		SetMsg();
        DestroyObject(gameObject);
        WaitPopup.state = WaitPopup.STATE.None;
	}

	public void PopupX()
	{
		SetMsg();
        DestroyObject(gameObject);
        WaitPopup.state = WaitPopup.STATE.None;
	}

    public void MoreGame()
    {
        TagMgr.MainUIMgr.Main_GoCallMarket();
    }



}
