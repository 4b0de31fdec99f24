/*
 * Runs the lobby of a Unity game. It switches menu panels on and off, sells gold, M money and
 * fighters, grants rewards for ad videos and social links, and fills the leaderboards. Server work
 * goes through App42 calls that each take a response object. The class keeps those objects in
 * fields, and LateUpdate polls them every frame: once a status code leaves the waiting value, it
 * clears the field and acts on the result. A purchase first changes the local user through
 * Constant.Instance.UpdateUser, then sends the whole user string to server custom code, or calls
 * BuyResult at once when offline. The static state field, set by SetState and by mission
 * navigation, picks the panel that Loading opens at Start and on every later OnEnable.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using SimpleJSON;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;

using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.game;

using com.shephertz.app42.paas.sdk.csharp.user;



/// <summary>
/// Reached by other classes as TagMgr.MainUIMgr. Start keeps its object alive across scene loads,
/// so the fields here persist between flights.
/// </summary>
public class MainUIMgr : MonoBehaviour {

	/// <summary>
	/// Popups by their index: not enough gold, not enough M, upgrade confirm.
	/// </summary>
	public enum POPUP
	{
		Gold = 3,
		MMoney = 4,
		OK = 25,
	}

	/// <summary>
	/// Loading reads this to choose a panel. Restart has no case there and falls to default, so no
	/// panel is turned on for it.
	/// </summary>
	public enum STATE
    {
		Main,
		MissionInfo,
        MissionEp,
		Custom,
        Restart
	};

	[System.NonSerialized]
	public Stack waitPopup = new Stack ();
    public GameObject main;
    public GameObject PleaseUpdateNewVersion;
    public GameObject store_01;
    public GameObject store_02;
    public GameObject UIGrid_G;
    public GameObject UIGrid_M;
    public GameObject option;
	public GameObject Profile;
	public GameObject Rank;
	public GameObject TechLab;
    public GameObject allRank;
    public GameObject nationRank;
    public GameObject nationMyRank;
    public GameObject facebookFrandRank;

    public GameObject allRankLoading;
    public GameObject nationRankLoading;
    public GameObject nationMyRankLoading;
    public GameObject facebookFrandRankLoading;

    [System.NonSerialized]
    public static bool isTutorial = false;
	public Transform Anchor;
    public GameObject SMGO;
    public GameObject FirstPlayTapToPlay;
    public GameObject _Popup;
	public GameObject _WaitPopup;

	public UITexture userImgTexture;
	public UISprite userImgSprite;
	public UISprite userImgLevelSprite;

	public GameObject GoogleIABEventListener;
	public GameObject StoreKitEventListener;
    public GoogleMobileAds.Api.BannerView bannerView;//admob

	/// <summary>
	/// Static so that it survives scene loads. The mission navigation methods write it so that a
	/// return from a flight reopens the same panel.
	/// </summary>
	public static STATE state = STATE.Main;

    public GameObject getGoldBtn;
    public GameObject getMmoneyBtn;
	public GameObject reteBtn;
	public GameObject facebookBtn;
	public GameObject andoridShareBtn;
	public GameObject tweeterBtn;
	public GameObject yoububeBtn;

	public GameObject mmoneySale;
	public GameObject goldSale;
	public GameObject storeNew;
	public GameObject techlabNew;
	public GameObject luckyboxNew;
	public GameObject missionsNew;

    //app42
    private com.shephertz.app42.paas.sdk.csharp.ServiceAPI sp;
    private CustomCodeService customCodeService;
    /// <summary>
    /// Only one purchase or reward response is tracked at a time; each new request replaces the
    /// reference. LateUpdate calls BuyResult once the code is no longer waiting, whether the
    /// request succeeded or failed.
    /// </summary>
    private CustomCodeResponseUpdateDocumentByKeyValue callBackCustomCodeResponseUpdateDocumentByKeyValue = null;

    //inmobi
    private bool isInit;
    private bool isAdLoad;
	/// <summary>
	/// Filled in Start from the AdColony zone keys. Both stay null when the AdColony id is "none".
	/// </summary>
	private string videozoneId;
	private string v4vczoneId;
    private GameObject exitPopup;
    

    /// <summary>
    /// Drag state for orbiting the lobby camera in Update: start and end are screen positions, and
    /// mouseCur is the scaled offset between them.
    /// </summary>
    private Vector2 mouseCur = new Vector2();
    private Vector2 mouseEnd = Vector2.zero;
    private Vector2 mouseStart = Vector2.zero;

    //app42
    private bool createError = false;
	/// <summary>
	/// Static because GetTopFlyServer is static. Instance methods reuse the same field and rebuild
	/// it before each request.
	/// </summary>
	static StorageService storageService;
	private UserService userService = null;
    /// <summary>
    /// Account setup chain polled by LateUpdate: a find response, then a user-create response, then
    /// an insert response.
    /// </summary>
    private UserResponseCreate callBackCreate = null;
    private StorageResponseInsert callBackInsertCreate = null;
    private StorageResponseFindDocumentKeyValue callBackFindDocumentByKeyValue = null;

    private ScoreBoardService scoreBoardService = null;
    /// <summary>
    /// Rank responses come in pairs, a board and my own rank. Each pair feeds one of the three
    /// counters below.
    /// </summary>
    private ScoreBoardResponseMyRank callBackMyRank = null;
    private StorageResponseRankAll callBackAllRank = null;

    private ScoreBoardResponseNationMyRank callBackNationMyRank = null;
    private StorageResponseNationRank callBackNationRank = null;
    private ScoreBoardResponseContryMyRank callBackContryMyRank = null;
    private StorageResponseContryRank callBackContryRank = null;

    /// <summary>
    /// 0 means no request has been sent. Sending a pair sets the counter to 1, and each finished
    /// response adds 1, so 3 means both are done and the loading spinner hides. Example: AllRank
    /// sets 1, my rank arrives to make 2, the board arrives to make 3, and allRankLoading turns
    /// off. Init resets all three counters to 0.
    /// </summary>
    public int isAllRankUpdate = 0;
    public int isNationRankUpdate = 0;
    public int isNationUpdate = 0;
    /// <summary>
    /// Interstitial loads left in the current window, persisted under the ADCNT key.
    /// </summary>
    private int adCnt = 5;
    /// <summary>
    /// PlayerPrefs keys. ADTIME holds the end of the window as a DateTime string with '/' stored as
    /// '-' and ':' stored as '_'.
    /// </summary>
    private string adTime = "ADTIME";
    private string ad_Cnt = "ADCNT";

    /// <summary>
    /// Update records the press position; TouchScreen_GameStar compares it with the release
    /// position to tell a tap from a drag.
    /// </summary>
    private Vector2 mousePosDown;
    private Vector2 mousePosUp;
    public AudioClip storeClick;
    
    /// <summary>
    /// Returns null when not logged in to Facebook. LateUpdate assigns the result every frame,
    /// which clears the avatar texture.
    /// </summary>
    public Texture GetImageUser(){
		if(FB.IsLoggedIn)
			return TagMgr.FacebookMgr.UserTexture;
		else
			return null;
	}
	/// <summary>
	/// Static, and set inside the request call itself, so GetTopFlyServer sends its request only
	/// once and later calls find this non-null.
	/// </summary>
	private static AssemblyCSharp.StorageResponseTopFly stoTopfly = null;
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
		}
	}
	
	void OnApplicationFocus(bool focusStatus)
    {
		if(focusStatus)
        {

        }
	}
	//for inmobi!
	public int CheckAd()
    {
		// With both keys present, the saved window end is restored to parseable form and compared
		// with now. Past it: the count resets to 5 for a new one-hour window and 5 is returned
		// undecremented. Inside it: the stored count drops by one, floored at 0. With no keys: the
		// count is 0 and the first window lasts ten hours. Example: first call at 12:00 returns 0
		// until 22:00. A call at 23:00 returns 5 and sets the end to 00:00. Later calls before
		// midnight return 4, 3, 2, 1, then 0.
		if (PlayerPrefs.HasKey(adTime) && PlayerPrefs.HasKey(ad_Cnt))
        {
			string nowTime = PlayerPrefs.GetString(adTime);
            nowTime = nowTime.Replace('_', ':');
            nowTime = nowTime.Replace('-', '/');
			// Convert.ToDateTime parses with the current culture, the same culture ToString used
			// when the value was written.
			DateTime oldDate = Convert.ToDateTime(nowTime);
			int result = DateTime.Compare(System.DateTime.Now, oldDate);

			if (0 < result){
				adCnt = 5;
				string reUseTime  = System.DateTime.Now.AddHours(1).ToString();
                reUseTime = reUseTime.Replace('/', '-');
                reUseTime = reUseTime.Replace(':', '_');
				PlayerPrefs.SetInt(ad_Cnt, adCnt);
				PlayerPrefs.SetString(adTime, reUseTime);
				PlayerPrefs.Save();
			}else{
				adCnt = PlayerPrefs.GetInt(ad_Cnt);
				adCnt--;
				if (0 > adCnt)
					adCnt = 0;
				PlayerPrefs.SetInt(ad_Cnt, adCnt);
				PlayerPrefs.Save();
			}
		}else
        {
			adCnt = 0;
			string reUseTime  = System.DateTime.Now.AddHours(10).ToString();
            reUseTime = reUseTime.Replace('/', '-');
            reUseTime = reUseTime.Replace(':', '_');
			PlayerPrefs.SetInt(ad_Cnt, adCnt);
            PlayerPrefs.SetString(adTime, reUseTime);
			PlayerPrefs.Save();
		}
		return adCnt;
	}

	public void Inmobi_Load()
    {
		// Random.Range(0,99) with int arguments gives 0 to 98, so the roll passes for 85 of 99
		// values. CheckAd runs, and uses up the count, only when the roll passes and no ad is
		// pending.
		if(!isAdLoad && 85 > UnityEngine.Random.Range(0,99)){
			if(0 < CheckAd()){
				if(!isInit){
					var parameters = new Dictionary<string, string>();								
					// Init runs once per object, guarded by isInit, before the first interstitial
					// load.
					parameters.Add("age", "20");
					parameters.Add("gender", "GENDER_MALE");
					InMobiAndroid.init(Constant.Instance.InmobiAppID, parameters); //set app id
					isInit = true;
				}
				var parameterss = new Dictionary<string, string>();								
				parameterss.Add("hi", "hello");
				// Loads under the placement name "interstitial1". Inmobi_IsReady and Inmobi_Show
				// use the same name.
				InMobiAndroid.loadInterstitial(Int64.Parse(Constant.Instance.InmobiMain), "interstitial1", "test1", parameterss);
				isAdLoad = true;
			}
		}
		// Called on every path, so an ad loaded by an earlier call is shown here once it is ready.
		Inmobi_Show();
	}

	public bool Inmobi_IsReady()
    {
		return InMobiAndroid.getInterstitialState("interstitial1");
	}

	public void Inmobi_Show()
    {
		if(isAdLoad && Inmobi_IsReady()){
			InMobiAndroid.showInterstitial("interstitial1");
			// Clearing the flag lets the next Inmobi_Load request a fresh interstitial.
			isAdLoad = false;
		}
	}
//for adColony
	public void VideoZone1(){
		// Only OnVideoFinished is attached before showing, so finishing this zone's video grants M
		// money through it.
		if (AdColony.IsVideoAvailable(videozoneId)){
			// Remove all listeners to prevent multiple firings
			ADCAdManager.RemoveOnVideoFinishedMethod(OnVideoFinished);
			ADCAdManager.RemoveOnV4VCResultMethod(OnV4VCResult);
			// Re-add this video finished listener
			ADCAdManager.AddOnVideoFinishedMethod(OnVideoFinished);
			ADCAdManager.ShowVideoAdByZoneKey("VideoZone1",false,false);
		}
	}
	
	public void V4VCZone1(){
		// Only OnV4VCResult is attached before showing, so this zone's reward goes through it.
		if (AdColony.IsVideoAvailable(v4vczoneId)){
			// Remove all listeners to prevent multiple firings
			ADCAdManager.RemoveOnVideoFinishedMethod(OnVideoFinished);
			ADCAdManager.RemoveOnV4VCResultMethod(OnV4VCResult);
			// Re-add just this V4VCResult listener
			ADCAdManager.AddOnV4VCResultMethod(OnV4VCResult);
			ADCAdManager.ShowVideoAdByZoneKey("V4VCZone1",false,false);
		}
	}

	public void Init()
    {
		// Dropping the references means the results of requests still in flight are ignored.
		// Resetting the counters to 0 lets the next visit to a rank tab send new requests, and the
		// spinners come back on until those finish. TouchScreen_GameStar calls this when a flight
		// starts.
		callBackMyRank = null;
		callBackAllRank = null;
		callBackNationMyRank = null;
		callBackNationRank = null;
		callBackContryMyRank = null;
		callBackContryRank = null;
		
		isAllRankUpdate = 0;
		isNationUpdate = 0;
		isNationRankUpdate = 0;
		
		allRankLoading.SetActive(true);
        nationRankLoading.SetActive(true);
        nationMyRankLoading.SetActive(true);
        facebookFrandRankLoading.SetActive(true);
	}

    #region admob
    void BannerViewGoogleInit()
    {
        // Created and loaded once, as a smart banner at the bottom. LateUpdate shows it with the
        // exit popup and hides it when that popup closes.
        if (bannerView == null)
        {
            bannerView = new BannerView(AssemblyCSharp.Constant.Instance.GOOGLE_AD_ID_AD, AdSize.SmartBanner, AdPosition.Bottom);
            AdRequest request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        }
    }
    #endregion
    void Start ()
	{

        // Keeps the menu object alive through scene loads, so its fields and pending responses
        // carry over.
        DontDestroyOnLoad(this.gameObject);

        // Any Constant URL or id equal to "none" turns off the matching button or feature below.
        string aaa = "none";
		// Web builds show only the share button, which goes to FBShare.ShareBrag in Share.
		if (Constant.isWeb){
			reteBtn.SetActive(false);
            facebookBtn.SetActive(false);
			andoridShareBtn.SetActive(true);
			tweeterBtn.SetActive(false);
            yoububeBtn.SetActive(false);
        }else{
			if(aaa.Equals(Constant.Instance.playGoogleURL)){
                reteBtn.SetActive(false);
            }
            else{
                reteBtn.SetActive(true);
            }
            
			if(aaa.Equals(Constant.Instance.facebookURL)){
                facebookBtn.SetActive(false);
            }
            else{
                facebookBtn.SetActive(true);
            }

			if(aaa.Equals(Constant.Instance.shareRedirectURL)){
				andoridShareBtn.SetActive(false);
            }
			else{
				andoridShareBtn.SetActive(true);
            }

			tweeterBtn.SetActive(true);

			if(aaa.Equals(Constant.Instance.unityAD)){
				yoububeBtn.SetActive(false);
			}else{
				yoububeBtn.SetActive(true);
			}
		}

		// Built before any server call. OnEnable treats a non-null sp as proof that Start has run.
		sp = new com.shephertz.app42.paas.sdk.csharp.ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);

		// Tables load before LateUpdate first reads TableMgr.level_Info.
		TableMgr.LoadAll(); 	// tablMgr

		GetTopFlyServer();

		// With AdColony off, both reward buttons are hidden and the zone ids stay null.
		if(aaa.Equals(Constant.Instance.AdColonyAppID)){
			getGoldBtn.SetActive(false);
			getMmoneyBtn.SetActive(false);
		}else{
			// Get the zone id
			videozoneId = ADCAdManager.GetZoneIdByKey("VideoZone1");
			// Get notification when ad availability changes
			ADCAdManager.AddOnAdAvailabilityChangeMethod(OnAvailabilityChange);
			v4vczoneId = ADCAdManager.GetZoneIdByKey("V4VCZone1");
			// Get zone id and notification when ad availability changes
			ADCAdManager.AddOnAdAvailabilityChangeMethod(OnAvailabilityChange);
			// Initial update of availability
			OnAvailabilityChange(AdColony.IsVideoAvailable(videozoneId), videozoneId);
			OnAvailabilityChange(AdColony.IsVideoAvailable(v4vczoneId), v4vczoneId);
		}
		// Each sale or new badge shows when its Constant value is nonzero.
		mmoneySale.SetActive(!(0 == Constant.Instance.mmoneySale));
		goldSale.SetActive(!(0 == Constant.Instance.goldSale));
		storeNew.SetActive(!(0 == Constant.Instance.storeNew));
		techlabNew.SetActive(!(0 == Constant.Instance.techlabNew));
		luckyboxNew.SetActive(!(0 == Constant.Instance.luckyboxNew));
		missionsNew.SetActive(!(0 == Constant.Instance.missionsNew));

		Loading ();

        FacebookRank();
    }

    void OnEnable()
    {
        // Shown again after a flight (sp is set once Start has run): the menu takes the state
        // SetState left, as Loading gives it at Start.
        if (null != sp)
        {
            // Turns everything off first so that only the panel Loading picks stays on.
            AllOff();
            Loading();
        }
    }
	public static void GetTopFlyServer(){
		// Builds its own storage service through App42API with the same keys, because this method
		// is static and cannot use sp. The top-fly document uses "CreateTopFly" as both key and
		// value. The StorageResponseTopFly object receives the result; LateUpdate does not poll
		// it.
		if(null == stoTopfly){
			com.shephertz.app42.paas.sdk.csharp.App42API.Initialize(Constant.Instance.apiKey , Constant.Instance.secretKey);
			storageService = com.shephertz.app42.paas.sdk.csharp.App42API.BuildStorageService ();
			storageService.FindDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.RANK_COLLECTION, "CreateTopFly", "CreateTopFly", stoTopfly = new AssemblyCSharp.StorageResponseTopFly());
        }
	}
	// for AdColony
	public void OnVideoFinished(bool ad_shown) {
		// Nothing is granted when the ad was not shown.
		if (ad_shown)
        {
			int changeGold = 0;
			long changeMmoney = 500;
			// Adds a fixed 500 M and no gold, cast to int. Example: userM 1200 becomes 1700.
			Constant.Instance.UpdateUser(Constant.Instance.userBP, (int)(Constant.Instance.userM + changeMmoney), (Constant.Instance.userGold + changeGold));

			const string methodName = "UpdateDocumentByKeyValue";
			JSONClass jsonData = new JSONClass();
			jsonData.Add("ver", Constant.Instance.APP_VERSION);
			jsonData.Add("dbName", Constant.Instance.dbName);
			jsonData.Add("collection", Constant.Instance.USER_COLLECTION);
			jsonData.Add("user", Constant.Instance.GetUserStr());

			
			
			// BuyResult takes down a wait popup, as after a purchase.
			CreateWaitPopup();
			customCodeService = sp.BuildCustomCodeService();
			customCodeService.RunJavaCode(methodName, jsonData, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
		}
		else
        {
		}
	}
	
	void OnV4VCResult(bool success, string name, int amount) {
		// Grants a fixed 2 gold whatever amount the callback reports, then syncs the user and
		// waits for BuyResult as in OnVideoFinished.
		if (success)
        {
			int changeGold = 2;
			long changeMmoney = 0;

			Constant.Instance.UpdateUser(Constant.Instance.userBP, (int)(Constant.Instance.userM + changeMmoney), (Constant.Instance.userGold + changeGold));

			const string methodName = "UpdateDocumentByKeyValue";
			JSONClass jsonData = new JSONClass();
			jsonData.Add("ver", Constant.Instance.APP_VERSION);
			jsonData.Add("dbName", Constant.Instance.dbName);
			jsonData.Add("collection", Constant.Instance.USER_COLLECTION);
			jsonData.Add("user", Constant.Instance.GetUserStr());

			
			
			// BuyResult takes down a wait popup, as after a purchase.
			CreateWaitPopup();
			customCodeService = sp.BuildCustomCodeService();
			customCodeService.RunJavaCode(methodName, jsonData, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
		}
		else
        {
		}
	}
			
	public void OnAvailabilityChange (bool availability, string zone) {
		// The V4VC zone drives the gold button and the video zone drives the M button, matching
		// the rewards of OnV4VCResult and OnVideoFinished. Other zones change nothing.
		if(v4vczoneId == zone){
			getGoldBtn.SetActive(availability);
		}else if(videozoneId == zone){
			getMmoneyBtn.SetActive(availability);
		}
	}

	public static void SetState(STATE s)
    {
		// Static so that scenes without this object can choose the panel shown when the menu
		// returns.
		state = s;
	}

	public GameObject CreatePopup(int popupidx)
    {

        // Parents the popup under Anchor and resets its local transform, so it sits centred at the
        // prefab's own scale.
        GameObject go = Instantiate (_Popup) as GameObject;
		go.transform.parent = Anchor;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
        // While the exit popup is open, a new popup's panel depth is raised to 1000 so it draws
        // above it.
        if(WaitPopup.state == WaitPopup.STATE.Exit){
            go.GetComponent<UIPanel>().GetComponent<UIPanel>().depth = 1000;
        }
        Popup popup = go.GetComponent<Popup> ();
		popup.SetPopup (popupidx);
        return go;
    }
    public GameObject CreatePopup(POPUP popup)
    {
        return CreatePopup((int)popup);
    }
    //2015-10-14
    public GameObject CreatePopup(string str)
    {
        
        GameObject go = Instantiate(_Popup) as GameObject;
        go.transform.parent = Anchor;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        if (WaitPopup.state == WaitPopup.STATE.Exit)
        {
            go.GetComponent<UIPanel>().GetComponent<UIPanel>().depth = 1000;
        }
        Popup popup = go.GetComponent<Popup>();
        // Index 0 is the variant that takes free text from SetText.
        popup.SetPopup(0);
        popup.SetText(str);
        return go;
    }

	public void CreateWaitPopup()
    {
        // Pushed so that BuyResult removes the newest wait popup.
        GameObject go = Instantiate (_WaitPopup) as GameObject;
		go.transform.parent = Anchor;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		waitPopup.Push (go);
	}
	public void GetGold(){
		// The shop_exchange row at selectidx names a consumable item, and that item's Gold is the
		// amount granted. A sale adds a percentage with integer division. Example: Gold 100 with
		// goldSale 20 adds 20 for 120. Gold 15 with goldSale 10 adds only 1 for 16.
		long itemPrice = TableMgr.item_consumable[TableMgr.shop_exchange[StoreCtl.selectidx].ItemIndex].Gold;
		if(0 < Constant.Instance.goldSale){
			long saleGold = (itemPrice * Constant.Instance.goldSale) / 100;
			itemPrice += saleGold;
		}
		
		// Makes BuyResult open popup 20 when this finishes.
		WaitPopup.state = WaitPopup.STATE.Gold;
		// Gold is credited locally before the server answers; the server update below carries the
		// new total.
		Constant.Instance.UpdateUser(Constant.Instance.userBP, (Constant.Instance.userM ), (int)(Constant.Instance.userGold + itemPrice));
		// Refreshes isConnect before it is read.
		Constant.Instance.CheckConnect();
		if(Constant.Instance.isConnect)
        {
			const string methodName = "UpdateDocumentByKeyValue";
			JSONClass jsonData = new JSONClass ();
			jsonData.Add ("ver", Constant.Instance.APP_VERSION);
			jsonData.Add ("dbName", Constant.Instance.dbName);
			jsonData.Add ("collection", Constant.Instance.USER_COLLECTION);
			jsonData.Add ("user", Constant.Instance.GetUserStr ());
			
			customCodeService = sp.BuildCustomCodeService ();
			customCodeService.RunJavaCode (methodName, jsonData, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
		}
        else
        {
            // Offline, BuyResult runs at once and saves the encrypted tables locally.
            BuyResult();
        }
	}

	public void GetMMoney()
    {
		// Reads the shop_exchange row six past selectidx: Price_Gold is the cost, and the linked
		// item's Mmoney is the amount granted, with the sale percent added. Example: selectidx 1
		// uses row 7; with cost 30, grant 1000 and mmoneySale 10, a player with 50 gold ends with
		// 20 gold and 1100 more M.
		int itemPriceGold = TableMgr.shop_exchange[StoreCtl.selectidx + 6].Price_Gold;
		long itemPriceMMone = TableMgr.item_consumable[TableMgr.shop_exchange[StoreCtl.selectidx + 6].ItemIndex].Mmoney;

		if(0 < Constant.Instance.mmoneySale){
			long saleMmoney = (itemPriceMMone * Constant.Instance.mmoneySale) / 100;
			itemPriceMMone += saleMmoney;
		}
		// Not enough gold opens popup 6, and nothing changes.
		if(Constant.Instance.userGold >= itemPriceGold){
			CreateWaitPopup();
			WaitPopup.state = WaitPopup.STATE.MMoney;
			Constant.Instance.UpdateUser(Constant.Instance.userBP, (int)(Constant.Instance.userM + itemPriceMMone), (Constant.Instance.userGold - itemPriceGold));
			Constant.Instance.CheckConnect();
			if(Constant.Instance.isConnect){
				const string methodName = "UpdateDocumentByKeyValue";
				JSONClass jsonData = new JSONClass ();
				jsonData.Add ("ver", Constant.Instance.APP_VERSION);
				jsonData.Add ("dbName", Constant.Instance.dbName);
				jsonData.Add ("collection", Constant.Instance.USER_COLLECTION);
				jsonData.Add ("user", Constant.Instance.GetUserStr ());
				
				customCodeService = sp.BuildCustomCodeService ();
				customCodeService.RunJavaCode (methodName, jsonData, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
			}else{
				BuyResult();
			}
		}else{
			CreatePopup(6);
		}
    }

	public void GetAirplane()
    {
        long costGold = 0;
		long costM = 0;
		// A fighter whose character is 'O' is only switched to, with no purchase.
		if (Constant.Instance.userAirplaneIdx[StoreCtl.selectidx] == 'O')
        {
			TagMgr.MainPivot.Change(StoreCtl.selectidx);
			return;
		}
		// Checked once, before either branch reads isConnect.
		Constant.Instance.CheckConnect ();
		
		// A positive gold price charges gold; otherwise the M price is charged. Example:
		// Price_Gold 0 and Price_M 3000 with userM 5000 leave 2000 M.
		if(TableMgr.shop_fighter[StoreCtl.selectidx].Price_Gold > 0)
        {
			costGold = TableMgr.shop_fighter[StoreCtl.selectidx].Price_Gold;
			if(Constant.Instance.userGold >= costGold){
				CreateWaitPopup();
				WaitPopup.state = WaitPopup.STATE.Airplane;
				Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM, (int)(Constant.Instance.userGold - costGold));
				// Marks the fighter owned locally before the server answers. BuyResult then
				// switches the pivot to it.
				Constant.Instance.UdateUserAir(StoreCtl.selectidx, true);
				if(Constant.Instance.isConnect){
					
					const string methodName = "UpdateDocumentByKeyValue";
					JSONClass jsonData = new JSONClass ();
					jsonData.Add ("ver", Constant.Instance.APP_VERSION);
					jsonData.Add ("dbName", Constant.Instance.dbName);
					jsonData.Add ("collection", Constant.Instance.USER_COLLECTION);
					jsonData.Add ("user", Constant.Instance.GetUserStr ());
					
					customCodeService = sp.BuildCustomCodeService ();
					customCodeService.RunJavaCode (methodName, jsonData, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
				}else{
					BuyResult();
				}
			}else{
				// Short of gold opens popup 3, and nothing is charged.
				CreatePopup(3);
			}
		}else{
			
			costM = TableMgr.shop_fighter[StoreCtl.selectidx].Price_M;
			
			if(Constant.Instance.userM >= costM){
				CreateWaitPopup();
				WaitPopup.state = WaitPopup.STATE.Airplane;
				Constant.Instance.UpdateUser(Constant.Instance.userBP, (int)(Constant.Instance.userM - costM), Constant.Instance.userGold);
				Constant.Instance.UdateUserAir(StoreCtl.selectidx, true);
				if(Constant.Instance.isConnect){
					
					const string methodName = "UpdateDocumentByKeyValue";
					JSONClass jsonData = new JSONClass ();
					jsonData.Add ("ver", Constant.Instance.APP_VERSION);
					jsonData.Add ("dbName", Constant.Instance.dbName);
					jsonData.Add ("collection", Constant.Instance.USER_COLLECTION);
					jsonData.Add ("user", Constant.Instance.GetUserStr ());
					
					customCodeService = sp.BuildCustomCodeService ();
					customCodeService.RunJavaCode (methodName, jsonData, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
				}else{
					BuyResult();
				}
			}else{
				// Short of M opens popup 4, and nothing is charged.
				CreatePopup(4);
			}
		}
	}

	public void AirplaneBuy()
    {
		GetAirplane();
	}

	public void GoPleaseUpdateNewVersion()
    {
		// The state is set before the popup is created, so CreatePopup and anything reading
		// WaitPopup.state see GoogleUpdate.
		WaitPopup.state = WaitPopup.STATE.GoogleUpdate;
		CreatePopup (18);
	}


    void BuyResult()
    {
        // Saves first, so the local change persists whether the server accepted it or not. Then it
        // removes the newest wait popup and opens the popup for the purchase kind. States not
        // listed show nothing more, and the state is left as it is.
        TableMgr.SaveForEncrypt(true);
        Destroy((GameObject)waitPopup.Pop());
        switch (WaitPopup.state)
        {
            case WaitPopup.STATE.Gold:
                CreatePopup(20);
                break;

            case WaitPopup.STATE.MMoney:
                CreatePopup(20);
                break;

            case WaitPopup.STATE.Airplane:
                TagMgr.MainPivot.Change(StoreCtl.selectidx);
                CreatePopup(5);
                break;
        }
    }


    void Update ()
    {
        
        // Recorded on every press, whatever the panel, for the tap check in TouchScreen_GameStar.
        if (Input.GetMouseButtonDown(0))
        {
            mousePosDown = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }

        // Dragging orbits the camera only while paused in the lobby or store with no store control
        // pressed, or at any time during first play.
        if ((TagMgr.GameMgr.isPause && !StoreCtl.isPress && (main.activeSelf||store_01.activeSelf)) || Constant.Instance.isFirstPlay)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Takes the current angle as the baseline, so the drag adds to where the camera
                // already points.
                mouseStart = mouseEnd = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                TagMgr.CameraCtl._StartRotationAngle = TagMgr.CameraCtl._wantedRotationAngle;
            }else if (Input.GetMouseButton(0))
            {
                mouseEnd = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                float dist = Vector2.Distance (mouseStart, mouseEnd);
                // Moves of 5 pixels or less are ignored, so a tap does not nudge the camera.
                if (dist > 5)
                {
                    // Horizontal pixels divided by 5 become degrees of rotation; vertical pixels
                    // divided by 10 lower the height. Example: a drag of 100 right and 50 up gives
                    // +20 degrees and a height 5 below the start.
                    mouseCur.x = (mouseEnd.x - mouseStart.x) / 5;
                    mouseCur.y = (mouseEnd.y - mouseStart.y) / 10;

                    TagMgr.CameraCtl._height = TagMgr.CameraCtl._startHeight - mouseCur.y;
                    TagMgr.CameraCtl._wantedRotationAngle = TagMgr.CameraCtl._StartRotationAngle + mouseCur.x;

                    // Height is clamped to the range -2 to 15.
                    if (TagMgr.CameraCtl._height < -2f)
                        TagMgr.CameraCtl._height = -2f;
                    else if (15f < TagMgr.CameraCtl._height)
                        TagMgr.CameraCtl._height = 15f;
                }
            }else if (Input.GetMouseButtonUp(0))
            {
                // Commits the drag, so the next drag continues from this height and angle.
                TagMgr.CameraCtl._startHeight = TagMgr.CameraCtl._height;
                TagMgr.CameraCtl._StartRotationAngle = TagMgr.CameraCtl._wantedRotationAngle;
                mouseEnd = mouseStart = Vector2.zero;
            }
        }
    }

    //app42
    void LateUpdate()
    {
    	// Refreshes isConnect every frame for the checks below.
    	Constant.Instance.CheckConnect();
    	//2015-9-18 add
    	if(FB.IsLoggedIn && Constant.Instance.userFreeAD == 0){
    		Constant.Instance.userFreeAD = 1;
    		Constant.Instance.userFB = AccessToken.CurrentAccessToken.UserId;
    		Constant.Instance.UpdateUser(Constant.Instance.userBP, (Constant.Instance.userM + 5000), (Constant.Instance.userGold + 50));
    		const string methodName = "UpdateDocumentByKeyValue";
    		JSONClass jsonData = new JSONClass ();
    		jsonData.Add ("ver", Constant.Instance.APP_VERSION);
    		jsonData.Add ("dbName", Constant.Instance.dbName);
    		jsonData.Add ("collection", Constant.Instance.USER_COLLECTION);
    		jsonData.Add ("user", Constant.Instance.GetUserStr ());
    		
    		customCodeService = sp.BuildCustomCodeService ();
			// The response is not stored, so it is not polled and no BuyResult follows this grant.
			customCodeService.RunJavaCode (methodName, jsonData, new CustomCodeResponseUpdateDocumentByKeyValue());
    		
    		TableMgr.SaveForEncrypt(true);
    	}

        #region esc
        // With no wait state, Escape on the main panel opens the exit popup and shows the banner;
        // on other panels it returns to main. Profile stays open while the nickname input is
        // shown.
        if (Input.GetKeyUp(KeyCode.Escape)) //esc
        {
            if(WaitPopup.state == WaitPopup.STATE.None)
            {
                bool isExitPopup = false;
                if(main.activeSelf){
                    isExitPopup = true;
                }else if(store_01.activeSelf){
                    Store_SetActive(false);
                    Main_SetActive(true);
                }else if(store_02.activeSelf){
                    store_02.SetActive(false);
                    Main_SetActive(true);
                }else if(option.activeSelf){
                    Option_GoMain();
                }else if(Profile.activeSelf && (!TagMgr.Profile.InputNickName.activeSelf)){
                    Profile_GoMain();
                }else if(Rank.activeSelf){
                    Rank_GoMain();
                }else if(TechLab.activeSelf){
                    TechLab_GoMain();
                }
                if(isExitPopup){
                    BannerViewGoogleInit();
                    bannerView.Show();
                    WaitPopup.state = WaitPopup.STATE.Exit;
                    exitPopup = CreatePopup(19);
                }
            }else if (WaitPopup.state == WaitPopup.STATE.Exit)
            {
                Destroy(exitPopup);
                WaitPopup.state = WaitPopup.STATE.None;
                BannerViewGoogleInit();
                bannerView.Hide();
            }
        }
        #endregion

        userImgTexture.mainTexture = GetImageUser();
        // userLan doubles as the flag sprite name.
        userImgSprite.spriteName = Constant.Instance.userLan;

		// Level 1 maps to row 0, so GetUserUpLevel must return at least 1.
		userImgLevelSprite.spriteName = TableMgr.level_Info [Constant.Instance.GetUserUpLevel() - 1].Image;

        // Once a flight runs, the menu swaps itself for the game UI. Disabling this object stops
        // Update and LateUpdate until OnEnable.
        if (!TagMgr.GameMgr.isPause && TagMgr.MainUIMgr.gameObject.activeSelf)
        {
			TagMgr.MainUIMgr.gameObject.SetActive(false);
			TagMgr.GameUIMgr.gameObject.SetActive(true);
        }

        // Success and failure both end in BuyResult, which removes the wait popup. The waiting
        // status keeps polling.
        if (callBackCustomCodeResponseUpdateDocumentByKeyValue != null)
        {
            if (Constant.STATUS_SUCCESS == callBackCustomCodeResponseUpdateDocumentByKeyValue.getAttErrorCode())
            {
                callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
                BuyResult();
            }
            else if (Constant.STATUS_WATEING == callBackCustomCodeResponseUpdateDocumentByKeyValue.getAttErrorCode())
            {
            }
            else
            {
                callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
                BuyResult();
            }
        }

        #region rank
        // Code 0 counts as success alongside STATUS_SUCCESS; any other non-waiting code also
        // counts toward the counter, so the spinner hides even after errors.
        if (callBackMyRank != null)
        {
            if (Constant.STATUS_SUCCESS == callBackMyRank.getAttErrorCode() || callBackMyRank.getAttErrorCode() == 0)//Rank -> new User
            {
                callBackMyRank = null;
				isAllRankUpdate++;
                if (isAllRankUpdate >= 3)
                {
                    allRankLoading.SetActive(false);
                }
			}
            else if (Constant.STATUS_WATEING == callBackMyRank.getAttErrorCode())
            {
            }
            else
            {
                callBackMyRank = null;
                isAllRankUpdate++;
                if (isAllRankUpdate >= 3)
                {
                    allRankLoading.SetActive(false);
                }
            }

        }

        if (callBackAllRank != null)
        {
            if (Constant.STATUS_SUCCESS == callBackAllRank.getAttErrorCode() || callBackAllRank.getAttErrorCode() == 0) //Rank -> new weekly board
            {
                callBackAllRank = null;
				isAllRankUpdate++;
                if (isAllRankUpdate >= 3)
                {
                    allRankLoading.SetActive(false);
                }
            }
            else if (Constant.STATUS_WATEING == callBackAllRank.getAttErrorCode())
            {
            }
            else
            {
                isAllRankUpdate++;
                callBackAllRank = null;
                if (isAllRankUpdate >= 3)
                {
                    allRankLoading.SetActive(false);
                }
            }

        }






        // These country responses, from NationMyRank, advance isNationUpdate and hide the
        // nationMyRank spinner.
        if (callBackContryMyRank != null)
        {
            if (Constant.STATUS_SUCCESS == callBackContryMyRank.getAttErrorCode() || callBackContryMyRank.getAttErrorCode() == 0)//Rank -> new User
            {
                callBackContryMyRank = null;
                isNationUpdate++;
                if (isNationUpdate >= 3)
                {
                    nationMyRankLoading.SetActive(false);
                }
            }
            else if (Constant.STATUS_WATEING == callBackContryMyRank.getAttErrorCode())
            {
            }
            else
            {
                callBackContryMyRank = null;
                isNationUpdate++;
                if (isNationUpdate >= 3)
                {
                    nationMyRankLoading.SetActive(false);
                }
            }

        }

        if (callBackContryRank != null)
        {
            if (Constant.STATUS_SUCCESS == callBackContryRank.getAttErrorCode() || callBackContryRank.getAttErrorCode() == 0) //Rank -> new weekly board
            {
                callBackContryRank = null;
                isNationUpdate++;
                if (isNationUpdate >= 3)
                {
                    nationMyRankLoading.SetActive(false);
                }
            }
            else if (Constant.STATUS_WATEING == callBackContryRank.getAttErrorCode())
            {
            }
            else
            {
                isNationUpdate++;
                if (isNationUpdate >= 3)
                {
                    nationMyRankLoading.SetActive(false);
                }
                callBackContryRank = null;
            }

        }


        // These nation responses, from NationRank, advance isNationRankUpdate and hide the
        // nationRank spinner.
        if (callBackNationMyRank != null)
        {
            if (Constant.STATUS_SUCCESS == callBackNationMyRank.getAttErrorCode() || callBackNationMyRank.getAttErrorCode() == 0)//Rank -> new User
            {
                callBackNationMyRank = null;
                isNationRankUpdate++;
                if (isNationRankUpdate >= 3)
                {
                    nationRankLoading.SetActive(false);
                }
            }
            else if (Constant.STATUS_WATEING == callBackNationMyRank.getAttErrorCode())
            {
            }
            else
            {
                callBackNationMyRank = null;
                isNationRankUpdate++;
                if (isNationRankUpdate >= 3)
                {
                    nationRankLoading.SetActive(false);
                }
            }

        }

        if (callBackNationRank != null)
        {
            if (Constant.STATUS_SUCCESS == callBackNationRank.getAttErrorCode() || callBackNationRank.getAttErrorCode() == 0) //Rank -> new weekly board
            {
                callBackNationRank = null;
                isNationRankUpdate++;
                if (isNationRankUpdate >= 3)
                {
                    nationRankLoading.SetActive(false);
                }
            }
            else if (Constant.STATUS_WATEING == callBackNationRank.getAttErrorCode())
            {
            }
            else
            {
                isNationRankUpdate++;
                if (isNationRankUpdate >= 3)
                {
                    nationRankLoading.SetActive(false);
                }
                callBackNationRank = null;
            }

        }
        #endregion

        // Account setup runs while CreateDB is 0, the device is connected and no insert has
        // failed. It looks up the user document by name; if found, CreateDB becomes 1. If not, it
        // creates the App42 user, then inserts the user JSON once that create finishes either way,
        // and a successful insert sets CreateDB to 1.
        if (Constant.Instance.CreateDB == 0)
        { // 2015-9-4 add
            Constant.Instance.CheckConnect();
            if (Constant.Instance.isConnect && !createError)
            {
                // A new lookup starts only when no step is pending. It would run again on a later
                // frame if every step had ended without setting CreateDB.
                if (null == callBackCreate && null == callBackInsertCreate && null == callBackFindDocumentByKeyValue)
                {
                    storageService = sp.BuildStorageService();
                    storageService.FindDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION, Constant.Instance.userNameKey, Constant.Instance.userName, callBackFindDocumentByKeyValue = new StorageResponseFindDocumentKeyValue());
                }

                if (callBackCreate != null)
                {

                    if (Constant.STATUS_SUCCESS == callBackCreate.getAttErrorCode())
                    {
                        callBackCreate = null;
                        storageService = sp.BuildStorageService();
                        storageService.InsertJSONDocument(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION, Constant.Instance.GetUserStr(), callBackInsertCreate = new StorageResponseInsert());
                    }
                    else if (Constant.STATUS_WATEING == callBackCreate.getAttErrorCode())
                    {
                    }
                    else
                    {
                        callBackCreate = null;
                        storageService = sp.BuildStorageService();
                        storageService.InsertJSONDocument(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION, Constant.Instance.GetUserStr(), callBackInsertCreate = new StorageResponseInsert());
                    }
                }

                if (callBackFindDocumentByKeyValue != null)
                {
                    if (Constant.STATUS_SUCCESS == callBackFindDocumentByKeyValue.getAttErrorCode())
                    {
                        callBackFindDocumentByKeyValue = null;
                        Constant.Instance.CreateDB = 1;
                        TableMgr.SaveForEncrypt(true);
                    }
                    else if (Constant.STATUS_WATEING == callBackFindDocumentByKeyValue.getAttErrorCode())
                    {
                    }
                    else
                    {
                        callBackFindDocumentByKeyValue = null;

                        userService = sp.BuildUserService();
                        // The email passed is userName followed by emailId.
                        userService.CreateUser(Constant.Instance.userName, Constant.Instance.password, (Constant.Instance.userName + Constant.Instance.emailId), callBackCreate = new UserResponseCreate());
                    }
                }

                if (callBackInsertCreate != null)
                {

                    if (Constant.STATUS_SUCCESS == callBackInsertCreate.getAttErrorCode())
                    {
                        callBackInsertCreate = null;
                        Constant.Instance.CreateDB = 1;
                        TableMgr.SaveForEncrypt(true);
                    }
                    else if (Constant.STATUS_WATEING == callBackInsertCreate.getAttErrorCode())
                    {
                    }
                    else
                    {
                        // Stops further setup attempts for the rest of this object's life, since
                        // createError is not reset here.
                        createError = true;
                    }
                }
            }
        }
    }

	//for the Inn map tutorial_+_Level
	public void	Statr_GameScene_Tutorial()
    {
		// Camp 1 and camp 2 pick their tutorial scenes. Any other camp keeps whatever
		// LoadingMgr.sceneName held before. LoadingUIScene is loaded with that name set for it.
		isTutorial = true;

		if(1 == Constant.Instance.userCamp){
			LoadingMgr.sceneName = LoadingMgr.SCENE_C_TUTORIAL;
		}else if(2 == Constant.Instance.userCamp){
			LoadingMgr.sceneName = LoadingMgr.SCENE_A_TUTORIAL;
		}

		SceneManager.LoadScene("LoadingUIScene");

	}

	public void Share(){
		// Does nothing while WaitPopup.state is Share, the state GoShare sets when it opens popup
		// 24.
		if(WaitPopup.state != WaitPopup.STATE.Share){
			// Slot 3 is the one-time reward for sharing.
			Add2Gold(3);
        	if(Constant.isWeb){
        		FBShare.ShareBrag();
            }else{
    			// Android path: builds an ACTION_SEND text intent with this message and the
    			// redirect URL, and starts it from Unity's current activity.
    			string linkMsg = "AIR FIGHTER: PILOT - Hey! I am playing Air Fighter. Come play with me!\n" + Constant.Instance.shareRedirectURL;
    			
    			// get our intent ready to share
    			AndroidJavaClass jclass = new AndroidJavaClass("android.content.Intent");
    			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
    			intentObject.Call<AndroidJavaObject>("setAction", jclass.GetStatic<string>("ACTION_SEND"));
    			
    			// add the message
    			intentObject.Call<AndroidJavaObject>("putExtra", jclass.GetStatic<string>("EXTRA_TEXT"), linkMsg);
    			
    			// set the type of content
    			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
    			
    			// get the current activity
    			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
    			
    			// start the activity (showing the share panel)
    			currentActivity.Call("startActivity", intentObject);
            }
        }
    }

    public void GoShare()
    {
        if (WaitPopup.state != WaitPopup.STATE.Share)
        {
            WaitPopup.state = WaitPopup.STATE.Share;
            CreatePopup(24);
        }
    }
	private void Add2Gold(int idx){
		// Each idx is a one-time flag: 0 Facebook, 1 Twitter, 2 the video button, 3 share. The
		// flag is set before the 2 gold is added, so a second call with the same idx does nothing.
		// The server response is not polled; the local save follows.
		if(!Constant.Instance.isUserUp(idx)){
			Constant.Instance.SetUserUp(idx, true);
			Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM, (Constant.Instance.userGold + 2));
			const string methodName = "UpdateDocumentByKeyValue";
			JSONClass jsonData = new JSONClass ();
			jsonData.Add ("ver", Constant.Instance.APP_VERSION);
			jsonData.Add ("dbName", Constant.Instance.dbName);
			jsonData.Add ("collection", Constant.Instance.USER_COLLECTION);
			jsonData.Add ("user", Constant.Instance.GetUserStr ());
			
			customCodeService = sp.BuildCustomCodeService ();
            customCodeService.RunJavaCode(methodName, jsonData, new CustomCodeResponseUpdateDocumentByKeyValue());

			TableMgr.SaveForEncrypt(true);
		}
	}

	public void GoFacebook(){
		// Web builds do nothing here and grant no reward.
		if(Constant.isWeb){
        }else{
			Add2Gold(0);
			TagMgr.pushAndroid.CallAndroidAPIFacebookOpen(Constant.Instance.facebookURL);
		}
	}

	public void GoTweeter(){
		if(Constant.isWeb){

        }else{
			Add2Gold(1);
			TagMgr.pushAndroid.CallAndroidAPITweeterOpen(Constant.Instance.twitterURL);
		}
	}

	public void GoYoubube(){
		if(Constant.isWeb){

        }else{
			Add2Gold(2);
			TagMgr.pushAndroid.CallAndroidAPIYoububeOpen(Constant.Instance.unityAD);
		}
	}
    #region loading

    /// <summary>
    /// Builds the panel layout after Start or OnEnable. First play shows only the tap-to-play
    /// prompt; otherwise the static state picks the panels.
    /// </summary>
    void Loading()
    {
        //새로운 이벤트 관리자 인식
        if(null == TagMgr.MyGoogleIABEventListener)
        {
            Instantiate(this.GoogleIABEventListener);
        }

        //튜토리얼
        if (Constant.Instance.isFirstPlay)
        {
            FirstPlayTapToPlay.SetActive(true);
            SMGO.SetActive(false);
            AllOff();
        }else
        {
            switch (state)
            {
                case STATE.Main:
                    Main_SetActive(true);
                    break;

                case STATE.MissionInfo:
                    MissionEp_SetActive(false);
                    MissionInfo_SetActive(true);
                    Main_SetActive(false);
                    break;

                case STATE.MissionEp:
                    Main_SetActive(false);
                    MissionInfo_SetActive(false);
                    MissionEp_SetActive(true);
            		CustomMission_SetActive(false);
                    Store_SetActive(false);
                    break;

                case STATE.Custom:
                    CustomMission_SetActive(true);
                    Main_SetActive(false);
                    break;

                default:
                    break;
            }
        }
    }

    public void AllOff()
    {
        // Coin, Cash and Option call AllOff only when turned on, so these false calls do not
        // recurse. TechLab is not among the panels switched off.
        Main_SetActive(false);
        if (null != TagMgr.MissionInfoCtl)
            MissionInfo_SetActive(false);
        MissionEp_SetActive(false);
        CustomMission_SetActive(false);
        Store_SetActive(false);
        Coin_SetActive(false);
        Cash_SetActive(false);
        Option_SetActive(false);
        Profile_SetActive(false);
        Rank_SetActive(false);
		CampChoice_SetActive(false);
    }

    public void Main_SetActive(bool b)
    {
        // Turning main on also shows the update notice for a new version, brings back the idle
        // lobby airplane with the pivot reset to -1, and tries an interstitial once loading is
        // complete and InMobi is configured. Turning it off leaves the notice and airplane as they
        // are.
        main.SetActive(b);
        if (b)
        {
			if(Constant.Instance.isNewVersion){
				PleaseUpdateNewVersion.SetActive(true);
			}
            if (!TagMgr.AirplaneCtl.gameObject.activeSelf)
            {
                TagMgr.AirplaneCtl.gameObject.SetActive(true);
                TagMgr.AirplaneCtl.PlayAniIdle();
                TagMgr.MainPivot.SetOnOff(-1);
            }			

			// String != compares by value, so "none" turns the interstitial off.
			if(TagMgr.GameMgr.bLoadingCpmplete && "none" != Constant.Instance.InmobiAppID)
            {
				Inmobi_Load();
			}
        }
    }

    public void MissionInfo_SetActive(bool b)
    {
        // Passing true includes inactive children, which lets the panel be found while hidden.
        GetComponentInChildren<MissionInfoCtl>(true).gameObject.SetActive(b);
    }

    public void MissionEp_SetActive(bool b)
    {
        GetComponentInChildren<EpisodeCtl>(true).gameObject.SetActive(b);
    }

	public void CustomMission_SetActive(bool b)
	{
		GetComponentInChildren<CustomCtl>(true).gameObject.SetActive(b);
	}

    public void Store_SetActive(bool b)
    {
        store_01.SetActive(b);

    }

    public void Coin_SetActive(bool b)
    {
        // Coin and Cash share store_02; the caller picks the list through UIGrid_G and UIGrid_M.
        if (b)
            AllOff();
        store_02.SetActive(b);
    }

    public void Cash_SetActive(bool b)
    {
        if (b)
            AllOff();
        store_02.SetActive(b);
    }

    public void Option_SetActive(bool b)
    {
        if (b)
            AllOff();
        option.SetActive(b);
    }

    public void TechLab_SetActive(bool b)
    {
        TechLab.SetActive(b);
    }

    public void Profile_SetActive(bool b)
    {
        Profile.SetActive(b);
    }

    public void Rank_SetActive(bool b)
    {
        Rank.SetActive(b);
    }

	public void Choice_Camp_Pop_OK()
	{
		// Stores 2 and persists it through SaveForPrefs.
		TableMgr.choice_camp_pop = 2;
		TableMgr.SaveForPrefs (); 
	}

	public void CampChoice_SetActive(bool b)
	{
		GetComponentInChildren<CampChoice>(true).gameObject.SetActive(b);
	}
    //Main
    public void Main_GoMissionEp()
    {
        Main_SetActive(false);
        MissionEp_SetActive(true);
    }

    public void Main_GoStore()
    {
        if (null != TagMgr.AirplaneCtl) // airplane parts on/off
        {
            Main_SetActive(false);
            Store_SetActive(true);
            // The lobby airplane is hidden in the store, where the pivot shows the selected
            // fighter.
            TagMgr.AirplaneCtl.gameObject.SetActive(false);
            // The gold store leaves its pack index in selectidx: the store opens on the fighter flown.
            StoreCtl.selectidx = MainPivot.selectIdx;
            TagMgr.MainPivot.SetOnOff(StoreCtl.selectidx);
        }
    }

    public void Main_GoCoin()
    {
        Main_SetActive(false);
        TechLab_SetActive(false);
        Coin_SetActive(true);
        // Coin shows the UIGrid_M list; Cash below shows UIGrid_G.
        UIGrid_G.SetActive(false);
        UIGrid_M.SetActive(true);
    }

    public void Main_GoCash()
    {
        Main_SetActive(false);
        TechLab_SetActive(false);
        Cash_SetActive(true);
        UIGrid_G.SetActive(true);
        UIGrid_M.SetActive(false);
    }

    public void Main_GoOption()
    {
        Main_SetActive(false);
        TechLab_SetActive(false);
        Option_SetActive(true);
    }

    public void Main_GoProfile()
    {
        Main_SetActive(false);
		Profile_SetActive(true);
    }
    
	public void Main_GoCallHome(){
		if(Constant.isWeb){
        }else{
			TagMgr.pushAndroid.CallAndroidAPICallPlayGoogleURL();
        }
    }

	public void Main_GoCallMarket(){
		TagMgr.pushAndroid.CallAndroidAPIMarketVelrovo();
	}

	public void Main_GoTechLab()
    {        
        Main_SetActive(false);
		TechLab_SetActive(true);
	}

	public void Main_GoCampChoice()
	{
		CampChoice_SetActive(true);
	}
    public void Main_Left()
    {}

    public void Main_Right()
    {}

    // MissionEp Scene is Select Episode
    public void MissionEp_GoMain()
    {
        MissionEp_SetActive(false);
        Main_SetActive(true);
    }

    public void MissionEp_GoMissionInfo()
    {        
        // Saved so that a return from a flight reopens mission info.
        state = STATE.MissionInfo;
        MissionEp_SetActive(false);
        MissionInfo_SetActive(true);
    }

    public void MissionEp_GoCustomMission()
    {
        state = STATE.Custom;
        MissionEp_SetActive(false);
        CustomMission_SetActive(true);

        TagMgr.CustomCtl.Init();
    }

    // MissionInfo Scene is Mission Difficult
    public void MissionInfo_GoEp()
    {
        MissionInfo_SetActive(false);
        MissionEp_SetActive(true);
    }

    public void MissionInfo_StartMission()
    {
        // Starts only when the selected mission entry is not negative.
        if(EpisodeCtl.missionIdx[MissionInfoCtl.mSelectIdx] > -1)
        {
            CustomOnClick.isCustomMission = false;
            LoadingMgr.sceneName = LoadingMgr.SCENE_GAME;
            SceneManager.LoadScene("LoadingUIScene");
        }
    }

    // CustomMission Scene
    public void CustomMission_GoMissionEp()
    {
        CustomMission_SetActive(false);
        MissionEp_SetActive(true);
    }

    // Store Scene Go Main
    public void Store_GoMain()
    {
        Store_SetActive(false);
        Main_SetActive(true);
    }

    public void Coin_GoMain()
    {
        Coin_SetActive(false);
        Cash_SetActive(false);
        Main_SetActive(true);
    }

    public void Cash_GoMain()
    {
        Cash_SetActive(false);
        Coin_SetActive(false);
        Main_SetActive(true);
    }
    // Option Scene Go Main
    public void Option_GoMain()
    {
        // Saves settings before leaving the option panel.
        TableMgr.SaveForPrefs();
        Option_SetActive(false);
        Main_SetActive(true);
    }
    // TechLab Scene Go Main
    public void TechLab_GoMain()
    {
        TechLab_SetActive(false);
        Main_SetActive(true);
    }
    //Profile
    public void Profile_GoMain()
    {
        Profile_SetActive(false);
        Main_SetActive(true);
    }
    //Rank
    public void Rank_GoMain()
    {
        allRank.SetActive(false);
        nationRank.SetActive(false);
        nationMyRank.SetActive(false);
        facebookFrandRank.SetActive(false);
        Rank_SetActive(false);
        Main_SetActive(true);
    }

    public void Rank_GoAllRank()
    {
        allRank.SetActive(true);
        nationRank.SetActive(false);
        nationMyRank.SetActive(false);
        facebookFrandRank.SetActive(false);

        Constant.Instance.CheckConnect();
        if (Constant.Instance.isConnect)
        {
            AllRank();
        }else
        {
            CreatePopup(23);
        }

    }
    public void FacebookRank()
    {
        bool isReUpdate = false;
        if (null != TagMgr.FacebookMgr)
        {
            if (null != TagMgr.RankingFacebookCtl)
            {
                TagMgr.RankingFacebookCtl.myRank.text = "1";
                TagMgr.RankingFacebookCtl.myScore.text = Constant.Instance.userBP.ToString("#,###");
                TagMgr.RankingFacebookCtl.myNickName.text = Constant.Instance.userNick;
            }
            List<object> scores = TagMgr.FacebookMgr.Scores;
            if (TagMgr.FacebookMgr.ScoresReady && scores.Count > 0)
            {
                TableMgr.NewTopFly(scores.Count);
                for (int i = 0; i < scores.Count; i++)
                {
                    if (i >= 50)
                        break;
                    Dictionary<string, object> entry = (Dictionary<string, object>)scores[i];
                    Dictionary<string, object> user = (Dictionary<string, object>)entry["user"];
                    // Only the first word of the Facebook name is shown.
                    string name = ((string)user["name"]).Split(' ')[0];
                    int bp = GraphUtil.GetScoreFromEntry(entry);
                    string fID = (string)user["id"];

                    if (null != TagMgr.RankingFacebookCtl)
                    {
                        if (fID.Equals(AccessToken.CurrentAccessToken.UserId))
                        {
                            TagMgr.RankingFacebookCtl.myRank.text = (i + 1).ToString("#,###");
                            TagMgr.RankingFacebookCtl.myScore.text = bp.ToString("#,###");
                            TagMgr.RankingFacebookCtl.myNickName.text = name;
                        }
                    }

                    Texture img;

                    // On a miss, TryGetValue sets img to null, which the next check catches.
                    if (TagMgr.FacebookMgr.FriendImages.TryGetValue(fID, out img))
                    {

                    }

                    if (null == img)
                    {
                        // Shows a placeholder and schedules another pass 1.3 seconds later; passes
                        // repeat until every friend image has loaded.
                        isReUpdate = true;
                        img = TagMgr.FacebookMgr.nonProfile;
                    }

                    if (null != TagMgr.RankingFacebookCtl)
                    {
                        TagMgr.RankingFacebookCtl.rankOnClick[i].SetText(i + 1, bp, name, "KOR", img);
                    }
                    TableMgr.AddTopFly(i, name, bp, img, fID, 0);
                }
            }
            // Hidden even when scores were not ready, so the tab then shows only my own row.
            facebookFrandRankLoading.SetActive(false);
            if (isReUpdate)
            {
                Invoke("FacebookRank", 1.3f);
            }
        }
    }

    public void Rank_GoFacebookRank()
    {
        allRank.SetActive(false);
        nationRank.SetActive(false);
        nationMyRank.SetActive(false);
        facebookFrandRank.SetActive(true);

        Constant.Instance.CheckConnect();
        if (Constant.Instance.isConnect)
        {
            // Logged in, the board refreshes after 1.3 seconds; otherwise only a login starts.
            if (FB.IsLoggedIn){
                Invoke("FacebookRank", 1.3f);
            }else
            {
                TagMgr.FacebookMgr.LogIn();
            }
        }
        else
        {
            CreatePopup(23);
        }


    }

    #region scorePart
    void AllRank()
    {
        // The week's board name, rankName plus NowWeekRankName(), serves as both key and value of
        // the rank document and as the scoreboard name for my rank. Setting the counter to 1
        // blocks repeat requests until Init.
        if (isAllRankUpdate == 0)
        {
            isAllRankUpdate = 1;
            storageService = sp.BuildStorageService();
			storageService.FindDocumentByKeyValue (Constant.Instance.dbName, Constant.Instance.RANK_COLLECTION, Constant.Instance.rankName + Constant.Instance.NowWeekRankName(), Constant.Instance.rankName + Constant.Instance.NowWeekRankName(), callBackAllRank = new StorageResponseRankAll ());
            //myRank
            scoreBoardService = sp.BuildScoreBoardService();
			scoreBoardService.GetUserRanking(Constant.Instance.rankName + Constant.Instance.NowWeekRankName(), Constant.Instance.userName, callBackMyRank = new ScoreBoardResponseMyRank());
        }
    }

    public void Main_GoRank()
    {
        TechLab_SetActive(false);
        Coin_SetActive(false);
        UIGrid_G.SetActive(false);
        UIGrid_M.SetActive(false);
        option.SetActive(false);
        Main_SetActive(false);
        Rank_SetActive(true);
        allRank.SetActive(true);
        nationRank.SetActive(false);
        nationMyRank.SetActive(false);
        facebookFrandRank.SetActive(false);
        Profile_SetActive(false);
        Store_SetActive(false);

        Constant.Instance.CheckConnect();
        if (Constant.Instance.isConnect)
        {
            AllRank();
        }
        else
        {
            CreatePopup(23);
        }
    }

    void NationRank(){
        if (isNationRankUpdate == 0)
        {
            isNationRankUpdate = 1;
            storageService = sp.BuildStorageService();
            // The nation board uses "ww1-nation-rank" plus the week. My rank is looked up by
            // userLan rather than userName.
            storageService.FindDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.RANK_COLLECTION, "ww1-nation-rank" + Constant.Instance.NowWeekRankName(), "ww1-nation-rank" + Constant.Instance.NowWeekRankName(), callBackNationRank = new StorageResponseNationRank());
            //myRank
            scoreBoardService = sp.BuildScoreBoardService();
			scoreBoardService.GetUserRanking("ww1-nation-rank" + Constant.Instance.NowWeekRankName(), Constant.Instance.userLan, callBackNationMyRank = new ScoreBoardResponseNationMyRank());
        }
    }

    public void Rank_GoNationRank()
    {
        allRank.SetActive(false);
        nationRank.SetActive(true);
        nationMyRank.SetActive(false);
        facebookFrandRank.SetActive(false);

        Constant.Instance.CheckConnect();
        if (Constant.Instance.isConnect)
        {
            NationRank();
        }
        else
        {
            CreatePopup(23);
        }
    }

    void NationMyRank()
    {
        if (isNationUpdate == 0)
        {
            isNationUpdate = 1;

			storageService = sp.BuildStorageService();
			// The country board is named by userLan plus the week, and my rank there is looked up
			// by userName.
			storageService.FindDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.RANK_COLLECTION, Constant.Instance.userLan + Constant.Instance.NowWeekRankName(), Constant.Instance.userLan + Constant.Instance.NowWeekRankName(), callBackContryRank = new StorageResponseContryRank());
			//myRank
			scoreBoardService = sp.BuildScoreBoardService();
			scoreBoardService.GetUserRanking(Constant.Instance.userLan + Constant.Instance.NowWeekRankName(), Constant.Instance.userName, callBackContryMyRank = new ScoreBoardResponseContryMyRank());
        }
    }

    public void Rank_GoNationMyRank()
    {
        allRank.SetActive(false);
        nationRank.SetActive(false);
        nationMyRank.SetActive(true);
        facebookFrandRank.SetActive(false);

        Constant.Instance.CheckConnect();
        if (Constant.Instance.isConnect)
        {
            NationMyRank();
        }
        else
        {
            CreatePopup(23);
        }
    }
    #endregion
    #endregion
    #region lobby

    public void TouchScreen_GameStar()
    {
        if (null != TagMgr.MainUIMgr)
        {
            // A release within 10 pixels of the press is a tap. A larger move is a drag and only
            // clears the press position, which the next press overwrites.
            mousePosUp = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            float dist = Vector2.Distance(mousePosDown, mousePosUp);
            if (dist < 10){            
	            RaycastHit _hit = new RaycastHit();
	            Ray _ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	            // Outside first play, a tap whose ray hits an airplane-tagged object opens the
	            // store with a click sound.
	            if (!Constant.Instance.isFirstPlay && Physics.Raycast(_ray.origin, _ray.direction, out _hit ) 
	                && TagMgr.isAirplane(_hit.transform.gameObject.tag))
	            {
	                NGUITools.PlaySound(storeClick, 0.3f, 1f);
	                Main_GoStore();
	            }
	            else
	            {
	                // Any other tap starts a flight. Init runs before this object is disabled, so
	                // rank data is fetched fresh on return. The game UI then takes over and the
	                // game unpauses.
	                TagMgr.AirplaneCtl.InitUpgrade();
	                MapMgr.Instance.GameStart();
	                TagMgr.MainUIMgr.Init();
					TagMgr.MainUIMgr.gameObject.SetActive(false);
					TagMgr.GameUIMgr.gameObject.SetActive(true);
					TagMgr.GameUIMgr.inGame.SetActive(true);
					TagMgr.GameUIMgr.InitBoosterBtn();
					TagMgr.GameUIMgr.CheckHlepEnable();
					TagMgr.GameMgr.isPause = false;
					TagMgr.SoundMgr.PlaySoundMotor();
	            }
            }else{
                mousePosDown = Vector2.zero;
            }
        }
    }
    #endregion
}
