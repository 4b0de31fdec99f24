/*
 * Runs the end-of-run results screen. SetLanding turns the airplane's distance, money and loot
 * into a score, money and gold, updates the stored user totals and level, and starts an upload of
 * the user document through the backend's custom code service. LateUpdate polls that upload each
 * frame: on success it saves the result, checks achievements and sends one rank update, and in
 * every outcome it shows the lobby and restart buttons. The screen also fills a global top-50 list
 * with the player spliced in, a friends list from the Facebook scores, and offers a rewarded video
 * that pays the run's money again.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using SimpleJSON;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using Facebook.Unity;
using AssemblyCSharp;

public class Landing : MonoBehaviour
{

    public UILabel globalTopflyLable;
    public UILabel falcebookLable;
    public UILabel star;
    public UILabel M;
    public UILabel G;
    public UILabel levleLabel;
    public UISprite lavelSprite;
    public GameObject lobby;
    public GameObject restart;
    public GameObject getMmoneyBtn;
    public UILabel lobbyLable;
    public UILabel restartLable;
    public UILabel selectMissionLabel;
    public GameObject facebookRankLoadingBar;

    public GameObject facebookLine;
    public GameObject facebookLogin;
    public GameObject facebookLoginGoldMmoney;
    public GameObject facebookInviteFrends;
    public GameObject facebookShareFrends;
    public GameObject facebookRankRoot;
    
    public GameObject globalRankRoot;

    /// <summary>
    /// Set once the post-result ads have been triggered, so they fire only once per result.
    /// </summary>
    bool isAd = false;
    /// <summary>
    /// Set at the end of SetLanding; it gates the one-time result processing there and the ad step
    /// in LateUpdate.
    /// </summary>
    bool isResult = false;
    // Offline (or flagged) results are saved once per run, whether or not the lobby button shows.
    bool isSaved = false;
    /// <summary>
    /// Money earned this run, including any level-up reward; a rewarded video pays this amount
    /// again.
    /// </summary>
    int MM;


    [System.NonSerialized]
    public static bool isComplete = true;
    /// <summary>
    /// Static and not reset by Init, so the automatic switch from the global list to the Facebook
    /// list in GoGlobalTopfly happens once per app session.
    /// </summary>
    public static bool isFacebookLogin = true;

    /// <summary>
    /// Backend client built in Start from the key pair in Constant, and rebuilt in SetLanding if
    /// still null.
    /// </summary>
    private ServiceAPI sp;
    /// <summary>
    /// Pending upload of the run's user document, polled by LateUpdate; null means nothing is
    /// awaited, and LateUpdate nulls it once it has handled the reply.
    /// </summary>
    private CustomCodeResponseUpdateDocumentByKeyValue callBackCustomCodeResponseUpdateDocumentByKeyValue;
    private CustomCodeResponseUpdateDocumentByKeyValue callBackCustomCodeResponseUpdateDocumentByKeyValue1;
    /// <summary>
    /// Set when the rank update is sent; while it is non-null LateUpdate sends no other, and Init
    /// clears it for the next run.
    /// </summary>
    private CustomCodeResponse callBackCustom;
    private CustomCodeService customCodeService;
    /// <summary>
    /// Zone id for the "VideoZone2" key, resolved in Init only when the AdColony path is used.
    /// </summary>
    private string videozoneId;
    /// <summary>
    /// Whether a reward video can be offered; Init copies it onto the get-money button.
    /// </summary>
    private bool isvideoPlay = false;

    /// <summary>
    /// Login is requested only when the connection check passes.
    /// </summary>
    public void FacebookConnect()
    {
        Constant.Instance.CheckConnect();

        if (Constant.Instance.isConnect)
        {
            TagMgr.FacebookMgr.LogIn();
            // Invoke waits on the clock alone, not on login completing, and finds FacebookRank by
            // its name, so renaming that method would silently stop this call.
            Invoke("FacebookRank", 2.3f);

        }
    }
    public void FacebookInviteFriends()
    {

        FBRequest.InviteFriends();
    }
    public void FacebookShareFriends()
    {

        FBShare.ShareBrag();
    }
    /// <summary>
    /// Shows the global ranking panel and hides the Facebook one. The list is rebuilt only while
    /// settoply is true, which holds on the first call after Init, made by LateUpdate before it
    /// clears the flag; later button presses just switch panels. On the first such call per
    /// session, and only when userFreeAD is 0, it goes straight on to the Facebook panel.
    /// </summary>
    public void GoGlobalTopfly()
    {

        facebookLine.SetActive(false);
        facebookInviteFrends.SetActive(true);
        facebookShareFrends.SetActive(true);
        facebookLogin.SetActive(false);


        facebookRankRoot.SetActive(false);
        TagMgr.RankingFacebookIngameCtl.gameObject.SetActive(false);
        globalRankRoot.SetActive(true);
        TagMgr.RankingIngameCtl.gameObject.SetActive(true);

        if (settoply)
        {
            TopFlyRank();

        }

        if (isFacebookLogin && Constant.Instance.userFreeAD == 0)
        {

            GoFacebookRank();
            isFacebookLogin = false;
        }
    }

    /// <summary>
    /// With a connection, shows the friends list when logged in or the login button when not, and
    /// hides the gold-reward login badge when userFreeAD is nonzero. The global panel is hidden in
    /// every case; offline the Facebook panels keep their previous state.
    /// </summary>
    public void GoFacebookRank()
    {
        if (Constant.Instance.isConnect)
        {
            if (Facebook.Unity.FB.IsLoggedIn)
            {

                facebookLogin.SetActive(false);
                facebookInviteFrends.SetActive(true);
                facebookShareFrends.SetActive(true);
                facebookLine.SetActive(true);
                facebookRankRoot.SetActive(true);
                TagMgr.RankingFacebookIngameCtl.gameObject.SetActive(true);
            }
            else
            {
                facebookLine.SetActive(false);
                facebookInviteFrends.SetActive(true);
                facebookShareFrends.SetActive(true);

                facebookRankRoot.SetActive(false);
                TagMgr.RankingFacebookIngameCtl.gameObject.SetActive(false);
            }

            if (Facebook.Unity.FB.IsLoggedIn == false)
            {
                facebookLogin.SetActive(true);
            }
            else
            {
                facebookLogin.SetActive(false);
            }

            if (Constant.Instance.userFreeAD != 0)
            { facebookLoginGoldMmoney.SetActive(false); }


        }

        globalRankRoot.SetActive(false);
        TagMgr.RankingIngameCtl.gameObject.SetActive(false);
    }
    /// <summary>
    /// The run's score from SetLanding; it is sent with the rank update and forced to 0 when a
    /// record run fails the distance check.
    /// </summary>
    int s;
    /// <summary>
    /// Before a result this holds the ad delay in seconds, 0.3 from Init; SetLanding adds
    /// realtimeSinceStartup, making it an absolute deadline, e.g. a result at 120.0 s gives 120.3
    /// s.
    /// </summary>
    private float time = 0.3f;

    private bool isRankupdate = true;
    /// <summary>
    /// Registers this instance as TagMgr.Landing and prepares Unity Ads with precaching when the
    /// platform supports it.
    /// </summary>
    void Start()
    {
        sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);

        TagMgr.Landing = this;

        if (Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
    }

    /// <summary>
    /// Resets per-run state before each run. On the first play the lobby and restart buttons stay
    /// hidden until LateUpdate shows them after the result is saved. Clearing both callbacks keeps
    /// LateUpdate from acting on a reply left over from the previous run.
    /// </summary>
    public void Init()
    {
        callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
        callBackCustom = null;
        if (Constant.Instance.isFirstPlay)
        {
            lobby.SetActive(false);
            restart.SetActive(false);
        }
        else
        {
            lobby.SetActive(true);

            restart.SetActive(true);
        }

        isComplete = true;

        isAd = false;
        isResult = false;
        isSaved = false;
        time = 0.3f;
        facebookRankLoadingBar.SetActive(true);
        facebookLogin.SetActive(false);
        facebookInviteFrends.SetActive(false);
        facebookShareFrends.SetActive(false);

        // Re-allows the online result path; SetLanding clears it for a run that fails the distance
        // check.
        i = true;

        // Makes the next LateUpdate rebuild and show the global ranking.
        settoply = true;


        facebookRankRoot.SetActive(true);


        globalRankRoot.SetActive(true);


        globalTopflyLable.text = TableMgr.Text_UIGetText(39);
        falcebookLable.text = TableMgr.Text_UIGetText(8);


        // Unity Ads is preferred; AdColony is the fallback unless its app id is the literal
        // "none", which turns the reward button off.
        if (Advertisement.IsReady())
        {
            isvideoPlay = true;
        }
        else
        {
            string none = "none";
            if (none.Equals(Constant.Instance.AdColonyAppID))
            {
                isvideoPlay = false;
                getMmoneyBtn.SetActive(false);
            }
            else
            {
                videozoneId = ADCAdManager.GetZoneIdByKey("VideoZone2");
                ADCAdManager.AddOnAdAvailabilityChangeMethod(OnAvailabilityChange);
                // Later availability changes arrive through the registered handler; this direct
                // call seeds the current state straight away.
                OnAvailabilityChange(AdColony.IsVideoAvailable(videozoneId), videozoneId);
            }



        }
        // The button matches isvideoPlay on every path, but a later availability change only
        // reaches the button at the next Init.
        getMmoneyBtn.SetActive(isvideoPlay);
    }





    // Show result and give reward
    public void HandleShowResult(ShowResult result)
    {
        // Skipped pays out the same as Finished; Failed pays nothing, and the button VideoZone1
        // hid stays hidden.
        switch (result)
        {
            case ShowResult.Finished:
                OnVideoFinished(true);
                break;
            case ShowResult.Skipped:
                OnVideoFinished(true);
                break;
            case ShowResult.Failed:
                break;
        }
    }

    public void OnAvailabilityChange(bool availability, string zone)
    {
        // Reports for other zones are ignored; only the zone resolved in Init updates isvideoPlay.
        if (videozoneId == zone)
        {
            isvideoPlay = availability;
        }
    }

    /// <summary>
    /// Hides the button before showing a video so one offer pays out only once. Unity Ads reports
    /// through HandleShowResult; on the AdColony path the finish handler is removed before being
    /// added, so repeated calls do not register it twice.
    /// </summary>
    public void VideoZone1()
    {
        if (Advertisement.IsReady())
        {
            getMmoneyBtn.SetActive(false);

            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show(null, options);
        }
        else
        {
            if (AdColony.IsVideoAvailable(videozoneId))
            {
                getMmoneyBtn.SetActive(false);

                ADCAdManager.RemoveOnVideoFinishedMethod(OnVideoFinished);
                ADCAdManager.RemoveOnV4VCResultMethod(OnV4VCResult);
                ADCAdManager.AddOnVideoFinishedMethod(OnVideoFinished);
                ADCAdManager.ShowVideoAdByZoneKey("VideoZone2", false, false);
            }
        }
    }



    /// <summary>
    /// Pays the run's money MM again while keeping BP, with no extra gold (userM 1000 and MM 150
    /// give 1150), then uploads the user document. The reply goes to the second callback field,
    /// which LateUpdate does not poll, so it does not reopen the result flow.
    /// </summary>
    public void OnVideoFinished(bool ad_shown)
    {
        if (ad_shown)
        {
            int rewardGold = 0;
            int resvardM = MM;
            Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM + resvardM, Constant.Instance.userGold + rewardGold);



            string key = "UpdateDocumentByKeyValue";
            JSONClass param = new JSONClass();

            param.Add("ver", Constant.Instance.APP_VERSION);
            param.Add("dbName", Constant.Instance.dbName);
            param.Add("collection", Constant.Instance.USER_COLLECTION);
            param.Add("user", Constant.Instance.GetUserStr());
            customCodeService = sp.BuildCustomCodeService();
            customCodeService.RunJavaCode(key, param, callBackCustomCodeResponseUpdateDocumentByKeyValue1 = new CustomCodeResponseUpdateDocumentByKeyValue());
        }
    }
    /// <summary>
    /// Adds 2 gold and no money, then uploads the user document the same way as OnVideoFinished.
    /// </summary>
    private void OnV4VCResult(bool success, string name, int amount)
    {
        if (success)
        {
            int rewardGold = 2;
            int resvardM = 0;
            Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM + resvardM, Constant.Instance.userGold + rewardGold);

            string key = "UpdateDocumentByKeyValue";
            JSONClass param = new JSONClass();

            param.Add("ver", Constant.Instance.APP_VERSION);
            param.Add("dbName", Constant.Instance.dbName);
            param.Add("collection", Constant.Instance.USER_COLLECTION);
            param.Add("user", Constant.Instance.GetUserStr());
            customCodeService = sp.BuildCustomCodeService();
            customCodeService.RunJavaCode(key, param, callBackCustomCodeResponseUpdateDocumentByKeyValue1 = new CustomCodeResponseUpdateDocumentByKeyValue());
        }
    }



    /// <summary>
    /// True while the run may count online. SetLanding sets it false for a run that fails the
    /// distance check, and LateUpdate's polling needs it, so such a run is saved through the
    /// offline branch instead.
    /// </summary>
    bool i = true;
    /// <summary>
    /// True from Init until the first LateUpdate has shown the global ranking.
    /// </summary>
    bool settoply = true;


    /// <summary>
    /// Each frame re-checks the connection and refreshes the button labels, then drives the result
    /// flow: it polls the upload, falls back to a one-time local save when offline or flagged,
    /// triggers ads once the deadline in time passes, and handles the Escape key.
    /// </summary>
    void LateUpdate()
    {
        Constant.Instance.CheckConnect();
        lobbyLable.text = TableMgr.Text_UIGetText(57);
        restartLable.text = TableMgr.Text_UIGetText(58);

        if (settoply)
        {
            GoGlobalTopfly();
            settoply = false;
        }
        // Online with a valid run, saving waits for the upload reply; until SetLanding starts an
        // upload the callback is null and nothing happens here.
        if (Constant.Instance.isConnect && i)
        {
            if (callBackCustomCodeResponseUpdateDocumentByKeyValue != null)
            {
                // On success the result is saved and achievements checked; the rank update is sent
                // only while callBackCustom is null, and only then is the pending upload cleared
                // and the buttons shown.
                if (Constant.STATUS_SUCCESS == callBackCustomCodeResponseUpdateDocumentByKeyValue.getAttErrorCode())
                {
                    TableMgr.SaveCheckResult(isComplete);
                    GooglePlayCtl.CheckGoogleAchievement();
                    if (callBackCustom == null)
                    {
                        string key = "RankUpdate";
                        JSONClass param = new JSONClass();
                        param.Add("rankName", Constant.Instance.rankName);
                        param.Add("userName", Constant.Instance.userName);
                        // The run score s goes to the rank named in Constant, alongside a national
                        // rank keyed by the user's language and the current and last weekly rank
                        // names.
                        param.Add("score", s);
                        param.Add("rankNameNation", "ww1-nation-rank");
                        param.Add("userNameNation", Constant.Instance.userLan);
                        param.Add("NowRaknName", Constant.Instance.NowWeekRankName());
                        param.Add("LastRaknName", Constant.Instance.LastWeekRankName());
                        customCodeService = sp.BuildCustomCodeService();
                        customCodeService.RunJavaCode(key, param, callBackCustom = new CustomCodeResponse());
                        callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
                        lobby.SetActive(true);

                        restart.SetActive(true);




                    }
                }
                else if (Constant.STATUS_WATEING == callBackCustomCodeResponseUpdateDocumentByKeyValue.getAttErrorCode())
                {

                }
                else
                {
                    // Any status other than success or waiting counts as failure: the result is
                    // saved locally, the buttons are shown, and the login button follows the
                    // current Facebook login state.
                    callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
                    TableMgr.SaveCheckResult(isComplete);
                    lobby.SetActive(true);

                    restart.SetActive(true);
                    if (Facebook.Unity.FB.IsLoggedIn == false)
                    {
                        facebookLogin.SetActive(true);
                    }
                    else
                    {
                        facebookLogin.SetActive(false);
                    }

                    if (Constant.Instance.userFreeAD != 0)
                    { facebookLoginGoldMmoney.SetActive(false); }
                }
            }
        }
        else if (!isSaved)
        {
            isSaved = true;
            TableMgr.SaveCheckResult(isComplete);
            lobby.SetActive(true);
            restart.SetActive(true);
            // The login button and loading bar are hidden because this path sends nothing online
            // and no ranking reply will come.
            facebookLogin.SetActive(false);
            facebookRankLoadingBar.SetActive(false);
        }

        // Runs once per result, once realtimeSinceStartup passes the deadline SetLanding stored in
        // time.
        if (isResult && !isAd && time <= Time.realtimeSinceStartup)
        {
            // Only on the first play: the flag is cleared and saved to prefs before the reward
            // video is offered, so later results skip this.
            if (Constant.Instance.isFirstPlay)
            {

                Constant.Instance.isFirstPlay = false;
                TableMgr.SaveForPrefs();
                VideoZone1();
            }

            // Called for every result, after the first-play video request when there is one.
            TagMgr.GameUIMgr.GoogleAdShowResult();
            isAd = true;
        }

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // The lobby button doubles as a readiness check: Escape leads to the main menu only
            // once the result has been saved and the buttons are showing.
            if (lobby.activeSelf)
                TagMgr.GameUIMgr.Pause_MainMenu();
        }
    }

    public void CallBtnOpen()
    {

        lobby.SetActive(true);
        restart.SetActive(true);
    }


    /// <summary>
    /// Builds the global top list from TableMgr.topflybackup and splices the player in with the
    /// weekly score userBPFB; nothing happens while the backup is null.
    /// </summary>
    public void TopFlyRank()
    {
        if (TableMgr.topflybackup != null)
        {
            int index = -1;
            TableMgr.topfly = null;
            TableMgr.topfly = new List<TableMgr.Topfly>();
            for (int i = 0; i < TableMgr.topflybackup.Count; i++)
            {
                TableMgr.topfly.Add(TableMgr.topflybackup[i]);

                // The player's own server entry is found by uuid equal to userName and removed
                // below, so the player appears once, at the current score.
                if (Constant.Instance.userName.Equals(TableMgr.topfly[i].uuid))
                {
                    index = i;

                }
            }
            if (index != -1)
            {
                TableMgr.topfly.RemoveAt(index);
            }



            bool isAddLastRank = true;
            // Insertion goes before the first entry with a lower score, so ties rank the player
            // below; with scores 900, 700, 500 and userBPFB 600, the player goes in at index 2 and
            // shows rank 3.
            for (int i = 0; i < TableMgr.topfly.Count; i++)
            {
                if (TableMgr.topfly[i].score < Constant.Instance.userBPFB)
                {
                    TagMgr.RankingIngameCtl.myRank.text = (i + 1).ToString("#,###");
                    TagMgr.RankingIngameCtl.myScore.text = Constant.Instance.userBPFB.ToString("#,###");
                    TagMgr.RankingIngameCtl.myNickName.text = Constant.Instance.userNick;

                    TagMgr.RankingIngameCtl.myLevelLabel.text = (Constant.Instance.userGroup).ToString("#,###");
                    TagMgr.RankingIngameCtl.myLevelSprite.enabled = true;
                    // level_Info is indexed by GetUserUpLevel() minus 1, so the up level counts
                    // from 1.
                    TagMgr.RankingIngameCtl.myLevelSprite.spriteName = (TableMgr.level_Info[Constant.Instance.GetUserUpLevel() - 1].Image);
                    // The spliced entry has an empty uuid and no picture; each call rebuilds from
                    // the backup, so these entries do not pile up.
                    TableMgr.topfly.Insert(i, new TableMgr.Topfly()
                    {
                        nick = Constant.Instance.userNick
                    ,
                        lan = Constant.Instance.userLan
                    ,
                        score = Constant.Instance.userBPFB
                    ,
                        uuid = string.Empty
                    ,
                        picture = null
                    ,
                        levelValue = Constant.Instance.userGroup
                    });
                    isAddLastRank = false;
                    break;
                }
            }
            if (isAddLastRank)
            {
                // No lower score found: with 50 or more entries the player takes index 49 and
                // shows rank 50, pushing the old 50th entry past the displayed rows; with fewer,
                // the player is appended at rank Count + 1.
                if (TableMgr.topfly.Count >= 50)
                {
                    TagMgr.RankingIngameCtl.myRank.text = 50.ToString("#,###");
                    TagMgr.RankingIngameCtl.myScore.text = Constant.Instance.userBPFB.ToString("#,###");
                    TagMgr.RankingIngameCtl.myNickName.text = Constant.Instance.userNick;

                    TagMgr.RankingIngameCtl.myLevelLabel.text = (Constant.Instance.userGroup).ToString("#,###");
                    TagMgr.RankingIngameCtl.myLevelSprite.enabled = true;
                    TagMgr.RankingIngameCtl.myLevelSprite.spriteName = (TableMgr.level_Info[Constant.Instance.GetUserUpLevel() - 1].Image);
                    TableMgr.topfly.Insert(49, new TableMgr.Topfly()
                    {
                        nick = Constant.Instance.userNick
                      ,
                        lan = Constant.Instance.userLan
                      ,
                        score = Constant.Instance.userBPFB
                      ,
                        uuid = string.Empty
                      ,
                        picture = null
                      ,
                        levelValue = Constant.Instance.userGroup
                    });
                }
                else
                {
                    TagMgr.RankingIngameCtl.myRank.text = (TableMgr.topfly.Count + 1).ToString("#,###");
                    TagMgr.RankingIngameCtl.myScore.text = Constant.Instance.userBPFB.ToString("#,###");
                    TagMgr.RankingIngameCtl.myNickName.text = Constant.Instance.userNick;

                    TagMgr.RankingIngameCtl.myLevelLabel.text = (Constant.Instance.userGroup).ToString("#,###");
                    TagMgr.RankingIngameCtl.myLevelSprite.enabled = true;
                    TagMgr.RankingIngameCtl.myLevelSprite.spriteName = (TableMgr.level_Info[Constant.Instance.GetUserUpLevel() - 1].Image);
                    TableMgr.topfly.Add(new TableMgr.Topfly()
                    {
                        nick = Constant.Instance.userNick
                    ,
                        lan = Constant.Instance.userLan
                    ,
                        score = Constant.Instance.userBPFB
                    ,
                        uuid = string.Empty
                    ,
                        picture = null
                    ,
                        levelValue = Constant.Instance.userGroup
                    });
                }
            }
            // Only the first 50 rows are filled, and rankOnClick is indexed directly, so it needs
            // at least as many rows as are filled.
            for (int i = 0; i < TableMgr.topfly.Count; i++)
            {
                if (i > 49)
                    break;
                TagMgr.RankingIngameCtl.rankOnClick[i].SetText(i + 1, TableMgr.topfly[i].score, TableMgr.topfly[i].nick, TableMgr.topfly[i].lan, TableMgr.topfly[i].levelValue);
            }
        }
    }



    /// <summary>
    /// Shows the Facebook panel and fills the friends list. The player's own row starts as rank 1
    /// with userBP and is overwritten when the player's id appears in the scores.
    /// </summary>
    public void FacebookRank()
    {
        GoFacebookRank();


        TagMgr.RankingFacebookIngameCtl.myRank.text = (1).ToString();
        TagMgr.RankingFacebookIngameCtl.myScore.text = Constant.Instance.userBP.ToString("#,###");
        TagMgr.RankingFacebookIngameCtl.myNickName.text = Constant.Instance.userNick;

        List<object> scores = TagMgr.FacebookMgr.Scores;
        // Without ready scores only the default own row is shown; the login button and loading bar
        // are hidden either way at the end.
        if (TagMgr.FacebookMgr.ScoresReady && scores.Count > 0)
        {
            // TableMgr's top list is reset for these friends and refilled by AddTopFly, with each
            // rank taken from the entry's position in the Scores list.
            TableMgr.NewTopFly(scores.Count);

            for (int i = 0; i < scores.Count; i++)
            {
                if (i > 49)
                    break;
                Dictionary<string, object> score = (Dictionary<string, object>)scores[i];
                Dictionary<string, object> user = (Dictionary<string, object>)score["user"];
                // Only the first word of the friend's name is shown.
                string playerName = ((string)user["name"]).Split(' ')[0];

                int bp = GraphUtil.GetScoreFromEntry(score);

                string playerId = (string)user["id"];
                if (playerId.Equals(Facebook.Unity.AccessToken.CurrentAccessToken.UserId))
                {
                    TagMgr.RankingFacebookIngameCtl.myRank.text = (i + 1).ToString("#,###");
                    TagMgr.RankingFacebookIngameCtl.myScore.text = bp.ToString("#,###");
                    TagMgr.RankingFacebookIngameCtl.myNickName.text = playerName;
                }
                Texture profile;
                TagMgr.FacebookMgr.FriendImages.TryGetValue(playerId, out profile);
                // A friend without a loaded picture falls back to the nonProfile texture.
                if (profile == null)
                {
                    profile = TagMgr.FacebookMgr.nonProfile;
                }
                // The language column gets the fixed text "KOR" for every friend.
                TagMgr.RankingFacebookIngameCtl.rankOnClick[i].SetText(i + 1, bp, playerName, "KOR", profile);

                TableMgr.AddTopFly(i, playerName, bp, profile, playerId, 0);
            }

        }

        facebookLogin.SetActive(false);
        facebookRankLoadingBar.SetActive(false);


    }
    // Init runs at the start of each run (MapMgr.GameStart), so the isComplete the mission's end
    // set and the once-guard below hold until the next run.
    public void SetLanding()
    {
        // Labels are refreshed on each call, while the body under the isResult check runs only
        // once per Init.
        Constant.Instance.CheckConnect();

        int score = (int)TagMgr.AirplaneCtl.Mmoney;
        int gold = TagMgr.AirplaneCtl.gold;
        // Money collected in flight counts double toward the score, on top of the distance flown
        // along z, and with the BP of the loot.
        int resuleScoer = score * 2 + TagMgr.DropItemMgr.BP;

        int destroy = TagMgr.AirplaneCtl.MmoneyDestory;
        int item = TagMgr.AirplaneCtl.MmoneyItem;

        // The score adds the truncated z position: z 3000.7, Mmoney 120 and loot BP 40 give 3000 +
        // 280 = 3280.
        s = (int)TagMgr.AirplaneCtl.transform.position.z + resuleScoer;

        // "#,###" prints 0 as an empty string, so zero values use plain ToString; the same check
        // recurs for M and G.
        if (s != 0)
        {
            star.text = s.ToString("#,###");
        }
        else
        {
            star.text = s.ToString();
        }

        // MM sums collected, destroyed and item money; it is the amount the labels show and a
        // reward video repeats.
        MM = score + destroy + item;
        if (MM != 0)
        {
            M.text = MM.ToString("#,###");
            selectMissionLabel.text = "GET     " + MM.ToString("#,###");
        }
        else
        {
            M.text = MM.ToString();
            selectMissionLabel.text = "GET     " + MM.ToString();

        }
        if (gold != 0)
        {
            G.text = gold.ToString("#,###");
        }
        else
        {
            G.text = gold.ToString();

        }

        levleLabel.enabled = false;
        lavelSprite.enabled = false;


        if (!isResult)
        {
            // Firing, boosting and the engine, gun and booster sounds all stop when the result is
            // taken.
            TagMgr.AirplaneCtl.isGun = false;
            TagMgr.AirplaneCtl.isBoosterUp = false;
            TagMgr.SoundMgr.StopSoundBoosterUp();
            TagMgr.SoundMgr.StopSoundMotor();
            TagMgr.SoundMgr.StopSoundGun();
            TagMgr.SoundMgr.StopSoundBoosterUp();
            bool isRecord = false;
            if (sp == null)
            {
                sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);
            }

            int bp = 0;
            // BP keeps the best score, and isRecord marks a new best.
            if (Constant.Instance.userBP < s)
            {
                bp = s;
                isRecord = true;
            }
            else
            {
                bp = Constant.Instance.userBP;
            }

            // Totals are clamped at 0: userM 50 with MM -80 stores 0.
            int m = Constant.Instance.userM + MM < 0 ? 0 : Constant.Instance.userM + MM;
            int day = Constant.Instance.userGold + gold < 0 ? 0 : Constant.Instance.userGold + gold;

            // A run whose z position in whole 2000-unit steps exceeds TagMgr.AirplaneCtl.c stores
            // BP 0 and clears i, sending its result down LateUpdate's offline path; z 6500 gives
            // 3, flagged when c is 2 or less.
            if ((int)(TagMgr.AirplaneCtl.transform.position.z / 2000) > TagMgr.AirplaneCtl.c)
            {

                Constant.Instance.UpdateUser(0, m, day);
                i = false;
            }
            else
            {
                Constant.Instance.UpdateUser(bp, m, day);
            }
            // c is reset after each check, ready for the next run.
            TagMgr.AirplaneCtl.c = 0;
            if (isRecord)
            {
                // A flagged record sets userBPFB to -1 and s to 0, so the Facebook post, the
                // weekly save and the rank update all carry 0.
                if (!i)
                {
                    Constant.Instance.userBPFB = -1;
                    s = 0;
                }


                isRankupdate = true;

                // Logged in, the new best is posted; otherwise no Facebook reply is awaited, so
                // the loading bar is hidden.
                if (FB.IsLoggedIn)
                {
                    FBShare.PostScore(s, null);
                }
                else
                {

                    facebookRankLoadingBar.SetActive(false);
                }

                Constant.Instance.SAVE_WEEK_BPFB_FOR_PLAYERPrefs(s);

            }
            else
            {

                if (FB.IsLoggedIn)
                {

                    // Without a new best, friends, invitable friends and scores are fetched again
                    // so the friends list stays current.
                    FBGraph.GetFriends();
                    FBGraph.GetInvitableFriends();
                    FBGraph.GetScores();

                }
                else
                {

                    facebookRankLoadingBar.SetActive(false);
                }
                isRankupdate = true;
            }

            // The weekly best is saved only when beaten; the -1 set above lets a flagged s of 0
            // pass this check.
            if (Constant.Instance.userBPFB < s)
            {
                Constant.Instance.SAVE_WEEK_BPFB_FOR_PLAYERPrefs(s);
            }
            if (s > 0)
            {
                int upLevel = Constant.Instance.GetUserUpLevel();
                // Experience is s times the current level's Exp_Bonus percent: s 3280 with
                // Exp_Bonus 10 adds 328 to the group value.
                int levelScore = (int)(s * TableMgr.level_Info[upLevel - 1].Exp_Bonus / 100f);
                Constant.Instance.UserSetGroup(Constant.Instance.UserGetGroup() + levelScore);
                levleLabel.enabled = true;
                lavelSprite.enabled = true;
                levleLabel.text = levelScore.ToString("#,###");
                lavelSprite.spriteName = (TableMgr.level_Info[upLevel - 1].Image);
                // Levels up when the group value exceeds the current level's Exp and a next level
                // exists; the sprite moves to the next level's image, and the rewards come from
                // the level just completed.
                if (TableMgr.level_Info[upLevel - 1].Exp < Constant.Instance.UserGetGroup() && upLevel < TableMgr.level_Info.Length)
                {
                    lavelSprite.spriteName = (TableMgr.level_Info[upLevel].Image);
                    Constant.Instance.SetUserUpLevel(upLevel + 1);

                    // The totals are passed again with the level's money and gold rewards added,
                    // and MM and gold grow by the same amounts, so the labels and a later reward
                    // video include them.
                    Constant.Instance.UpdateUser(bp, m + TableMgr.level_Info[upLevel - 1].M_Reward, day + TableMgr.level_Info[upLevel - 1].G_Reward);

                    MM += TableMgr.level_Info[upLevel - 1].M_Reward;
                    gold += TableMgr.level_Info[upLevel - 1].G_Reward;
                    if (MM != 0)
                    {
                        M.text = MM.ToString("#,###");
                    }
                    else
                    {
                        M.text = MM.ToString();

                    }
                    if (gold != 0)
                    {
                        G.text = gold.ToString("#,###");
                    }
                    else
                    {
                        G.text = gold.ToString();

                    }

                    TagMgr.GameUIMgr.CreatePopup(27);
                }

            }



            // Offline nothing is uploaded and the callback stays null, so LateUpdate's offline
            // branch saves the result.
            if (Constant.Instance.isConnect)
            {
                string key = "UpdateDocumentByKeyValue";
                JSONClass param = new JSONClass();

                param.Add("ver", Constant.Instance.APP_VERSION);
                param.Add("dbName", Constant.Instance.dbName);
                param.Add("collection", Constant.Instance.USER_COLLECTION);
                param.Add("user", Constant.Instance.GetUserStr());
                customCodeService = sp.BuildCustomCodeService();
                customCodeService.RunJavaCode(key, param, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
            }
            // Setting these last starts LateUpdate's ad countdown; any later call of SetLanding
            // only refreshes the labels.
            time = time + Time.realtimeSinceStartup;
            isResult = true;
        }
    }

}
