/*
 * Runs the in-game UI and the purchases made from it. It switches the pause, store, landing,
 * touch-screen and gyro panels, passes button presses to the airplane object reached through
 * TagMgr, and applies consumable items. A purchase changes the balances in Constant first. When
 * connected, it then sends the whole user record to the backend's custom code and polls the reply
 * in LateUpdate; when offline, it finishes at once through BuyResult, whose branch is picked by
 * the static WaitPopup.state. While Constant.CreateDB is 0, LateUpdate also runs an account setup
 * one step per frame, and it grants a one-time reward after Facebook login. Start has to run
 * before any network call, because it builds the service object they all share.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using Facebook.Unity;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.Session;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using AssemblyCSharp;
using SimpleJSON;
using System.Collections.Generic;
using System;
using System.IO;

public class GameUIMgr : MonoBehaviour
{
    public	GameObject	S_M_G;
    public	GameObject	inGame;
    public	GameObject	landing;
    public	GameObject	pause;
    public	GameObject	gyroSetting;
    public	GameObject	touchScreen;
    public GameObject store_02;
    public GameObject UIGrid_G;
    public GameObject UIGrid_M;
    public GameObject tutorial;
    public GameObject inGame_touchMe;
    public	GameObject GameText;
    public	GameObject Bomb_empty_text;
    public	GameObject rocket_empty_text;
    public	GameObject refresh_empty_text;
    public	GameObject gun_empty_text;
    public	GameObject mmoney_empty_text;
    public	GameObject gold_empty_text;
    public	GameObject mmoney_use_text;
    public	GameObject npcHP;
    public	GameObject npcHpGreenBar;
    public	GameObject npcHpRedBar;
    public	GameObject playerHpGreenBar;
    public	GameObject advertise;
    public	GameObject itmeBtn;
    public	GameObject _Popup;	
    public	GameObject _WaitPopup;	
    public	GameObject _PopupIngame;
    public	GameObject _DropItemText;	
    /// <summary>
    /// Parent for every popup, wait popup and drop-item text created here. Each new object is reset
    /// to this anchor's local origin with unit scale.
    /// </summary>
    public	Transform Anchor;
    public	GameObject controlHelp;
    /// <summary>
    /// Seconds left before LateUpdate hides controlHelp. CheckHlepEnable sets it to 3, and it
    /// counts down by Time.deltaTime, so it does not advance while Time.timeScale is 0.
    /// </summary>
    [System.NonSerialized] public	float helpEnableTime;
    /// <summary>
    /// Within this class it is only ever set to true, by ReGyroSetting, just before the results are
    /// opened.
    /// </summary>
    [System.NonSerialized] public	bool isResult;
    [System.NonSerialized] public	Camera camera;

    /// <summary>
    /// The interstitial shown by GoogleAdShowResult. Start creates and loads it, and each close
    /// replaces it with a freshly loaded one.
    /// </summary>
    InterstitialAd interstitialResult;

    /// <summary>
    /// A value of -1 means no ad-reward item is pending. Any other value is a row of
    /// TableMgr.item_consumable that OnVideoFinished or OnV4VCResult applies through
    /// Pause_ItemAdd(false). While it is not -1, pausing the app or losing focus does not open the
    /// pause menu.
    /// </summary>
    public static int addItemConsumableInofIdx = -1;

    /// <summary>
    /// Built once in Start from the API and secret keys. GetGold, GetMMoney, Pause_ItemGet and
    /// LateUpdate build their storage, user and custom-code services from it.
    /// </summary>
    private ServiceAPI sp;
    private StorageService storageService;
    private CustomCodeService customCodeService;
    /// <summary>
    /// Holds the response of the latest purchase upload. While it is non-null, LateUpdate polls it
    /// each frame and calls BuyResult once the status leaves the waiting value, then clears it.
    /// </summary>
    CustomCodeResponseUpdateDocumentByKeyValue callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
    /// <summary>
    /// Replaces the closed interstitial: it destroys the old ad, creates a new one for the same ad
    /// unit, subscribes this same handler again and starts loading. Every close therefore leaves a
    /// new ad loading for the next GoogleAdShowResult.
    /// </summary>
    private void HandleInterstitialClosingResult(object sender, EventArgs args)
    {
        if (interstitialResult != null)
        {
            interstitialResult.Destroy();
        }

        interstitialResult = new InterstitialAd(Constant.Instance.GOOGLE_AD_ID_RESULT);
        // Called when the ad is closed.
        interstitialResult.AdClosing += HandleInterstitialClosingResult;
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        this.interstitialResult.LoadAd(request);
    }

    /// <summary>
    /// Coin_SetActive and Cash_SetActive both toggle the same store_02 panel. Which grid shows
    /// inside it is chosen by Pause_GoCoin or Pause_GoCash.
    /// </summary>
    public	void	Coin_SetActive(bool b)
    {
        store_02.SetActive(b);
    }

    public	void	Cash_SetActive(bool b)
    {
        store_02.SetActive(b);
    }

    /// <summary>
    /// Opens the store with the UIGrid_M grid. It does nothing while the landing or results panel
    /// is up.
    /// </summary>
    public	void	Pause_GoCoin()
    {
        if(landing.activeSelf)
            return;

        Coin_SetActive(true);
        UIGrid_G.SetActive(false);
        UIGrid_M.SetActive(true);
    }

    /// <summary>
    /// Opens the store with the UIGrid_G grid. InGame_Pause calls it, so every pause opens this
    /// grid together with the pause panel.
    /// </summary>
    public	void	Pause_GoCash()
    {
        if(landing.activeSelf)
            return;

        Cash_SetActive(true);
        UIGrid_G.SetActive(true);
        UIGrid_M.SetActive(false);
    }

    /// <summary>
    /// The store is hidden before InGame_Pause runs. Otherwise InGame_Pause would see store_02
    /// still active and return early.
    /// </summary>
    public	void	CoinCash_GoPause()
    {
        UIGrid_G.SetActive(false);
        UIGrid_M.SetActive(false);
        store_02.SetActive(false);
        InGame_Pause();
    }

    /// <summary>
    /// Finishes a purchase once its upload has ended, or at once when offline. It saves the tables
    /// locally, removes the wait popup and then acts on WaitPopup.state. States without a case fall
    /// through with nothing more done.
    /// </summary>
    void BuyResult(){
        TableMgr.SaveForEncrypt(true);

        // Pops the most recently pushed wait popup from the stack filled by CreateWaitPopup and
        // destroys it.
        Destroy((GameObject)waitPopup.Pop());
        switch(WaitPopup.state){
        case WaitPopup.STATE.Gold:
            CreatePopup (20);
            break;
        case WaitPopup.STATE.MMoney:
            CreatePopup (20);
            break;
        // The item was paid for from the pause screen, so Pause_ItemAdd(true) applies the row at
        // Pause.idx before the popup appears.
        case WaitPopup.STATE.InGame:
            Pause_ItemAdd (true);
            CreatePopup (20);
            break;
        // Revives the airplane in place: hp 2, game-over cleared, timer set to -2, the UI returned
        // to the inGame panel and replayCnt raised. Unlike SaveMe, this stops the motor, gun and
        // booster sounds instead of starting them.
        case WaitPopup.STATE.restartGold:
            {
                Gyrosetting.replayCnt++;
                TagMgr.AirplaneCtl.hp = 2; 
                TagMgr.AirplaneCtl.isGameOver = false; 
                TagMgr.AirplaneCtl.gameOverTimer = -2; 
                TagMgr.SoundMgr.StopSoundMotor(); 
                TagMgr.SoundMgr.StopSoundGun();
				TagMgr.SoundMgr.StopSoundBoosterUp();
                TagMgr.GameMgr.isPause = false; 
                TagMgr.GameUIMgr.inGame.SetActive (true); 
                TagMgr.GameUIMgr.S_M_G.SetActive (false); 
                TagMgr.GameUIMgr.gyroSetting.SetActive(false);
            }
            break;
        }

    }

    /// <summary>
    /// Credits gold for the store row at StoreCtl.selectidx. The amount is the Gold of that row's
    /// consumable item, plus the sale bonus.
    /// </summary>
    public void GetGold()
    {
        int		goldCnt = TableMgr.item_consumable[TableMgr.shop_exchange[StoreCtl.selectidx].ItemIndex].Gold;
        if(0 < Constant.Instance.goldSale){
            // The bonus uses integer percent math that truncates. For example, 150 gold at
            // goldSale 15 gives 2250/100 = 22, for 172 in all. A goldSale of 0 or less adds
            // nothing.
            int bonus = (goldCnt * Constant.Instance.goldSale) /100;
            goldCnt = goldCnt + bonus;
        }
        WaitPopup.state = WaitPopup.STATE.Gold;
        // The local balance changes before any network work, so both the online and the offline
        // paths end with the new value already in Constant.
        Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM, Constant.Instance.userGold + goldCnt);
        Constant.Instance.CheckConnect ();
        // CheckConnect refreshes isConnect just before the choice between uploading the user
        // record and finishing at once.
        if(Constant.Instance.isConnect){

            string methodName = "UpdateDocumentByKeyValue";
            JSONClass parameters = new JSONClass();
            parameters.Add("ver", Constant.Instance.APP_VERSION);
            parameters.Add("dbName", Constant.Instance.dbName);
            parameters.Add("collection", Constant.Instance.USER_COLLECTION);
            parameters.Add("user", Constant.Instance.GetUserStr());
            if(UnityEngine.Debug.isDebugBuild)
                UnityEngine.Debug.Log(parameters.ToString());
            customCodeService=sp.BuildCustomCodeService();
            // The response object is stored in the polled field, so LateUpdate calls BuyResult
            // when the server answers.
            customCodeService.RunJavaCode(methodName, parameters, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
        }else{
            BuyResult ();
        }

    }

    /// <summary>
    /// Exchanges gold for M. The exchange row is six entries past StoreCtl.selectidx; its
    /// Price_Gold is charged, and its item's Mmoney, plus the mmoneySale bonus, is credited.
    /// </summary>
    public void GetMMoney()
    {
        int index = StoreCtl.selectidx + 6;
        int gold = TableMgr.shop_exchange[index].Price_Gold;
        int mmoney = TableMgr.item_consumable[TableMgr.shop_exchange[index].ItemIndex].Mmoney;
        if(0 < Constant.Instance.mmoneySale){
            // Same truncating bonus as in GetGold. For example, 1000 M at mmoneySale 15 gives 150
            // extra, for 1150.
            int bonus = (mmoney * Constant.Instance.mmoneySale) /100;
            mmoney = mmoney + bonus;
        }
        // Nothing is charged when gold falls short. Only the popup opens, and no wait popup is
        // pushed.
        if (Constant.Instance.userGold >= gold) {
            // buy
            CreateWaitPopup();
            WaitPopup.state = WaitPopup.STATE.MMoney;
            Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM + mmoney, Constant.Instance.userGold - gold);
            Constant.Instance.CheckConnect ();
            if(Constant.Instance.isConnect){

                string methodName = "UpdateDocumentByKeyValue";
                JSONClass parameters = new JSONClass();
                parameters.Add("ver", Constant.Instance.APP_VERSION);
                parameters.Add("dbName", Constant.Instance.dbName);
                parameters.Add("collection", Constant.Instance.USER_COLLECTION);
                parameters.Add("user", Constant.Instance.GetUserStr());
                if(UnityEngine.Debug.isDebugBuild)
                    UnityEngine.Debug.Log(parameters.ToString());
                customCodeService=sp.BuildCustomCodeService();
                customCodeService.RunJavaCode(methodName, parameters, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
            }else{
                BuyResult ();
            }
        }else {
            // not enough gold
            CreatePopup(6);
        }
    }

    /// <summary>
    /// The ad_shown argument is ignored. A pending ad-reward item is applied and the pending index
    /// is always reset to -1.
    /// </summary>
    public void OnVideoFinished(bool ad_shown)
    {
        if(GameUIMgr.addItemConsumableInofIdx != -1){
            Pause_ItemAdd(false);
        }
        GameUIMgr.addItemConsumableInofIdx = -1;
    }

    /// <summary>
    /// Same as OnVideoFinished, but only when success is true; on failure the pending index is left
    /// unchanged.
    /// </summary>
    void OnV4VCResult(bool success, string name, int amount)
    {
        if (success)
        {
            if(GameUIMgr.addItemConsumableInofIdx != -1){
                Pause_ItemAdd(false);
            }
            GameUIMgr.addItemConsumableInofIdx = -1;
        }
    }

    
    public	void	UnityAdShow()
    {
    }

    ////////////////////////////////////////////////
    public	void	ActiveGameText()
    {
        if(!this.GameText.activeSelf){
            this.GameText.SetActive(true);
        }
    }

    public	void	ActiveBomb_empty_text()
    {
        if(!Bomb_empty_text.activeSelf){
            Bomb_empty_text.SetActive(true);
        }
    }

    public	void	Activerocket_empty_text()
    {
        if(!rocket_empty_text.activeSelf){
            rocket_empty_text.SetActive(true);
        }
    }

    public	void	Activerefresh_empty_text()
    {
        if(!refresh_empty_text.activeSelf){
            refresh_empty_text.SetActive(true);
        }
    }

    public	void	Activegun_empty_text()
    {
        if(!gun_empty_text.activeSelf){
            gun_empty_text.SetActive(true);
        }
    }

    public	void	Activemmoeny_empty_text()
    {
        if(!mmoney_empty_text.activeSelf){
            mmoney_empty_text.SetActive(true);
        }
    }

    public	void	Activegold_empty_text()
    {
        if(!gold_empty_text.activeSelf){
            gold_empty_text.SetActive(true);
        }
    }
    
    
    GameText mmoney_use_gametext = null;
    /// <summary>
    /// Changes the text only on the call that turns the label on, and only for amounts above 0.
    /// Calls made while the label is already visible leave its old text.
    /// </summary>
    public	void	Activemmoeny_use_text(int mmoney)
    {
        if(!mmoney_use_text.activeSelf)
        {
            mmoney_use_text.SetActive(true);

            // The GameText component is looked up once and cached in mmoney_use_gametext.
            if(null == mmoney_use_gametext)
                mmoney_use_gametext = mmoney_use_text.GetComponent<GameText>();
            
            if(
                null != mmoney_use_gametext && 
                0 < mmoney
            )
            {
                mmoney_use_gametext.SetText(mmoney);
            }
        }
    }
    
    /// <summary>
    /// One-time setup: it keeps this UI across scene loads, builds the service API, starts loading
    /// the result interstitial, registers the UI camera, hides every panel and clears the pending
    /// ad item.
    /// </summary>
    void Start()
    {
        // Landing_ReStart and Pause_MainMenu reload the game scene with SceneManager.LoadScene.
        // Without this line this manager and its panels would be destroyed with the scene.
        GameObject.DontDestroyOnLoad(this.gameObject);

        sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);

        interstitialResult = new InterstitialAd(Constant.Instance.GOOGLE_AD_ID_RESULT);
        // Called when the ad is closed.
        interstitialResult.AdClosing += HandleInterstitialClosingResult;
        // The closing handler is attached before loading, so the first ad's close already starts
        // the replace-and-reload chain.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        this.interstitialResult.LoadAd(request);

        // The first Camera among this object's children becomes the UI camera used by SetCamDepth
        // and registered in TagMgr.
        camera	= gameObject.GetComponentInChildren<Camera>();
        TagMgr.GameUICam = camera;

        S_M_G.SetActive(false);
        inGame.SetActive(false);
        landing.SetActive(false);
        pause.SetActive(false);
        touchScreen.SetActive (false);
        inGame_touchMe.SetActive (false);

        gyroSetting.SetActive(false);
        addItemConsumableInofIdx = -1;

        // Unity Ads is only initialized on platforms that report support for it.
        if(Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;
            Advertisement.Initialize("UNITY_ADS_GAME_ID", false);
        }
    }

    /// <summary>
    /// When the app goes to the background during play it opens the pause menu. It skips this if
    /// the game is already paused or an ad-reward item is pending.
    /// </summary>
    void OnApplicationPause(bool pauseStatus) {
        if(
            false == TagMgr.GameMgr.isPause &&
            true == pauseStatus &&
            GameUIMgr.addItemConsumableInofIdx == -1
        ){
            InGame_Pause ();
        }
    }

    /// <summary>
    /// Losing focus pauses under the same conditions as OnApplicationPause; gaining focus does
    /// nothing.
    /// </summary>
    void OnApplicationFocus( bool focusStatus ) {
        if(false == TagMgr.GameMgr.isPause){
            if(true == focusStatus){
                
            }else{
                if(GameUIMgr.addItemConsumableInofIdx == -1){
                    InGame_Pause ();
                }
            }
        }
    }

    /// <summary>
    /// Set once inserting the user record fails. Nothing in this class clears it, so account setup
    /// stops retrying for the life of this object.
    /// </summary>
    bool createError;
    UserService userService;
    /// <summary>
    /// Response objects for the account-setup steps. Only one step is started at a time, and a new
    /// find is started only when all three are null.
    /// </summary>
    UserResponseCreate callBackCreate = null;
    StorageResponseInsert callBackInsertCreate = null;
    StorageResponseFindDocumentKeyValue callBackFindDocumentByKeyValue = null;

    public UILabel MapName;
    /// <summary>
    /// Runs every frame, even while Time.timeScale is 0. It handles the Facebook reward, the help
    /// countdown, the Escape key, the swap away from the main UI, polling of the purchase upload,
    /// and account setup.
    /// </summary>
    void LateUpdate() {
        Constant.Instance.CheckConnect ();
        // Runs once per account: userFreeAD goes from 0 to 1 here, and the grant adds 5000 M and
        // 50 gold and stores the Facebook user id.
        if(FB.IsLoggedIn && Constant.Instance.userFreeAD == 0){
            Constant.Instance.userFreeAD = 1;
            Constant.Instance.userFB = AccessToken.CurrentAccessToken.UserId;
            Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM + 5000, Constant.Instance.userGold + 50);
            string methodName = "UpdateDocumentByKeyValue";
            JSONClass parameters = new JSONClass();
            parameters.Add("ver", Constant.Instance.APP_VERSION);
            parameters.Add("dbName", Constant.Instance.dbName);
            parameters.Add("collection", Constant.Instance.USER_COLLECTION);
            parameters.Add("user", Constant.Instance.GetUserStr());
            if(UnityEngine.Debug.isDebugBuild)
                UnityEngine.Debug.Log(parameters.ToString());
            customCodeService=sp.BuildCustomCodeService();
            // This response is not kept in a field, so its result is never polled and no BuyResult
            // runs for it. The local save on the next line records the grant.
            customCodeService.RunJavaCode(methodName, parameters, new CustomCodeResponseUpdateDocumentByKeyValue());
            TableMgr.SaveForEncrypt(true);
        }

        // Example: CheckHlepEnable sets 3 seconds; at 60 frames per second about 180 frames later
        // the value drops below 0, and the help panel is hidden and the timer is clamped to 0.
        if (controlHelp.activeSelf)
        {
            helpEnableTime -= Time.deltaTime;
            if (helpEnableTime < 0f)
            {
                controlHelp.SetActive(false);
                helpEnableTime = 0f;
            }
        }

        // Escape toggles between the pause menu and play, but only while no purchase is waiting
        // (WaitPopup.state is None).
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if(WaitPopup.STATE.None == WaitPopup.state){
                if (pause.activeSelf)
                {
                    Pause_InGame ();
                }else{
                    InGame_Pause ();
                }
            }
        }

        // Whenever play is running and the main menu UI is still active, the main UI is hidden and
        // this one is shown.
        if (false == TagMgr.GameMgr.isPause && TagMgr.MainUIMgr.gameObject.activeSelf) {
            TagMgr.MainUIMgr.gameObject.SetActive (false);
            TagMgr.GameUIMgr.gameObject.SetActive (true);
        }

        // Both the success status and any other non-waiting status end in BuyResult, so the wait
        // popup closes and the branch runs either way. Nothing is done while the status is still
        // waiting.
        if (null != callBackCustomCodeResponseUpdateDocumentByKeyValue){
            if (Constant.STATUS_SUCCESS == callBackCustomCodeResponseUpdateDocumentByKeyValue.getAttErrorCode()) {
                callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
                BuyResult();
            } else if (Constant.STATUS_WATEING == callBackCustomCodeResponseUpdateDocumentByKeyValue.getAttErrorCode()) {
            } else {
                callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
                BuyResult();
            }
        }

        // Account setup runs one step per frame while CreateDB is 0 and a connection exists. First
        // it finds the user record. If that fails, it creates the user and then inserts the
        // record. Either a found record or a successful insert sets CreateDB to 1 and saves.
        if (0 == Constant.Instance.CreateDB) {
            Constant.Instance.CheckConnect ();
            if(Constant.Instance.isConnect) {
                if (UnityEngine.Debug.isDebugBuild)
                {
                    // In debug builds the user name becomes the device's unique identifier, and it
                    // is re-applied every frame until setup finishes.
                    Constant.Instance.userName = SystemInfo.deviceUniqueIdentifier;
                }


                if (false == createError)
                {

                    if (null == callBackCreate && null == callBackInsertCreate && null == callBackFindDocumentByKeyValue)
                    {
                        storageService = sp.BuildStorageService();
                        storageService.FindDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION, Constant.Instance.userNameKey, Constant.Instance.userName, callBackFindDocumentByKeyValue = new StorageResponseFindDocumentKeyValue());
                    }

                    // Once the user-creation request ends, with success or any non-waiting
                    // failure, the user record is inserted next.
                    if (null != callBackCreate) {
                        if(Debug.isDebugBuild)
                            Debug.Log(callBackCreate.getAttErrorCode() + "");
                        if (Constant.STATUS_SUCCESS == callBackCreate.getAttErrorCode()) {
                            callBackCreate = null;
                            storageService = sp.BuildStorageService();
                            storageService.InsertJSONDocument(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION, Constant.Instance.GetUserStr(), callBackInsertCreate = new StorageResponseInsert());
                        } else {
                        	if(Constant.STATUS_WATEING == callBackCreate.getAttErrorCode()){

                        	}else{
	                            callBackCreate = null;
	                            storageService = sp.BuildStorageService();
	                            storageService.InsertJSONDocument(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION, Constant.Instance.GetUserStr(), callBackInsertCreate = new StorageResponseInsert());
                        	}
                        }
                    }

                    // The find returning success means the record already exists, so setup is
                    // complete without creating anything.
                    if (null != callBackFindDocumentByKeyValue) {
                        if (UnityEngine.Debug.isDebugBuild)
                            Debug.Log(callBackFindDocumentByKeyValue.getAttErrorCode() + "");
                        if (Constant.STATUS_SUCCESS == callBackFindDocumentByKeyValue.getAttErrorCode()) {
                            callBackFindDocumentByKeyValue = null;
                            Constant.Instance.CreateDB = 1;
                            TableMgr.SaveForEncrypt(true);
                        } else {
                        	if(Constant.STATUS_WATEING == callBackFindDocumentByKeyValue.getAttErrorCode()){
                        		 
                        	}else{
                        	
	                            // A failed find leads to creating the user. The e-mail id is the
	                            // user name followed by Constant.emailId.
	                            callBackFindDocumentByKeyValue = null;
	                            userService = sp.BuildUserService();
	                            userService.CreateUser(Constant.Instance.userName, Constant.Instance.password, Constant.Instance.userName + Constant.Instance.emailId, callBackCreate = new UserResponseCreate());
        					}
                        }
                    }

                    // A successful insert completes setup. A non-waiting failure sets createError,
                    // which stops every further step on later frames.
                    if (null != callBackInsertCreate) {
                        if (Debug.isDebugBuild)
                            Debug.Log(callBackInsertCreate.getAttErrorCode() + "");
                        if (Constant.STATUS_SUCCESS == callBackInsertCreate.getAttErrorCode()) {
                            callBackInsertCreate = null;
                            Constant.Instance.CreateDB = 1;
                            TableMgr.SaveForEncrypt(true);
                        } else {
                        	if(Constant.STATUS_WATEING == callBackInsertCreate.getAttErrorCode()){
                        		 
                        	}else{
                        		createError = true;
                        	}
                        }
                    }
                }

            }
        }
    }
    /// <summary>
    /// CreateWaitPopup pushes each wait popup here, and BuyResult pops and destroys the top one, so
    /// popups close in reverse order of creation.
    /// </summary>
    [NonSerialized] public	System.Collections.Stack	waitPopup = new System.Collections.Stack();

    /// <summary>
    /// Revives the airplane for gold. The price equals the current Gyrosetting.replayCnt, and it
    /// rises by one after each revive.
    /// </summary>
    public	void	SaveMe()
    {
        // Example: after Landing_ReStart sets replayCnt to 1, the first revive costs 1 gold, the
        // second 2 and the third 3. With too little gold only the empty-gold text appears.
        int		needMmoney = Gyrosetting.replayCnt;

        if(needMmoney <= Constant.Instance.userGold){
            
            TagMgr.BulletMgr.Create(19, TagMgr.AirplaneCtl.transform.position, Quaternion.identity);
            
            Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM, Constant.Instance.userGold - needMmoney);
            TableMgr.SaveForEncrypt(true);
            
            Gyrosetting.replayCnt ++;
            TagMgr.AirplaneCtl.InitHP();
            
            TagMgr.AirplaneCtl.isGameOver	= false; 
            TagMgr.AirplaneCtl.gameOverTimer = -2; 
            
            TagMgr.GameMgr.isPause	= false; 
            TagMgr.GameUIMgr.inGame.SetActive (true); 
            TagMgr.GameUIMgr.S_M_G.SetActive (false); 
            TagMgr.GameUIMgr.gyroSetting.SetActive(false);
            TagMgr.SoundMgr.PlaySoundMotor();
            TagMgr.SoundMgr.PlaySoundGun();
        }else{
            Activegold_empty_text();
        }
    }

    /// <summary>
    /// Ends a game-over and opens the results, but only while AirplaneCtl.gameOverTimer is below 1.
    /// The timer is then set to -3.
    /// </summary>
    public	void	ReGyroSetting()
    {
        if (UnityEngine.Debug.isDebugBuild)
            Debug.Log("TagMgr.AirplaneCtl.gameOverTimer : " + TagMgr.AirplaneCtl.gameOverTimer);

        if (1f > TagMgr.AirplaneCtl.gameOverTimer) {
            TagMgr.GameUIMgr.gyroSetting.SetActive(false);
            TagMgr.GameUIMgr.isResult = true;
            // Marking the landing incomplete before InGame_GoLanding makes that call open the
            // results directly instead of the touch-me prompt, whatever the hp is.
            Landing.isComplete = false;
            TagMgr.GameUIMgr.InGame_GoLanding();
            TagMgr.AirplaneCtl.gameOverTimer = -3;
        }
    }

    /// <summary>
    /// Returns true only when the interstitial had finished loading and was shown; otherwise
    /// nothing is shown.
    /// </summary>
    public bool GoogleAdShowResult()
    {
        if (interstitialResult.IsLoaded())
        {
            interstitialResult.Show();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Opens the in-game popup with index -1 and freezes time. Because CreatePopupIngame reads
    /// addItemConsumableInofIdx, that index must hold a valid item row first.
    /// </summary>
    public	void	ShowAd()
    {
        CreatePopupIngame(-1);
        Time.timeScale = 0;
    }

    public	void	SetCamDepth(int depth)
    {
        camera.depth = depth;
    }

    public enum POPUP_TYPE
    {
        RATING = 21,
    }

    public	void	CreatePopup(POPUP_TYPE type)
    {
        CreatePopup((int)type);
    }

    /// <summary>
    /// Builds a popup from the _Popup prefab under Anchor. The index is passed to Popup.SetPopup,
    /// which picks what it shows.
    /// </summary>
    public	void	CreatePopup(int popupidx)
    {
        GameObject popup = (GameObject)Instantiate (_Popup);
        // Setting transform.parent keeps the world pose, so the local position, rotation and scale
        // are reset right after it to place the object at the anchor.
        popup.transform.parent = Anchor;
        popup.transform.localPosition = (Vector3.zero);
        popup.transform.localRotation = Quaternion.identity;
        popup.transform.localScale = Vector3.one;
        Popup popups = popup.GetComponent<Popup>();
        popups.SetPopup(popupidx);
    }

    public	void	CreateDropItemText(string s)
    {
        GameObject droptext = (GameObject)Instantiate (_DropItemText);
        droptext.transform.parent = Anchor;
        droptext.transform.localPosition = (Vector3.zero);
        droptext.transform.localRotation = Quaternion.identity;
        droptext.transform.localScale = Vector3.one;
        DropItemText texts = droptext.GetComponent<DropItemText>();
        texts.SetText(s);
    }

    /// <summary>
    /// Builds the in-game popup and fills its description and icon from the item row at
    /// addItemConsumableInofIdx, so that index must be set before this is called.
    /// </summary>
    public	void	CreatePopupIngame(int popupidx)
    {
        GameObject popup = (GameObject)Instantiate (_PopupIngame);
        popup.transform.parent = Anchor;
        popup.transform.localPosition = (Vector3.zero);
        popup.transform.localRotation = Quaternion.identity;
        popup.transform.localScale = Vector3.one;
        PopupIngame popups = popup.GetComponent<PopupIngame>();
        popups.SetPopup(popupidx);
        popups.itemDes.text = TableMgr.Item_Consumable_Desc(GameUIMgr.addItemConsumableInofIdx);

        // Maps item type to icon slot: type 1 to icons[1], type 2 to icons[0], type 4 to icons[2]
        // and type 6 to icons[3]. Any other type leaves every icon as the prefab has it.
        switch(TableMgr.item_consumable[GameUIMgr.addItemConsumableInofIdx].ItemType){
        	// bomb
        case 1: 
            popups.icons[1].SetActive(true);
            break;

        	// hp
        case 2:
            popups.icons[0].SetActive(true);
            break;

        	// avoidance
        case 4:
            popups.icons[2].SetActive(true);
            break;

        	// magnetism
        case 6:
            popups.icons[3].SetActive(true);
            break;

        default:
            break;
        }
    }

    public	void	CreateAdButton(int ConsumableInofIdx)
    {
        
    }

    public	void	CreateWaitPopup()
    {
        GameObject popup = (GameObject)Instantiate (_WaitPopup);
        popup.transform.parent = Anchor;
        popup.transform.localPosition = (Vector3.zero);
        popup.transform.localRotation = Quaternion.identity;
        popup.transform.localScale = Vector3.one;
        waitPopup.Push(popup);
    }

    /// <summary>
    /// Instantiates the green or red NPC bar prefab under npcHP and returns it, so the caller owns
    /// and positions it.
    /// </summary>
    public	GameObject	CreateNpcHpBar(bool isGreen)
    {
        GameObject npcHpBar = null;

        if(isGreen)
            npcHpBar = (GameObject)Instantiate (npcHpGreenBar);
        else
            npcHpBar = (GameObject)Instantiate (npcHpRedBar);

        npcHpBar.transform.parent = npcHP.transform;
        npcHpBar.transform.localPosition = (Vector3.zero);
        npcHpBar.transform.localRotation = Quaternion.identity;
        npcHpBar.transform.localScale = Vector3.one;

        return npcHpBar;
    }

    /// <summary>
    /// The player's bar is also parented under npcHP, the same parent as the NPC bars.
    /// </summary>
    public	GameObject	CreatePlayerHpBar()
    {
        GameObject playerHpBar = (GameObject)Instantiate (playerHpGreenBar);

        playerHpBar.transform.parent = npcHP.transform;
        playerHpBar.transform.localPosition = (Vector3.zero);
        playerHpBar.transform.localRotation = Quaternion.identity;
        playerHpBar.transform.localScale = Vector3.one;

        return playerHpBar;
    }

    Tutorial tuto;
    /// <summary>
    /// Pauses play: it cancels the booster, stops the motor, booster and gun sounds, shows the
    /// pause panel with the store grid and sets Time.timeScale to 0.
    /// </summary>
    public	void	InGame_Pause()
    {
        // 활성화 상태, 튜토리얼중, 랜딩, 상점, 기체설정에필요한 조건들을 만족 못시킨 경우 리턴
        if(null == tuto)
            tuto = tutorial.GetComponent<Tutorial>();
        // Pausing is refused while the touch-screen countdown, the tutorial, the landing, the
        // store or the gyro setting is showing. Because Pause_GoCash opens store_02, a second call
        // during a pause also returns here.
        if(
            touchScreen.activeSelf || 
            tuto.isTutorialActive()  || 
            landing.activeSelf ||
            store_02.activeSelf ||
            gyroSetting.activeSelf
        )
            return;

        if (Debug.isDebugBuild)
            Debug.Log("OnClickPause()");

        // Cancelling sets speed back to MoveSpeed() instead of subtracting boosterUpAdd, so speed
        // is right after the pause even if it changed while boosting.
        if(TagMgr.AirplaneCtl.isBoosterUp){
            TagMgr.AirplaneCtl.isBoosterUp = false;
            TagMgr.AirplaneCtl.speed = TagMgr.AirplaneCtl.MoveSpeed();
        }
        TagMgr.SoundMgr.StopSoundMotor(); 
        TagMgr.SoundMgr.StopSoundBoosterUp(); 
        TagMgr.SoundMgr.StopSoundGun(); 

        inGame.SetActive (false);
        pause.SetActive (true);
        S_M_G.SetActive(true);
        // Pause_GoCash returns early while landing is active, but the guard above has already
        // ruled that out here.
        Pause_GoCash ();
        Time.timeScale = 0;
    }

    /// <summary>
    /// When it goes to the results it hides the inGame panel and the prompt, shows the landing
    /// panel, calls SetLanding and sets Time.timeScale to 0.
    /// </summary>
    public	void	InGame_GoLanding()
    {
        // A cleared mission first shows the touch-me prompt; touching it (or the time running out)
        // while it shows goes on to the results.
        if(0 >= TagMgr.AirplaneCtl.hp || false == Landing.isComplete || inGame_touchMe.activeSelf)
        {
            inGame.SetActive (false);
            inGame_touchMe.SetActive (false);
            S_M_G.SetActive(true);
            landing.SetActive (true);

            // The Landing component is looked up once and cached in TagMgr.Landing.
            // Pause_SelectMission uses that cache too.
            if (null == TagMgr.Landing)
            {
                TagMgr.Landing	= landing.GetComponent<Landing>();
            }

            TagMgr.Landing.SetLanding();
            Time.timeScale = 0;
        }else{
            inGame_touchMe.SetActive (true);
        }
    }
    
    public	void	InGame_TouchMe()
    {
        InGame_GoLanding ();
    }

    public	void	InGame_GunPress()
    {
        TagMgr.AirplaneCtl.isGun = true;
        TagMgr.BtnGun.SetGunAction(true);

        if (Debug.isDebugBuild)
            Debug.Log("InGame_GunPress");
    }

    public	void	InGame_GunRelease()
    {
        TagMgr.AirplaneCtl.isGun = false;
        TagMgr.BtnGun.SetGunAction(false);

        if (Debug.isDebugBuild)
            Debug.Log("InGame_GunRelease");
    }

    /// <summary>
    /// The isBoosterUp check keeps repeated presses from stacking. For example, speed 10 with
    /// boosterUpAdd 5 becomes 15 once, and InGame_BoosterUpRelease brings it back to 10.
    /// </summary>
    public	void	InGame_BoosterUpPress()
    {
        if(false == TagMgr.AirplaneCtl.isBoosterUp){
            TagMgr.AirplaneCtl.isBoosterUp = true;
            TagMgr.AirplaneCtl.speed += TagMgr.AirplaneCtl.boosterUpAdd;
        }

        if (Debug.isDebugBuild)
            Debug.Log("InGame_BoosterUpPress");
    }

    /// <summary>
    /// Release only subtracts if a press added, so a release without a press leaves speed
    /// unchanged.
    /// </summary>
    public	void	InGame_BoosterUpRelease()
    {
        if(TagMgr.AirplaneCtl.isBoosterUp){
            TagMgr.AirplaneCtl.isBoosterUp = false;
            TagMgr.AirplaneCtl.speed -= TagMgr.AirplaneCtl.boosterUpAdd;
        }
        
        if (Debug.isDebugBuild)
            Debug.Log("InGame_BoosterUpRelease");
    }

    public	void	InGame_BombPress()
    {
        if (Debug.isDebugBuild)
            Debug.Log("InGame_BombRelease()");

        TagMgr.AirplaneCtl.InitBomb();

    }

    public	void	InGame_BombRelease()
    {
        if (Debug.isDebugBuild)
            Debug.Log("InGame_BombRelease()");

        TagMgr.AirplaneCtl.Bomb();

    }

    public	void	InGame_MissilePress()
    {
        if (Debug.isDebugBuild)
            Debug.Log("InGame_MissilePress");

        TagMgr.AirplaneCtl.isMissile = true;
    }

    public	void	InGame_MissileRelease()
    {
        if (Debug.isDebugBuild)
            Debug.Log("InGame_MissileRelease");

        TagMgr.AirplaneCtl.isMissile = false;
    }

    public	void	InGame_DummyRelease()
    {
        TagMgr.AirplaneCtl.Dummy();

        if (Debug.isDebugBuild)
            Debug.Log("InGame_DummyRelease");
    }

    /// <summary>
    /// Runs after the game scene is loaded. It waits frame by frame until MapMgr.objectCtl exists,
    /// keeping the main UI hidden meanwhile, then starts the map, unpauses, plays the motor and
    /// shows the controls help.
    /// </summary>
    IEnumerator WaitStart()
    {
        // SceneManager.LoadScene finishes on a later frame, so objects from the new scene are not
        // there yet when Landing_ReStart starts this coroutine.
        while(null == MapMgr.objectCtl)
        {
            TagMgr.MainUIMgr.gameObject.SetActive(false);
            yield return true;
        }

        MapMgr.Instance.GameStart();
        TagMgr.GameMgr.isPause = false;
        TagMgr.SoundMgr.PlaySoundMotor();
        
        TagMgr.GameUIMgr.inGame.SetActive (true);

        TagMgr.GameUIMgr.CheckHlepEnable();
    }

    /// <summary>
    /// Resets each ability button that TagMgr holds by turning it on, running its reset and, for
    /// every button but the gun, turning it off again. The gun button stays active. Null buttons
    /// are skipped.
    /// </summary>
    public void InitBoosterBtn()
    {
        if(null != TagMgr.BtnBomb)
        {
            TagMgr.BtnBomb.gameObject.SetActive(true);
            TagMgr.BtnBomb.SetCoolTime(0);
            TagMgr.BtnBomb.gameObject.SetActive(false);
        }

        TagMgr.AirplaneCtl.InitAvoidability();

        if(null != TagMgr.BtnBoosterUp)
        {
            TagMgr.BtnBoosterUp.gameObject.SetActive(true);
            TagMgr.BtnBoosterUp.SetCoolTime(0);
            TagMgr.BtnBoosterUp.gameObject.SetActive(false);
        }

        if(null != TagMgr.BtnGun)
        {
            TagMgr.BtnGun.gameObject.SetActive(true);
            TagMgr.BtnGun.GunReSet();
        }

        if(null != TagMgr.BtnMagnet)
        {
            TagMgr.BtnMagnet.gameObject.SetActive(true);
            TagMgr.BtnMagnet.SetCoolTime(0);
            TagMgr.BtnMagnet.gameObject.SetActive(false);
        }

        if(null != TagMgr.BtnMissile)
        {
            TagMgr.BtnMissile.gameObject.SetActive(true);
            TagMgr.BtnMissile.SetCoolTime(0);
            TagMgr.BtnMissile.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Starts the same game again from the results. It restores normal time and resets replayCnt to
    /// 1, sets the main UI state to Restart, hides the panels, resets the skybox and tiles, reloads
    /// the scene and resets the buttons. WaitStart then resumes play once the map is ready.
    /// </summary>
    public	void	Landing_ReStart()
    {
        if (Debug.isDebugBuild)
            Debug.Log("Landing_ReStart()");

        Time.timeScale = 1;
        // Setting replayCnt back to 1 makes the first revive of the new run cost 1 gold in SaveMe.
        Gyrosetting.replayCnt = 1;
        
        pause.SetActive (false);
        
        MainUIMgr.isTutorial = false;
        
        MainUIMgr.SetState (MainUIMgr.STATE.Restart); 
        
        S_M_G.SetActive (false);
        landing.SetActive (false);
        
        TagMgr.SkyBoxMgr.Init ();
        MapMgr.Instance.InitTileSet();		
        SceneManager.LoadScene (LoadingMgr.SCENE_GAME);

        InitBoosterBtn();

        StartCoroutine(WaitStart());
    }

    /// <summary>
    /// Leaves the pause menu through the touch-screen countdown. It shows the touch screen and
    /// inGame panel, hides the pause, store and grids, and starts the countdown. Time.timeScale is
    /// not changed here.
    /// </summary>
    public	void	Pause_InGame()
    {
        if (Debug.isDebugBuild)
            Debug.Log("Pause_InGame()");

        touchScreen.SetActive (true);
        // The TouchScreen component is stored in TagMgr before its countdown is started.
        TagMgr.TouchScreen = touchScreen.GetComponent<TouchScreen> ();
        pause.SetActive (false);
        S_M_G.SetActive(false);

        UIGrid_G.SetActive(false);
        UIGrid_M.SetActive(false);
        store_02.SetActive(false);
        
        inGame.SetActive (true);
        
        TagMgr.TouchScreen.TouchScreen_CountStart ();
    }

    /// <summary>
    /// Returns to the main menu. It restores normal time, resets replayCnt, sets the main UI state
    /// to Main, hides every game panel, reloads the game scene and swaps this UI object for the
    /// main UI object.
    /// </summary>
    public	void	Pause_MainMenu()
    {
        if (Debug.isDebugBuild)
            Debug.Log("Pause_MainMenu()");

        Time.timeScale = 1;
        Gyrosetting.replayCnt = 1;

        pause.SetActive (false);
        
        MainUIMgr.isTutorial = false;
        
        MainUIMgr.SetState (MainUIMgr.STATE.Main); 

        S_M_G.SetActive (false);
        landing.SetActive (false);

        UIGrid_G.SetActive(false);
        UIGrid_M.SetActive(false);
        store_02.SetActive (false);

        TagMgr.SkyBoxMgr.Init ();
        MapMgr.Instance.InitTileSet();		
        SceneManager.LoadScene (LoadingMgr.SCENE_GAME);

        TagMgr.GameUIMgr.gameObject.SetActive (false);
        TagMgr.MainUIMgr.gameObject.SetActive (true);

        // If the first-play tap prompt is still up, it is replaced by the SMGO and main panels so
        // the menu is usable at once.
        if (TagMgr.MainUIMgr.FirstPlayTapToPlay.activeSelf) {
            TagMgr.MainUIMgr.FirstPlayTapToPlay.SetActive (false);
            TagMgr.MainUIMgr.SMGO.SetActive (true);
            TagMgr.MainUIMgr.main.SetActive (true);
        }
    }

    public	void	Pause_SelectMission()
    {
        TagMgr.Landing.VideoZone1();
    }

    public	void	Pause_GyroReSetting()
    {
        pause.SetActive (false);
        S_M_G.SetActive (false);
        inGame.SetActive (true);
        gyroSetting.SetActive (true);
    }

    /// <summary>
    /// Applies a consumable item to the airplane. When isInGame is true, the item is the one bought
    /// in the pause menu (Pause.idx). Otherwise it is the pending ad reward, and the matching isAd
    /// flag on the airplane is also set. Types 3, 7, 8 and 9, and unknown types, do nothing.
    /// </summary>
    public	void	Pause_ItemAdd(bool isInGame)
    {
        int itemidx = GameUIMgr.addItemConsumableInofIdx;
        if(isInGame){
            itemidx = Pause.idx;
        }else{
            // In debug builds the pending ad index is cleared here, after its value has already
            // been copied into itemidx.
            if(UnityEngine.Debug.isDebugBuild){
                GameUIMgr.addItemConsumableInofIdx = -1;
            }
        }

        if(UnityEngine.Debug.isDebugBuild){
            Debug.Log("아이템 구입 인덱스: " + itemidx);
            Debug.Log("itemidx : " + itemidx);
            Debug.Log(TableMgr.Item_Consumable_Name(itemidx));
            Debug.Log(TableMgr.Item_Consumable_Desc(itemidx));
            Debug.Log(TableMgr.item_consumable[itemidx].ItemType);
        }

        switch(TableMgr.item_consumable[itemidx].ItemType){
        case 1: // bomb
            if(false == isInGame)
                TagMgr.AirplaneCtl.isAdReload = true;
            // A RecoveryRate of 50 only raises the counts to half the fighter's load, with integer
            // halves. For example, BombLoad 7 gives 3, so 1 bomb becomes 3 while 5 bombs stay 5.
            // Any other rate refills both loads to full.
            if(TableMgr.item_consumable[itemidx].RecoveryRate == 50){
                if(TagMgr.AirplaneCtl.bombCnt < TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].BombLoad/2)
                    TagMgr.AirplaneCtl.bombCnt = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].BombLoad/2;
                if(TagMgr.AirplaneCtl.missileCnt < TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].RocketLoad/2)
                    TagMgr.AirplaneCtl.missileCnt = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].RocketLoad/2;
            }else{
                TagMgr.AirplaneCtl.bombCnt = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].BombLoad;
                TagMgr.AirplaneCtl.missileCnt = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].RocketLoad;
            }

            TagMgr.BtnBomb.Init();
            TagMgr.BtnMissile.Init();

            {
                // When the item has an effect index of 0 or more, the effect is attached to the
                // airplane's w1_plane_dy_smoke02 transform at its local origin. The same block
                // repeats in the other cases.
                if(TableMgr.item_consumable[itemidx].EffectIndex > -1){
                    GameObject	effect = TagMgr.EffectMgr.Create(TableMgr.item_consumable[itemidx].EffectIndex, Vector3.zero);
                    if(null != effect){
                        effect.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
                        effect.transform.localPosition = Vector3.zero;
                        effect.transform.localRotation = Quaternion.identity;
                    }
                }
            }
            break;

        case 2: // hp
            if(false == isInGame)
                TagMgr.AirplaneCtl.isAdhp = true;
            // HP is assigned, not raised. At rate 50 with a fighter HP of 10, hp becomes 5 even if
            // it was 8, and any other rate sets it to full.
            if(TableMgr.item_consumable[itemidx].RecoveryRate == 50){
                TagMgr.AirplaneCtl.hp = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].HP/2;
            }else{
                TagMgr.AirplaneCtl.hp = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].HP;
            }
            TagMgr.AirPlaneHP.Init();
            {
                if(TableMgr.item_consumable[itemidx].EffectIndex > -1){
                    GameObject	effect = TagMgr.EffectMgr.Create(TableMgr.item_consumable[itemidx].EffectIndex, Vector3.zero);
                    if(null != effect){
                        effect.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
                        effect.transform.localPosition = Vector3.zero;
                        effect.transform.localRotation = Quaternion.identity;
                    }
                }
            }
            break;

        case 3: // missile
            break;

        case 4: // avoidance
            if(false == isInGame)
                TagMgr.AirplaneCtl.isAdShild = true;
            // The item's ServiceTime is stored as the avoidance duration before StartAvoidability
            // runs, and the effect is created after that.
            TagMgr.AirplaneCtl.AvoidabilityTimeBackup = TableMgr.item_consumable[itemidx].ServiceTime;
            TagMgr.AirplaneCtl.StartAvoidability();
            TagMgr.AirplaneCtl.CreateAvoidabilityEffect();
            {
                if(TableMgr.item_consumable[itemidx].EffectIndex > -1){
                    GameObject	effect = TagMgr.EffectMgr.Create(TableMgr.item_consumable[itemidx].EffectIndex, Vector3.zero);
                    if(null != effect){
                        effect.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
                        effect.transform.localPosition = Vector3.zero;
                        effect.transform.localRotation = Quaternion.identity;
                    }
                }
            }
            break;

        // Dummy refills the cool time and count from the fighter table and sets no ad flag, even
        // on the ad path.
        case 5: // dummy
            TagMgr.AirplaneCtl.dummyCoolTime = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].FlechCoolTime;
            TagMgr.AirplaneCtl.dummyCnt = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].FlechetteLoad;
            TagMgr.BtnDummy.Init();
            {
                if(TableMgr.item_consumable[itemidx].EffectIndex > -1){
                    GameObject	effect = TagMgr.EffectMgr.Create(TableMgr.item_consumable[itemidx].EffectIndex, Vector3.zero);
                    if(null != effect){
                        effect.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
                        effect.transform.localPosition = Vector3.zero;
                        effect.transform.localRotation = Quaternion.identity;
                    }
                }
            }
            break;

        case 6: // magnetism
            if(false == isInGame)
                TagMgr.AirplaneCtl.isAdTime = true;
            // Magnetism adds ServiceTime to the current SpotCtl.LimitedTime, so repeated items
            // keep extending it.
            TagMgr.SpotCtl.LimitedTime += TableMgr.item_consumable[itemidx].ServiceTime;
            {
                if(TableMgr.item_consumable[itemidx].EffectIndex > -1){
                    GameObject	effect = TagMgr.EffectMgr.Create(TableMgr.item_consumable[itemidx].EffectIndex, Vector3.zero);
                    if(null != effect){
                        effect.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
                        effect.transform.localPosition = Vector3.zero;
                        effect.transform.localRotation = Quaternion.identity;
                    }
                }
            }
            break;
        case 7:
            break;
        case 8:
            break;
        case 9:
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// Buys the item at Pause.idx from the pause menu. Only types 1, 2, 4 and 6 can be bought;
    /// other types do nothing. The item is applied later by BuyResult through Pause_ItemAdd(true).
    /// </summary>
    public	void	Pause_ItemGet()
    {
        int itemidx = Pause.idx;
        int gold = TableMgr.item_consumable [itemidx].PriceGold;
        int mmoney = TableMgr.item_consumable [itemidx].PriceM;
        if(Debug.isDebugBuild){
            Debug.Log("gold: " + gold);
            Debug.Log("mmoney: " + mmoney);
        }

        // Connection state is checked once, up front, and reused by both payment paths below.
        Constant.Instance.CheckConnect ();
        // Items with a gold price above 0 are paid in gold; all others are paid with their M
        // price. The balance is deducted locally before the upload or the offline BuyResult.
        switch(TableMgr.item_consumable[itemidx].ItemType){
        case 1: // bomb
        case 2: // hp
        case 4: // avoidance
        case 6: // magnetism
            // gold
            if(0 < gold){
                if(Constant.Instance.userGold >= gold) {
                    CreateWaitPopup();
                    WaitPopup.state = WaitPopup.STATE.InGame;
                    Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM, Constant.Instance.userGold - gold);

                    // Online, the item is applied only after LateUpdate sees the upload end.
                    // Offline, BuyResult applies it right away.
                    if(Constant.Instance.isConnect){
                        string methodName = "UpdateDocumentByKeyValue";
                        JSONClass parameters = new JSONClass();
                        parameters.Add("ver", Constant.Instance.APP_VERSION);
                        parameters.Add("dbName", Constant.Instance.dbName);
                        parameters.Add("collection", Constant.Instance.USER_COLLECTION);
                        parameters.Add("user", Constant.Instance.GetUserStr());
                        if(UnityEngine.Debug.isDebugBuild)
                            UnityEngine.Debug.Log(parameters.ToString());
                        customCodeService=sp.BuildCustomCodeService();
                        customCodeService.RunJavaCode(methodName, parameters, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
                    }else{
                        BuyResult ();
                    }
                }
                else {
                    // not enough gold
                    CreatePopup (3);
                }
            }
            // mmoney
            else {
                // An item priced at 0 in both gold and M passes this check and goes through the
                // full purchase flow for free.
                if(Constant.Instance.userM >= mmoney) {
                    CreateWaitPopup();
                    WaitPopup.state = WaitPopup.STATE.InGame;
                    Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM - mmoney, Constant.Instance.userGold);

                    if(Constant.Instance.isConnect){
                        string methodName = "UpdateDocumentByKeyValue";
                        JSONClass parameters = new JSONClass();
                        parameters.Add("ver", Constant.Instance.APP_VERSION);
                        parameters.Add("dbName", Constant.Instance.dbName);
                        parameters.Add("collection", Constant.Instance.USER_COLLECTION);
                        parameters.Add("user", Constant.Instance.GetUserStr());
                        if(UnityEngine.Debug.isDebugBuild)
                            UnityEngine.Debug.Log(parameters.ToString());
                        customCodeService=sp.BuildCustomCodeService();
                        customCodeService.RunJavaCode(methodName, parameters, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
                    }else{
                        BuyResult ();
                    }
                }
                else {
                    // not enough mmoney
                    CreatePopup (4);
                }
            }
            break;

        default:
            break;
        }
    }

    /// <summary>
    /// Shows the controls help for 3 seconds, counted down in LateUpdate.
    /// </summary>
    public	void	CheckHlepEnable()
    {
        controlHelp.SetActive(true);
        helpEnableTime = 3;
    }

    /// <summary>
    /// Resumes play: it shows this UI and its inGame panel, clears the pause flag and restarts the
    /// motor and gun sounds.
    /// </summary>
    public	void	TouchScreen_GameStar()
    {
        TagMgr.GameUIMgr.gameObject.SetActive (true);
        TagMgr.GameUIMgr.inGame.SetActive (true);
        TagMgr.GameMgr.isPause = false; 
        TagMgr.SoundMgr.PlaySoundMotor(); 
        TagMgr.SoundMgr.PlaySoundGun(); 
    }

    /// <summary>
    /// The camera type only changes while the inGame panel is visible and the touch-screen
    /// countdown is not showing.
    /// </summary>
    public	void	ChangeCamaraType()
    {
        if( false == TagMgr.GameUIMgr.inGame.activeSelf ||
            true == TagMgr.GameUIMgr.touchScreen.activeSelf)
            return;

        TagMgr.CameraCtl.AddCountCameraType();
        TagMgr.CameraCtl.ChangeCameraType();
    }
}
