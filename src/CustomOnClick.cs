/*
 * Drives one custom mission row, showing the mission's title, stars, reward and entry fee, and
 * starts the mission when the player can pay. MissionStart deducts the fee locally and, when
 * connected, uploads the user record and leaves a callback that LateUpdate polls. Without a
 * connection it finishes at once. MissionStartResult sets the custom flag, saves, closes the wait
 * popup and loads the loading scene aimed at the game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using AssemblyCSharp;

public class CustomOnClick : MonoBehaviour {

    public static bool isCustomMission = false;

    public int missionIdx;

    public UILabel title;
    public UISprite[] stars;

    public UISprite img_icon;

    // 최소 조건 입장료
    public UILabel AccessFee_M;
    public UILabel Mission_Start;

    public UILabel ClearRewardM1;
    public UILabel ClearRewardG1;
    public UISprite iconM;
    public UISprite iconG;

    public string starSpriteName = "CM_img_diff_star"; // 별 B/G




    public void SetTitle(string s)
    {
        title.text = s;
    }

    /// <summary>
    /// Colours the first cnt stars; cnt must not exceed stars.Length, and stars past cnt keep
    /// whatever sprite they already had.
    /// </summary>
    public void SetStar(int cnt)
    {
        for (int i = 0; i < cnt; i++)
        {
            stars[i].spriteName = starSpriteName;
        }
    }

    ServiceAPI sp;
    StorageService storageService;
    private StorageResponseInsert callBackInsert;

    private int accessFee_M;

    public void SetCustom(int midx)
    {
        SetTitle(TableMgr.MissionText_MissTitle(TableMgr.mission[midx].Mission_Text));
        SetStar(TableMgr.mission[midx].DifficultyLevel);

        // 보상금
        if (TableMgr.mission[midx].ClearRewardM1 > 0)
        {
            ClearRewardM1.enabled = true;
            ClearRewardM1.text = TableMgr.mission[midx].ClearRewardM1.ToString("#,###");
            iconM.enabled = true;
            iconG.enabled = false;
            ClearRewardG1.enabled = false;
        }else{
            ClearRewardG1.enabled = true;
            // If both rewards are 0, "#,###" formats 0 as an empty string and the gold label is
            // blank.
            ClearRewardG1.text = TableMgr.mission[midx].ClearRewardG1.ToString("#,###");            
            iconM.enabled = false;
            iconG.enabled = true;
            ClearRewardM1.enabled = false;
        }

        // 입장료
        accessFee_M = TableMgr.mission[midx].AccessFee_M;
        // The fee is shown negated as a cost: a fee of 1500 reads "-1,500", while a fee of 0
        // leaves the label empty.
        AccessFee_M.text = (-accessFee_M).ToString("#,###");

        // 시작하기
        Mission_Start.text = TableMgr.Text_UIGetText(21);
    }

    void OnClick()
    {

    }

    public void MissionStart()
    {
        MissionInfoCtl.mSelectIdx = 0;
        // The list holds every difficulty's row, so no campaign difficulty is added to it.
        DifficultyBtn.DifficultyLevel = 0;
        // The row's mission goes into slot 0, the slot CurrentMissionIdx reads once mSelectIdx has
        // been reset above.
        EpisodeCtl.missionIdx[MissionInfoCtl.mSelectIdx] = missionIdx;

        if (EpisodeCtl.missionIdx[MissionInfoCtl.mSelectIdx] > -1)
        {
            // The fee must be strictly below the balance: with 1000 M, a fee of 1000 is refused
            // and popup 1 opens instead.
            if (accessFee_M < Constant.Instance.userM)
            {
                TagMgr.MainUIMgr.CreateWaitPopup();
                WaitPopup.state = WaitPopup.STATE.CustomMissionStart;


                // The fee comes off the local balance before any upload, so the uploaded user
                // record already reflects it.
                Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM - accessFee_M, Constant.Instance.userGold);

                Constant.Instance.CheckConnect();
                if (Constant.Instance.isConnect) {
                    sp = new ServiceAPI (Constant.Instance.apiKey, Constant.Instance.secretKey); storageService = sp.BuildStorageService (); 
                    storageService.UpdateDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION, Constant.Instance.userNameKey, Constant.Instance.userName, Constant.Instance.GetUserStr(), callBackInsert = new StorageResponseInsert ()); 
                } else { 
                    MissionStartResult (); 
                }
            }else{
                TagMgr.MainUIMgr.CreatePopup(1);
            } 
		}
	}

    private void MissionStartResult()
    {
        isCustomMission = true;

        TableMgr.SaveForEncrypt(true);

        Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
        switch (WaitPopup.state)
        {
            case WaitPopup.STATE.CustomMissionStart:
                // sceneName must be set before the loading scene loads, because LoadingMgr reads
                // it when it starts.
                LoadingMgr.sceneName = LoadingMgr.SCENE_GAME;
                SceneManager.LoadScene("LoadingUIScene");
                WaitPopup.state = WaitPopup.STATE.None;
                break;

            case WaitPopup.STATE.None:
                break;
        }
    }


    void LateUpdate()
    {
        if (Time.frameCount % 3 == 0)
        {
            SetCustom(missionIdx);
        }

        // Database 쿼리가 진행중인 경우
        if (callBackInsert != null)
        {
            // Database 쿼리가 준비되어 있는 경우
            if (Constant.STATUS_SUCCESS == callBackInsert.getAttErrorCode())
            {
                // Clearing the callback first makes MissionStartResult run once per request, since
                // it is reached only while a callback is pending.
                callBackInsert = null;

                MissionStartResult();
                return;
            }

            // Database 쿼리가 실패
            if (Constant.STATUS_WATEING == callBackInsert.getAttErrorCode())
            {
            }
            else
            {
                // Any code other than the waiting status, failures included, still completes the
                // start, so a failed upload does not block the mission.
                callBackInsert = null;

                MissionStartResult();
                return;
            }
        }
    }
}
