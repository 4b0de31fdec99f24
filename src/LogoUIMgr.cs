/*
 * Runs the startup sequence as a per-frame state machine in LateUpdate, keyed on the type field.
 * Start sets up Play Games, the App42 ServiceAPI and push, then the machine idles in AgreedWait,
 * or in LoginFacebook on web. AgreedNext, CheckAndroidAgreed or a Facebook token moves it on to
 * PURPLE. From there it waits DelayTime, then authenticates with App42, creating the user on the
 * listed error codes. It then finds or inserts the user document, runs the AppVersionCheck custom
 * code, writes the user back and loads LoadingUIScene. Each request stores a fresh response object
 * that the next state polls every frame, and any other failure jumps to LoadingUIScene and parks
 * in CNT.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using com.shephertz.app42.paas.sdk.csharp;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using Facebook.Unity;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using SimpleJSON;
using UnityEngine.SocialPlatforms;
using AssemblyCSharp;

public class LogoUIMgr : MonoBehaviour {

	/// <summary>
	/// Values from Agreed to CNT count up from 0 in order, while the request states and the two
	/// wait states carry explicit larger values. Agreed and AgreedWait do no work in LateUpdate, so
	/// the machine idles in them until a public method changes type.
	/// </summary>
	public enum LOGO_TYPE {
		Agreed,
		GOOGLE,
		PURPLE,
		FEEL,
		GOOGLE_PLAY,
		Authenticate,
		AppVersionCheck,
		AccountLocked,
		CheckDB, 
		LoginFacebook,
		CNT,
		CreateUser			= 101,
		InsertDB			= 102,
		FindDB				= 105,
		GOOGLE_PLAY_LOGIN	= 1000,
		AgreedWait			= 20000
	}

	public LOGO_TYPE type								= LOGO_TYPE.GOOGLE;

	public  float    DelayTime							= 1.5f;
	/// <summary>
	/// Holds a copy of the Inspector DelayTime taken in Start, used to restart the countdown after
	/// the GOOGLE and PURPLE logo phases.
	/// </summary>
	private float    DelayTimeBackup						= 0; 
	public  GameObject googleLogo;
	public  GameObject purple;
	public  GameObject feel;
	public  GameObject LoadingTitle;
	public  Transform loadingBar;

	public GameObject _Popup;								// 팝업 UI
	public GameObject _WaitPopup;							// 대기 팝업 UI
	public Transform Anchor;

	public GameObject mark_icon;

	private float m_fElapsedTimer						= 0;
	private Constant cons								= Constant.Instance;
	/// <summary>
	/// Every wait popup made by CreateWaitPopup is pushed here, so the most recent one is on top.
	/// </summary>
	[NonSerialized] public Stack	waitPopup			= new Stack();

	private ServiceAPI sp;
	private UserService userService;
	private UserResponseAuthenticate callBackAuthenticate;
	private UserResponseCreate callBackCreate;
	private StorageService storageService;
	private StorageResponseInsert callBackInsert;
	private StorageResponseFindDocumentKeyValue callBackFindDocumentByKeyValue;
	private CustomCodeService customCodeService;
	private CustomCodeResponseAppVersionCheck callBackCustomCodeResponseAppVersionCheck;

	/// <summary>
	/// This is the sign-in watchdog: Authenticate sets the flag and a 15-second budget that
	/// LateUpdate counts down.
	/// </summary>
	private bool isAuthenticate 						= false;
	private float authentTime							= 15;
	/// <summary>
	/// Once this is true, LateUpdate returns before the switch, so no state runs again.
	/// </summary>
	private bool isMainMenuLoading						= false;

	public GameObject loginFacebookBtn;
	public UILabel tsetFBID;


	void Awake() {
		// The device ID is the default account name; iOS_Authenticate or the Facebook state can
		// replace it before Authenticate uses it.
		cons.userName = SystemInfo.deviceUniqueIdentifier;
	}

	void Start () {

		if (Constant.isWeb) 
		{
			Application.targetFrameRate = 60;
		} 
		else 
		{
			Application.targetFrameRate = 30;
		}

		// Only the first instance registered in TagMgr runs the setup below.
		if (TagMgr.LogoUIMgr == null) {
			TagMgr.LogoUIMgr = this;

			TableMgr.LoadForPrefs();

			googleLogo.SetActive(false);
			purple.SetActive(false);
			feel.SetActive(false);
			LoadingTitle.SetActive(false);
			                      
			DelayTimeBackup     = DelayTime;
			// AgreedWait has no case in LateUpdate, so nothing advances until AgreedNext or
			// CheckAndroidAgreed sets PURPLE.
			type                = LOGO_TYPE.AgreedWait;

			// 폰트 깨짐 방지
			purple.SetActive(true);
			loadingBar.gameObject.SetActive(false);

			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration
				.Builder ()
					.EnableDeprecatedCloudSave ()
					.EnableSavedGames () 
					.Build ();

			// The configuration is passed in before Activate installs PlayGamesPlatform as the
			// active Social platform.
			PlayGamesPlatform.InitializeInstance (config);
			PlayGamesPlatform.Activate ();

			sp = new ServiceAPI(Constant.Instance.apiKey,Constant.Instance.secretKey);
			GoogleAnalyticsV3.instance.LogScreen ("LogoUIMgr");

			// 푸쉬 초기화
			GameObject pushObj = new GameObject ("pushObj");
			TagMgr.pushAndroid = pushObj.AddComponent<PushNotificationAndroid>();
			// DontDestroyOnLoad keeps the push object alive across the switch to LoadingUIScene,
			// so the object TagMgr.pushAndroid points to survives.
			DontDestroyOnLoad (pushObj);

			if (TagMgr.pushAndroid != null) {
				TagMgr.pushAndroid.CallAndroidAPIGetCountry();
				TagMgr.pushAndroid.CallAndroidAPIGetAccount();
				TagMgr.pushAndroid.CallAndroidAPIGetMobileCountryCode();
			}

			if (Constant.isWeb) 
			{
				LoadingTitle.SetActive(true);

				loginFacebookBtn.SetActive(true);
				// On web, waiting for a Facebook login replaces the agreement wait; the
				// LoginFacebook state polls the token each frame.
				type = LOGO_TYPE.LoginFacebook;
			}
		}
	}

	/*
	** 페이스북 로긴
	**
	*/

	public void LoginFacebook() {
		// A login starts only when none exists and a FacebookMgr is registered; its result is
		// picked up by the LoginFacebook state, not here.
		if (Facebook.Unity.FB.IsLoggedIn == false) 
		{
			if (TagMgr.FacebookMgr != null) 
			{
				TagMgr.FacebookMgr.LogIn (); 
			}
		}
	}
	public void CheckAndroidAgreed() {
		type = LOGO_TYPE.PURPLE;
		mark_icon.SetActive(false); // 체크아이콘 삭제
	}

	public void AgreedNext() {
		purple.SetActive(true);
		type = LOGO_TYPE.PURPLE;
	}

	/* 팝업 생성
	** popupidx = 팝업 인덱스
	*/	
	public void	CreatePopup(int popupidx ) {
		// The popup is parented under Anchor and reset to its origin with identity rotation and
		// unit scale, so its placement does not depend on the prefab's own transform.
		GameObject game		= Instantiate(_Popup) as GameObject;
		game.transform.parent   = Anchor;
		game.transform.localPosition = Vector3.zero;		 // y 값 조절 
		game.transform.localRotation = Quaternion.identity;
		game.transform.localScale = Vector3.one;

		Popup popup 		= game.GetComponent<Popup>();
		popup.SetPopup( popupidx );
	}

	public void CreateWaitPopup() {
		GameObject game		= Instantiate(_WaitPopup) as GameObject;
		game.transform.parent   = Anchor;
		game.transform.localPosition = Vector3.zero;		 // y 값 조절 
		game.transform.localRotation = Quaternion.identity;
		game.transform.localScale = Vector3.one;
		waitPopup.Push (game);
	}

	private void iOS_Authenticate(bool success) {
		if (UnityEngine.Debug.isDebugBuild) Debug.Log("+++ iOS_Authenticate : " + success);
		if (success) {
			cons.userName = Social.localUser.id;
			cons.userName = cons.userName.Replace(":", string.Empty);		// 아이핸드폰은 id에 :를 포함한다. 서버에서는 :를 넣으면 에러가 발생

			if(Constant.Instance.userNick.Equals("iOS.noname")) {
				Constant.Instance.userNick = Social.localUser.userName;
			}

		}
		else {
			TagMgr.pushiOS.GetDeviceUniqueIdentifier();
		}
	}
	
	/// <summary>
	/// Does nothing when userName is empty and leaves type unchanged, so the calling state runs
	/// again on the next frame.
	/// </summary>
	private void Authenticate() {
		if (UnityEngine.Debug.isDebugBuild)	{
			UnityEngine.Debug.Log("===================================");
			UnityEngine.Debug.Log("UserName : " + cons.userName);
			UnityEngine.Debug.Log("UserNick : " + cons.userNick);
		}

		if (cons.userName != String.Empty) {
			userService 			 = sp.BuildUserService();
			userService.Authenticate (cons.userName, cons.password, (callBackAuthenticate = new UserResponseAuthenticate()) );
			loadingBar.gameObject.SetActive(true);
			isAuthenticate 			 = true;
			authentTime      		 = 15;
			type                     = LOGO_TYPE.Authenticate;
		}
	}

	/// <summary>
	/// On success, the GOOGLE_PLAY_LOGIN state waits 0.3 seconds before calling Authenticate; on
	/// failure the app quits.
	/// </summary>
	public void LoginCallBackGPGS(bool result) {
		if (result == true) {
			loadingBar.gameObject.SetActive(true);
			DelayTime                = 0.3f;
			type 					 = LOGO_TYPE.GOOGLE_PLAY_LOGIN;
		}
		else {
			Application.Quit();
		}
	}

	void LateUpdate () {

		if (UnityEngine.Debug.isDebugBuild) Debug.Log ("TYPE : " + type.ToString ()); 

		// isAuthenticate is cleared only here, so the 15-second budget covers the whole chain of
		// server steps after Authenticate, not just sign-in. For example, if sign-in takes 4
		// seconds and the version check is still pending at 15 seconds, the player goes to the
		// game scene.
		if (isAuthenticate)// 타임아웃
		{
			authentTime -= Time.deltaTime;
			if( authentTime < 0 )
			{
				LoadingMgr.sceneName                = LoadingMgr.SCENE_GAME;
				SceneManager.LoadScene("LoadingUIScene");

				type                				= LOGO_TYPE.CNT;
				isAuthenticate      				= false;
				isMainMenuLoading					= true;
			}
		}

		if (isMainMenuLoading) {
			return;
		}

		// Holds the error code polled from a response; only the request states assign it.
		var iState = -1;
		switch (type) 
		{
		case LOGO_TYPE.Agreed:							// 개인정보 보호 동의 화면
			break;
		case LOGO_TYPE.GOOGLE:
			// Logo Text
			DelayTime -= Time.deltaTime;
			if(DelayTime < 0) {
				cons.CheckConnect();
				googleLogo.SetActive(false);
				DelayTime            = DelayTimeBackup;
				LoadingTitle.SetActive(true);

				type                = LOGO_TYPE.GOOGLE_PLAY;
			}
			break;
		case LOGO_TYPE.PURPLE:
			// Logo Text
			DelayTime -= Time.deltaTime;
			// With the default 1.5 seconds at 30 fps, this countdown lasts about 45 frames before
			// the switch to GOOGLE_PLAY.
			if(DelayTime < 0) {
				cons.CheckConnect();
				purple.SetActive(false);
				DelayTime            = DelayTimeBackup;
				LoadingTitle.SetActive(true);

				type                = LOGO_TYPE.GOOGLE_PLAY;
			}
			break;
		case LOGO_TYPE.FEEL:
			// Logo Text
			DelayTime -= Time.deltaTime;
			if(DelayTime < 0) {
				cons.CheckConnect();
				feel.SetActive(false);
				LoadingTitle.SetActive(true);

				type                = LOGO_TYPE.GOOGLE_PLAY;
			}
			break;
		case LOGO_TYPE.GOOGLE_PLAY:
			cons.CheckConnect();
			loadingBar.gameObject.SetActive(true);
			// When offline, the player skips every server step and goes straight to the game
			// scene.
			if (cons.isConnect) {
				Authenticate();
			}
			else {
				LoadingMgr.sceneName                = LoadingMgr.SCENE_GAME;
				SceneManager.LoadScene("LoadingUIScene");
				type               = LOGO_TYPE.CNT;
			}
			break;
		case LOGO_TYPE.GOOGLE_PLAY_LOGIN:
			DelayTime -= Time.deltaTime;
			// Once DelayTime is negative, Authenticate is called every frame until it changes
			// type, which happens on the first call when userName is set.
			if(DelayTime < 0) {
				Authenticate();
			}
			break;
		case LOGO_TYPE.Authenticate:
			// STATUS_WATEING has an empty branch, so the same state polls the same response again
			// on the next frame.
			iState = callBackAuthenticate.getAttErrorCode();
			if(Constant.STATUS_SUCCESS == iState) {
				if (TagMgr.pushAndroid != null) {
					TagMgr.pushAndroid.RegisterForPush();
				}

				// A locked account shows popup 22 and skips the storage steps; AccountLocked then
				// loads the game scene on the next frame.
				if (Constant.Instance.IsAccountLocked) {
					if (UnityEngine.Debug.isDebugBuild) Debug.Log("Account Locked !!");
					CreatePopup(22);
					type                 = LOGO_TYPE.AccountLocked;
				}
				else {
					storageService 		 = sp.BuildStorageService ();
					storageService.FindDocumentByKeyValue(cons.dbName, cons.USER_COLLECTION, cons.userNameKey, Constant.Instance.userName, (callBackFindDocumentByKeyValue = new StorageResponseFindDocumentKeyValue()) );
					type                 = LOGO_TYPE.FindDB;
				}
			}
			else if (Constant.STATUS_WATEING == iState) {
			}
			else if (iState == 2000 || iState == 2002 || iState == 2006 || iState == 2009 || iState == 2010 || iState == 2011 || iState == 2012) {
				// These codes lead to creating the account with the same name and password, and
				// with an e-mail made from userName plus emailId, before the document lookup.
				userService 			 = sp.BuildUserService();
				userService.CreateUser (cons.userName, cons.password, cons.userName + cons.emailId, (callBackCreate = new UserResponseCreate()) );
				type                     = LOGO_TYPE.CreateUser;
			}
			else {
				LoadingMgr.sceneName                = LoadingMgr.SCENE_GAME;
				SceneManager.LoadScene("LoadingUIScene");
				type               = LOGO_TYPE.CNT;
			}

			if (UnityEngine.Debug.isDebugBuild) Debug.Log(iState);
			break;
		case LOGO_TYPE.CreateUser:
			if(Constant.STATUS_SUCCESS == callBackCreate.getAttErrorCode()) {
				if (TagMgr.pushAndroid != null) {
					TagMgr.pushAndroid.RegisterForPush();
				}

				storageService 		 = sp.BuildStorageService ();
				storageService.FindDocumentByKeyValue(cons.dbName, cons.USER_COLLECTION, cons.userNameKey, Constant.Instance.userName, (callBackFindDocumentByKeyValue = new StorageResponseFindDocumentKeyValue()) );
				type                 = LOGO_TYPE.FindDB;
			}
			else if (Constant.STATUS_WATEING == callBackCreate.getAttErrorCode()) {
			}
			else {
				LoadingMgr.sceneName                = LoadingMgr.SCENE_GAME;
				SceneManager.LoadScene("LoadingUIScene");
				type               = LOGO_TYPE.CNT;
			}

			if (UnityEngine.Debug.isDebugBuild) Debug.Log(callBackCreate.getAttErrorCode());
			break;
		case LOGO_TYPE.InsertDB:
			if(Constant.STATUS_SUCCESS == callBackInsert.getAttErrorCode()) {
				storageService 		 = sp.BuildStorageService ();
				storageService.FindDocumentByKeyValue(cons.dbName, cons.USER_COLLECTION, cons.userNameKey, Constant.Instance.userName, (callBackFindDocumentByKeyValue = new StorageResponseFindDocumentKeyValue()) );
				type                 = LOGO_TYPE.FindDB;
			}
			else if (Constant.STATUS_WATEING == callBackInsert.getAttErrorCode()) {
			}
			else {
				LoadingMgr.sceneName                = LoadingMgr.SCENE_GAME;
				SceneManager.LoadScene("LoadingUIScene");
				type               = LOGO_TYPE.CNT;
			}

			if (UnityEngine.Debug.isDebugBuild) Debug.Log(callBackInsert.getAttErrorCode());
			break;
		case LOGO_TYPE.FindDB:
			iState = callBackFindDocumentByKeyValue.getAttErrorCode();
			// A pending local change takes priority over the lookup result: the document is
			// overwritten, and InsertDB searches again on success, so this state runs a second
			// time with the flag now cleared.
			if (cons.isUserDataUpdate) {
				storageService 		 = sp.BuildStorageService ();
				storageService.UpdateDocumentByKeyValue(cons.dbName, cons.USER_COLLECTION, cons.userNameKey, cons.userName, cons.GetUserStr(), (callBackInsert = new StorageResponseInsert()) );
				type                 = LOGO_TYPE.InsertDB;
				cons.isUserDataUpdate = false;
			}
			else if(Constant.STATUS_SUCCESS == iState) {
				string customCodeName = "AppVersionCheck";
				JSONClass jsonBody = new JSONClass();
				jsonBody.Add(cons.APP_VERSION_KEY, cons.APP_VERSION);
				jsonBody.Add("User", cons.GetUserStr());
				if (UnityEngine.Debug.isDebugBuild) Debug.Log(jsonBody.ToString());

				customCodeService 	 = sp.BuildCustomCodeService();
				customCodeService.RunJavaCode(customCodeName, jsonBody, (callBackCustomCodeResponseAppVersionCheck = new CustomCodeResponseAppVersionCheck()) );
				type                 = LOGO_TYPE.AppVersionCheck;
			}
			else if (Constant.STATUS_WATEING == iState) {
			}
			else if (iState == 2601) {
				cons.UserInit();
				storageService 		 = sp.BuildStorageService ();
				storageService.InsertJSONDocument(cons.dbName, cons.USER_COLLECTION, cons.GetUserStr(), (callBackInsert = new StorageResponseInsert()) );
				type                 = LOGO_TYPE.InsertDB;
			}
			else {
				LoadingMgr.sceneName                = LoadingMgr.SCENE_GAME;
				SceneManager.LoadScene("LoadingUIScene");
				type               = LOGO_TYPE.CNT;
			}

			if (UnityEngine.Debug.isDebugBuild) Debug.Log(iState);
			break;
		case LOGO_TYPE.AppVersionCheck:
			iState = callBackCustomCodeResponseAppVersionCheck.getAttErrorCode();
			if(Constant.STATUS_SUCCESS == iState) {

				// 캐시를 골드로 옮겨주기 !
				int userCashMigration = Constant.Instance.userGlodCS;
				TableMgr.LoadForDecrypt(false);
				if(userCashMigration > 0) {
					Constant.Instance.userGlodCS = 0;
					Constant.Instance.userGold += userCashMigration;
				}

				storageService 		 = sp.BuildStorageService ();
				storageService.UpdateDocumentByKeyValue(cons.dbName, cons.USER_COLLECTION, cons.userNameKey, cons.userName, cons.GetUserStr(), (callBackInsert = new StorageResponseInsert()) );
				// CheckDB polls callBackInsert for this update, the same field that InsertDB
				// reads.
				type                 = LOGO_TYPE.CheckDB;
			}
			else if (Constant.STATUS_WATEING == iState) {
			}
			else {
				LoadingMgr.sceneName                = LoadingMgr.SCENE_GAME;
				SceneManager.LoadScene("LoadingUIScene");
				type               = LOGO_TYPE.CNT;
			}

			break;
		case LOGO_TYPE.AccountLocked:
			LoadingMgr.sceneName                = LoadingMgr.SCENE_GAME;
			SceneManager.LoadScene("LoadingUIScene");
			type               = LOGO_TYPE.CNT;
			break;
		case LOGO_TYPE.CheckDB:
			iState = callBackInsert.getAttErrorCode();
			if(Constant.STATUS_SUCCESS == iState) {
				// Marks the local data as created and saves it encrypted before leaving for the
				// game scene.
				cons.CreateDB = 1;
				TableMgr.SaveForEncrypt(true);

				LoadingMgr.sceneName                = LoadingMgr.SCENE_GAME;
				SceneManager.LoadScene("LoadingUIScene");
			}
			else if (Constant.STATUS_WATEING == iState) {
			}
			else {
				LoadingMgr.sceneName                = LoadingMgr.SCENE_GAME;
				SceneManager.LoadScene("LoadingUIScene");
				type               = LOGO_TYPE.CNT;
			}

			if (UnityEngine.Debug.isDebugBuild) Debug.Log(iState);
			break;
		case LOGO_TYPE.CNT:
			break;
		case LOGO_TYPE.LoginFacebook:

			// All four checks must hold before UserId is read; until then this state just waits.
			if (Facebook.Unity.FB.IsLoggedIn && Facebook.Unity.FB.IsInitialized &&
				Facebook.Unity.AccessToken.CurrentAccessToken != null &&
				Facebook.Unity.AccessToken.CurrentAccessToken.UserId != null)
				{
					// The Facebook user ID becomes the account name used by Authenticate,
					// replacing the device ID set in Awake.
					cons.userName = Facebook.Unity.AccessToken.CurrentAccessToken.UserId;
					loginFacebookBtn.SetActive(false);
					type = LOGO_TYPE.PURPLE;
				}
			break;
		}
	}
}
