/*
 * Holds the game's shared settings and the current player's profile in one lazily created
 * singleton, reached through Instance. UserInit copies the profile fields into a JSON document,
 * and GetUser and GetUserStr call it again each time. SetUserStr loads a saved profile string back
 * into the fields. Upgrade progress lives in the userUp string, one character per slot, where
 * letters stand for levels through INT_TO_CHAR and CHAR_TO_INT and 'O' or 'X' act as on/off flags.
 * The stat methods turn those levels into totals from TableMgr.upgrade_Info. The weekly best score
 * is kept in PlayerPrefs under a key named after the current UTC Monday.
 */
using System;

using SimpleJSON;

using Facebook.Unity;


namespace AssemblyCSharp
{
	public class Constant
	{	
		/// <summary>
		/// Positions in the userUp string. idxSpeed, idxMagnet and idxShiled also stand for the
		/// numbers 10, 11 and 12 inside INT_TO_CHAR and CHAR_TO_INT, so changing them also changes
		/// that letter mapping.
		/// </summary>
		public const int idxHP = 6;
		public const int idxGun = 7;
		public const int idxRocket = 8;
		public const int idxBomb = 9;
        public const int idxSpeed = 10;
        public const int idxMagnet = 11;
        public const int idxShiled = 12;

        /// <summary>
        /// Created on the first read of Instance; the constructor is private, so no other copy can
        /// be made.
        /// </summary>
        static Constant instance;

		/// <summary>
		/// JSON image of the profile, rebuilt from the fields by UserInit and replaced by
		/// SetUserStr.
		/// </summary>
		JSONObject userDataMgr;

		/// <summary>
		/// JSON keys under which each profile field is written by UserInit and read by SetUserStr.
		/// </summary>
		public string userAirplaneIdxKey = "AIR";
		public string userUpKey = "UP";
		public string userLanKey = "Lan";
		public string userFreeADKey = "AD";
        public string userGoldCSKey = "goldcs";

		public string userFBKey = "FBID";
		public string userNameKey = "UUID";
		public string userBPKey = "bp";
		public string userGroupKey = "group";
		public string userCampKey = "camp";
		public string userMKey = "m";
		public string userGoldKey = "gold";
		public string userNickKey = "nick";
		
		/// <summary>
		/// Set by SetUserStr when any expected key is missing from the loaded profile; nothing in
		/// this class clears it.
		/// </summary>
		public bool isUserDataUpdate = false;
		public bool isNewVersion = false;

		public bool isFirstPlay = false;

		public int APP_VERSION = 6;
		public string APP_VER_DISPLAY = "AIR FIGHTER: PILOT v1.0.3 ";

		public string playGoogleURL = "https://play.google.com/store/apps/details?id=com.examplestudio.airfighter_pilot";
		public string facebookURL = "https://www.facebook.com/examplestudio";
		public string GOOGLE_AD_ID_AD = "<ADMOB_AD_UNIT_ID>";
		public string GOOGLE_AD_ID_RESULT = "none";
		public string unityAD = "https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID";
		public string InmobiAppID = "none";
		public string InmobiMain = "none";
		public string AdColonyAppID = "none";
		public string AdColonyZoneID1 = "<ADCOLONY_ZONE_ID_1>";
		public string AdColonyZoneID2 = "<ADCOLONY_ZONE_ID_2>";
		public string AdColonyZoneID3 = "<ADCOLONY_ZONE_ID_3>";
		public string shareRedirectURL = "http://www.examplestudio.example/pilotapp.php";
		public string sharePhotoURL = "http://www.examplestudio.example/ssl/lun_icon.png";
		public string twitterURL = "https://twitter.com/examplestudio";

		public string APP_VERSION_KEY = "APP_VER";
		public string playGoogleURLKey = "URL";
		public string facebookURLKey = "facebookURL";
		public string apiKey = "<APP42_API_KEY>";
		public string secretKey = "<APP42_SECRET_KEY>";
		public string googleProjectNo = "<GOOGLE_PROJECT_NUMBER>";

		public string googleADKey = "GoogleAD";
		public string googleAdResultKey = "googleADResult";
		public string unityADKey = "UnityAD";
		public string InmobiAppIDKey = "InmobiAppID";
		public string InmobiMainKey = "InmobiMain";
		public string AdColonyAppIDKey = "AdColonyAppID";
		public string AdColonyZoneID1Key = "AdColonyZoneID1";
		public string AdColonyZoneID2Key = "AdColonyZoneID2";
		public string AdColonyZoneID3Key = "AdColonyZoneID3";

		/// <summary>
		/// Key names matching the int fields mmoneySale through missionsNew below.
		/// </summary>
		public string mmoneySaleKey = "mmoneySale";
		public string goldSaleKey = "goldSale";
		public string storeNewKey = "storeNew";
		public string techlabNewKey = "techlabNew";
		public string luckyboxNewKey = "luckyboxNew";
		public string missionsNewKey = "missionsNew";

		public string koreaMCC = "450";

		public int mmoneySale = 0;
		public int goldSale = 0;
		public int storeNew = 0;
		public int techlabNew = 0;
		public int luckyboxNew = 0;
		public int missionsNew = 0;

		public byte CreateDB = 0x00;

		/// <summary>
		/// Best weekly score as last read by GET_WEEK_BPFB_FOR_PLAYERPrefs or raised by
		/// SAVE_WEEK_BPFB_FOR_PLAYERPrefs.
		/// </summary>
		public int userBPFB = 0;
		public string mcc = string.Empty;


		public bool isConnect = true;
		


		public string gameName = "pilot";

		public int userBP = 0;
		/// <summary>
		/// The experience gained after each flight ("group" on the server, shown as the level).
		/// </summary>
		public int userGroup = 0;
		/// <summary>
		/// The camp chosen in CampChoice: 0 none yet, 1 or 2.
		/// </summary>
		public int userCamp = 0;
		public string rankName = ("ww1-global-all");
		public string rankScoreId = string.Empty;
		public string description = ("ww1");
		public int userFreeAD = 0;
		public int userGlodCS = 0;

		public string userName = "Air Fighter";
		public string userFB = "Air Fighter";
		public string userNick = "AIR FIGHTER: PILOT";
		/// <summary>
		/// Starting values, used until SetUserStr loads a saved profile.
		/// </summary>
		public int userM = 3000;
		public int userGold = 3;
		/// <summary>
		/// One character per airplane, changed by UdateUserAir: 'O' marks it on and 'X' off. By
		/// default only the first two are on.
		/// </summary>
		public string userAirplaneIdx = "OOXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
		/// <summary>
		/// Upgrade slots indexed by the idx constants, plus slot 5 for SetUserUpLevel. A slot holds
		/// either a flag ('O' or 'X') or a level letter, and CHAR_TO_INT reads an untouched 'X' as
		/// level 1.
		/// </summary>
		public string userUp = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
		public string userLan = "UN";
		/// <summary>
		/// Two 1024-byte buffers, both filled by TEST_STAVE_ALL_OPEN.
		/// </summary>
		public byte[] saveData1 = new byte[1024] ;
		public byte[] saveData2 = new byte[1024] ;

		public bool IsAccountLocked = false;

		public string sessionId = string.Empty;
		public string emailId = "@pilot.com";
		public string updateEmailId = "updateemail@pilot.com";
		public string password = "<USER_PASSWORD>";

		public string dbName = "WW1DB";
		public string docId = string.Empty;
		public string docidMailbox = string.Empty;
		public string scoreId = "EdWE5lwYrh2+PJTRQ6EB2I35ZE=";
		
		public string json = "{\"AppName\":\"devApp\",\"AppId\":\"123hg4bdb\"}";
		public string key = "<Enter_The_Key>";
		public string val = "<Enter_The_Value>";
		
		public string newJson = "{'AppName':'RealeaseApp'}";
		
		
		
		// PushNotification Api Params
		public string channelName = "Dietrun_channel_name";
		public string deviceId = "<Enter_the_deviceId>";
		public string message = "ww1_the_message";
		public string deviceToken = string.Empty;
		
		// Review Api Params
		public string itemId = "review_the_itemId";
		
		public string reviewId = "<Enter_the_reviewId>";
		public int max = 5;
		public int rating = 3;
		public int offSet = 1;
		
		// Custom Code Api Params
		public string customServiceName = "Attendance";
		
		// Reward Api Params
		public string rewardName = "Reward_Name_test";
		// Session Sttribute Api Params
		
		public string attributeName = "Session_Attribute_Name_test";
		public string attributeValue = "Session_Attribute_Value_test";
		
		// Scoreboard Api Params
		public bool isCreate = true;
		public string module = "<Enter_Your_Module>";
		public string eventName = "<Enter_Event_Name>";
		
		// Email Api Params
		public string emailHost = "<Enter_the_email_host>";
		public long emailPort = 465;
		public string mailId = "<Enter_Your_EmailId>";
		public string emailPassword = "<Enter_email_password>";
		public bool isSSL = true;
		public string sendTo = "<Enter_Receiver_EMailId>";
		public string sendSubject = "<Enter_Email_Subject>";
		public string sendMsg = "Thanks for register.";

		
		/// <summary>
		/// Codes stored by CustomCodeResponse: 201 until a reply arrives, 200 after a success.
		/// </summary>
		public static int STATUS_SUCCESS = 200;
		public static int STATUS_WATEING = 201;
		
		
		// Achievement Api Params
		public string achievementName = "Your_Achievement_Name1";


		public string USER_COLLECTION = "Users";
		public string RANK_COLLECTION = "Ranks";
		public string INAPP_GOOGLE_COLLECTION = "InAppGoogle";


		/// <summary>
		/// True when the Facebook SDK reports a WebGL or WebPlayer build.
		/// </summary>
		public static bool isWeb { get {
				return Constants.CurrentPlatform == FacebookUnityPlatform.WebGL || Constants.CurrentPlatform == FacebookUnityPlatform.WebPlayer;
			} }

		/// <summary>
		/// Creates the single instance on first access and runs UserInit once, so userDataMgr
		/// exists before any UserSet* call.
		/// </summary>
		public static Constant Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new Constant();
					instance.UserInit();
				}
				return instance;
			}
		}
		
		private Constant() { }
		
		
		/// <summary>
		/// Copies the thirteen profile fields into a fresh SimpleJSON object. This replaces any
		/// earlier document, including edits made through the UserSet* methods.
		/// </summary>
		public void UserInit()
		{
			SimpleJSON.JSONClass users = new SimpleJSON.JSONClass();
			users.Add(userNameKey, userName);
			users.Add(userFBKey, userFB);
			users.Add(userNickKey, userNick);
			users.Add(userBPKey, userBP);
			users.Add(userGroupKey, userGroup);
			users.Add(userCampKey, userCamp);
			users.Add(userMKey, userM);
			users.Add(userGoldKey, userGold);
			users.Add(userAirplaneIdxKey, userAirplaneIdx);
			users.Add(userUpKey, userUp);
			users.Add(userLanKey, userLan);
			users.Add(userFreeADKey, userFreeAD);
			users.Add(userGoldCSKey, userGlodCS);
			// Converts through text into the separate JSONObject type used by the getters and
			// setters.
			userDataMgr = new JSONObject(users.ToString());
				
		}

		/// <summary>
		/// Rebuilds from the fields before returning, so the result matches the current fields, not
		/// older SetField edits.
		/// </summary>
		public JSONObject GetUser()
		{
			UserInit();
			return userDataMgr;
		}
		
		public string GetUserStr()
		{
			UserInit();
			return userDataMgr.ToString();
		}

		public void UpdateUserNick(string nick)
		{
			userNick = nick;
		}

		/// <summary>
		/// Overwrites the fields directly; the values reach the JSON on the next UserInit.
		/// </summary>
		public void UpdateUser(int b, int m, int g)
		{
			userBP = b;
			userM = m;
			userGold = g;
		}

		/// <summary>
		/// Copies the string to a char array because strings are immutable, changes one flag, then
		/// rebuilds the string. An idx outside the string throws IndexOutOfRangeException.
		/// </summary>
		public void UdateUserAir(int idx, bool onoff)
		{
			char[] tempArray;
			tempArray = userAirplaneIdx.ToCharArray();
			
			if(onoff == true) {
				tempArray[idx] = 'O';
			}
			else {
				tempArray[idx] = 'X';
			}
			
			userAirplaneIdx = new string(tempArray);
		}

		/// <summary>
		/// Same flag toggle on userUp; writing 'O' or 'X' here overwrites any level letter already
		/// in that slot.
		/// </summary>
		public void SetUserUp(int idx, bool onoff)
		{
			char[] tempArray;
			tempArray = userUp.ToCharArray();
			
			if(onoff == true) {
				tempArray[idx] = 'O';
			}
			else {
				tempArray[idx] = 'X';
			}
			
			userUp = new string(tempArray);
		}
		
		/// <summary>
		/// True only for 'O'. A slot holding level 40, which INT_TO_CHAR also writes as 'O', reads
		/// as on too.
		/// </summary>
		public bool isUserUp(int idx)
		{
			char[] tempArray;
			tempArray = userUp.ToCharArray();
			return tempArray[idx] == 'O' ? true : false;
		}
        // value ==> level
        public void SetUserUpVal(int idx, int level)
		{
			// Stores a level as its letter in slot idx, so level 3 writes 'd'. It goes through
			// Constant.Instance, so when called on the singleton it edits this same userUp.
			char[] tempArray;
			tempArray = Constant.Instance.userUp.ToCharArray();
			tempArray[idx] = Constant.Instance.INT_TO_CHAR(level);
			Constant.Instance.userUp = new string(tempArray);
		}

		/// <summary>
		/// Reads slot idx as a level through CHAR_TO_INT; an untouched 'X' slot gives 1.
		/// </summary>
		public int GetUserUpVal(int idx)
		{
			char[] tempArray;
			tempArray = Constant.Instance.userUp.ToCharArray();
			int value = (int)Constant.Instance.CHAR_TO_INT(tempArray[idx]);
			return value;
		}
		// chars ==> level
		public void SetUserUp(int idx, char charNum)
		{
			// Writes the character as given, with no mapping.
			char[] tempArray;
			tempArray = userUp.ToCharArray();
			tempArray[idx] = charNum;
			userUp = new string(tempArray);
		}
		
		public char GetUserUp(int idx)
		{
			char[] tempArray;
			tempArray = userUp.ToCharArray();
			return tempArray[idx];
		}

        /// <summary>
        /// Maps 0–25 to 'a'–'z' and 26–48 to 'A'–'W'; 49 gives 'Y' and 50 gives 'Z', so 'X' is
        /// never produced. Any other level, negative or above 50, falls through and returns 'a',
        /// the same as 0.
        /// </summary>
        public char INT_TO_CHAR(int level)
		{
			char chars = 'a';//0
			
			if (level == 0) {
				chars = 'a';
			}
			else if (level == 1) {
				chars = 'b';
			}
			else if (level == 2) {
				chars = 'c';
			}
			else if (level == 3) {
				chars = 'd';
			}
			else if (level == 4) {
				chars = 'e';
			}
			else if (level == 5) {
				chars = 'f';
			}
			else if (level == 6) {
				chars = 'g';
			}
			else if (level == 7) {
				chars = 'h';
			}
			else if (level == 8) {
				chars = 'i';
			}
			else if (level == 9) {
				chars = 'j';
			}
			else if (level == Constant.idxSpeed) {
				chars = 'k';
			}
			else if (level == Constant.idxMagnet) {
				chars = 'l';
			}
			else if (level == Constant.idxShiled) {
				chars = 'm';
			}
			else if (level == 13) {
				chars = 'n';
			}
			else if (level == 14) {
				chars = 'o';
			}
			else if (level == 15) {
				chars = 'p';
			}
			else if (level == 16) {
				chars = 'q';
			}
			else if (level == 17) {
				chars = 'r';
			}
			else if (level == 18) {
				chars = 's';
			}
			else if (level == 19) {
				chars = 't';
			}
			else if (level == 20) {
				chars = 'u';
			}
			else if (level == 21) {
				chars = 'v';
			}
			else if (level == 22) {
				chars = 'w';
			}
			else if (level == 23) {
				chars = 'x';
			}
			else if (level == 24) {
				chars = 'y';
			}
			else if (level == 25) {
				chars = 'z';
			}
			
			// A second chain starts here. It changes chars only when level is 26 or more, so it
			// never overrides a lowercase result from the first chain.
			if (level == 26) {
				chars = 'A';
			}
			else if (level == 27) {
				chars = 'B';
			}
			else if (level == 28) {
				chars = 'C';
			}
			else if (level == 29) {
				chars = 'D';
			}
			else if (level == 30) {
				chars = 'E';
			}
			else if (level == 31) {
				chars = 'F';
			}
			else if (level == 32) {
				chars = 'G';
			}
			else if (level == 33) {
				chars = 'H';
			}
			else if (level == 34) {
				chars = 'I';
			}
			else if (level == 35) {
				chars = 'J';
			}
			else if (level == 36) {
				chars = 'K';
			}
			else if (level == 37) {
				chars = 'L';
			}
			else if (level == 38) {
				chars = 'M';
			}
			else if (level == 39) {
				chars = 'N';
			}
			else if (level == 40) {
				chars = 'O';
			}
			else if (level == 41) {
				chars = 'P';
			}
			else if (level == 42) {
				chars = 'Q';
			}
			else if (level == 43) {
				chars = 'R';
			}
			else if (level == 44) {
				chars = 'S';
			}
			else if (level == 45) {
				chars = 'T';
			}
			else if (level == 46) {
				chars = 'U';
			}
			else if (level == 47) {
				chars = 'V';
			}
			else if (level == 48) {
				chars = 'W';
			}
			else if (level == 49) {
				chars = 'Y';
			}
			else if (level == 50) {
				chars = 'Z';
			}
			
			return chars;
		}
        
		/// <summary>
		/// Inverse of INT_TO_CHAR for every letter that method produces. 'X' also reads as 1, like
		/// 'b', and any character not listed, such as a digit, returns the default 1. 'O' returns
		/// 40.
		/// </summary>
		public int CHAR_TO_INT(char chars)
		{
			int level = 1;

			if (chars == 'a') {
				level = 0;
			}
			else if (chars == 'b' || chars == 'X') {
				level = 1;
			}
			else if (chars == 'c') {
				level = 2;
			}
			else if (chars == 'd') {
				level = 3;
			}
			else if (chars == 'e') {
				level = 4;
			}
			else if (chars == 'f') {
				level = 5;
			}
			else if (chars == 'g') {
				level = 6;
			}
			else if (chars == 'h') {
				level = 7;
			}
			else if (chars == 'i') {
				level = 8;
			}
			else if (chars == 'j') {
				level = 9;
			}
			else if (chars == 'k') {
				level = Constant.idxSpeed;
			}
			else if (chars == 'l') {
				level = Constant.idxMagnet;
			}
			else if (chars == 'm') {
				level = Constant.idxShiled;
			}
			else if (chars == 'n') {
				level = 13;
			}
			else if (chars == 'o') {
				level = 14;
			}
			else if (chars == 'p') {
				level = 15;
			}
			else if (chars == 'q') {
				level = 16;
			}
			else if (chars == 'r') {
				level = 17;
			}
			else if (chars == 's') {
				level = 18;
			}
			else if (chars == 't') {
				level = 19;
			}
			else if (chars == 'u') {
				level = 20;
			}
			else if (chars == 'v') {
				level = 21;
			}
			else if (chars == 'w') {
				level = 22;
			}
			else if (chars == 'x') {
				level = 23;
			}
			else if (chars == 'y') {
				level = 24;
			}
			else if (chars == 'z') {
				level = 25;
			}

			else if (chars == 'A') {
				level = 26;
			}
			else if (chars == 'B') {
				level = 27;
			}
			else if (chars == 'C') {
				level = 28;
			}
			else if (chars == 'D') {
				level = 29;
			}
			else if (chars == 'E') {
				level = 30;
			}
			else if (chars == 'F') {
				level = 31;
			}
			else if (chars == 'G') {
				level = 32;
			}
			else if (chars == 'H') {
				level = 33;
			}
			else if (chars == 'I') {
				level = 34;
			}
			else if (chars == 'J') {
				level = 35;
			}
			else if (chars == 'K') {
				level = 36;
			}
			else if (chars == 'L') {
				level = 37;
			}
			else if (chars == 'M') {
				level = 38;
			}
			else if (chars == 'N') {
				level = 39;
			}
			else if (chars == 'O') {
				level = 40;
			}
			else if (chars == 'P') {
				level = 41;
			}
			else if (chars == 'Q') {
				level = 42;
			}
			else if (chars == 'R') {
				level = 43;
			}
			else if (chars == 'S') {
				level = 44;
			}
			else if (chars == 'T') {
				level = 45;
			}
			else if (chars == 'U') {
				level = 46;
			}
			else if (chars == 'V') {
				level = 47;
			}
			else if (chars == 'W') {
				level = 48;
			}
			else if (chars == 'Y') {
				level = 49;
			}
			else if (chars == 'Z') {
				level = 50;
			}
			return level;
		}

		/// <summary>
		/// Uses slot 5 of userUp for the player level, apart from the upgrade slots 6 through 12.
		/// </summary>
		public void SetUserUpLevel(int level)
		{
			char[] tempArray;
			tempArray = userUp.ToCharArray();
			tempArray[5] = INT_TO_CHAR(level);
			userUp = new string(tempArray);
		}

		/// <summary>
		/// Decodes slot 5 and pulls any value above the table length down to the last index.
		/// Example with 10 table rows: 'm' decodes to 12 and becomes 9, while a decoded 10 is kept
		/// as it is.
		/// </summary>
		public int GetUserUpLevel()
		{
			char[] tempArray;
			tempArray = userUp.ToCharArray();
			int level = CHAR_TO_INT(tempArray[5]);
			if (level > TableMgr.level_Info.Length) level = TableMgr.level_Info.Length -1;

			return level;
		}

		/// <summary>
		/// Finds the first table row whose Exp is greater than levelValue and returns that row's
		/// image. Example: with Exp values 0, 100 and 300, a levelValue of 150 stops at row 2. If
		/// no row is greater, the loop ends at Length and the last row is used.
		/// </summary>
		public string GetUserUpLevelImg(int levelValue)
		{
			int level;
			for(level =0; level< TableMgr.level_Info.Length; level++) {
				if (TableMgr.level_Info[level].Exp > levelValue) {
					break;
				}
			}
			if (level >= TableMgr.level_Info.Length) {
				level = TableMgr.level_Info.Length -1;
			}
			// Logs only in debug builds.
			if (UnityEngine.Debug.isDebugBuild) {
				UnityEngine.Debug.Log (levelValue);
				UnityEngine.Debug.Log (TableMgr.level_Info [level].Image);
			}

			return TableMgr.level_Info [level].Image;
		}

		/// <summary>
		/// Parses a saved profile and copies each key that is present into its field. A missing key
		/// leaves the field unchanged and sets isUserDataUpdate. Numeric fields go through
		/// int.Parse on the string value, which throws FormatException on non-numeric text and
		/// stops the remaining fields from loading.
		/// </summary>
		public void SetUserStr(string user)
		{
			userDataMgr = new JSONObject(user);
			
			if (userDataMgr.GetField(userNameKey) != null) {
				userName = userDataMgr.GetField(userNameKey).str;
			}
			else {
				isUserDataUpdate = true;
			}
			if (userDataMgr.GetField(userFBKey) != null) {
				userFB = userDataMgr.GetField(userFBKey).str;
			}
			else {
				isUserDataUpdate = true;
			}
			if (userDataMgr.GetField(userNickKey) != null) {
				userNick = userDataMgr.GetField(userNickKey).str;
			}
			else {
				isUserDataUpdate = true;
			}
			if (userDataMgr.GetField(userBPKey) != null) {
				userBP = int.Parse(userDataMgr.GetField(userBPKey).str);
			}
			else {
				isUserDataUpdate = true;
			}
			if (userDataMgr.GetField(userGroupKey) != null) {
				userGroup = int.Parse(userDataMgr.GetField(userGroupKey).str);
			}
			else {
				isUserDataUpdate = true;
			}
			if (userDataMgr.GetField(userCampKey) != null) {
				userCamp = int.Parse(userDataMgr.GetField(userCampKey).str);
			}
			else {
				isUserDataUpdate = true;
			}
			if (userDataMgr.GetField(userMKey) != null) {
				userM = int.Parse(userDataMgr.GetField(userMKey).str);
			}
			else {
				isUserDataUpdate = true;
			}
			if (userDataMgr.GetField(userGoldKey) != null) {
				userGold = int.Parse(userDataMgr.GetField(userGoldKey).str);
			}
			else {
				isUserDataUpdate = true;
			}
			if (userDataMgr.GetField(userAirplaneIdxKey) != null) {
				userAirplaneIdx = userDataMgr.GetField(userAirplaneIdxKey).str;
			}
			else {
				isUserDataUpdate = true;
			}
			if (userDataMgr.GetField(userUpKey) != null) {
				userUp = userDataMgr.GetField(userUpKey).str;
			}
			else {
				isUserDataUpdate = true;
			}
			
			if (userDataMgr.GetField(userLanKey) != null) {
				userLan = userDataMgr.GetField(userLanKey).str;
			}
			else {
				isUserDataUpdate = true;
			}
			if (userDataMgr.GetField(userFreeADKey) != null) {
				userFreeAD = int.Parse(userDataMgr.GetField(userFreeADKey).str);
			}
			else {
				isUserDataUpdate = true;
			}
			if (userDataMgr.GetField(userGoldCSKey) != null) {
				userGlodCS = int.Parse(userDataMgr.GetField(userGoldCSKey).str);
			}
			else {
				isUserDataUpdate = true;
			}
		}
		
		/// <summary>
		/// Like the other UserSet* methods except UserSetGroup, this edits only userDataMgr and
		/// leaves the matching field alone. The next UserInit, GetUser or GetUserStr rebuilds from
		/// the fields and drops the edit, and UserGet* always returns the field.
		/// </summary>
		public void UserSetAirplaneIdx(string airplaneIdx)
		{
			userDataMgr.SetField(userAirplaneIdxKey, JSONObject.StringObject(airplaneIdx));
		}
		
		public string UserGetAirplaneIdx()
		{
			return userAirplaneIdx;
		}
		
		public void UserSetUp(string userUp)
		{
			userDataMgr.SetField(userUpKey, JSONObject.StringObject(userUp));
		}
		
		public string UserGetUp()
		{
			return userUp;
		}
		
		public void UserSetLan(string userLan)
		{
			userDataMgr.SetField(userLanKey, JSONObject.StringObject(userLan));
		}
		
		public string UserGetLan()
		{
			return userLan;
		}

		public void UserSetFreeAD(int ad)
		{
			userDataMgr.SetField(userFreeADKey, ad);
		}
		
		public int UserGetFreeAD()
		{
			return userFreeAD;
		}

		public void UserSetGoldCS(int goldcs)
		{
			userDataMgr.SetField(userGoldCSKey, goldcs);
		}
		
		public int UserGetGoldCS()
		{
			return userGlodCS;
		}
		
		public void UserSetFB(string name)
		{
			userDataMgr.SetField(userFBKey, JSONObject.StringObject(name));
		}
		
		public string UserGetFB()
		{
			return userFB;
		}
		
		public void UserSetName(string name)
		{
			userDataMgr.SetField(userNameKey, JSONObject.StringObject(name));
		}
		
		public string UserGetName()
		{
			return userName;
		}
		
		public void UserSetBP(int bp)
		{
			userDataMgr.SetField(userBPKey, bp);
		}
		
		public int UserGetBP()
		{
			return userBP;
		}
		
		/// <summary>
		/// Unlike the other UserSet* methods, this changes the field and not the JSON.
		/// </summary>
		public void UserSetGroup(int group)
		{
			userGroup = group;
		}
		public int UserGetGroup()
		{
			return userGroup;
		}

		public void UserSetM(int bp)
		{
			userDataMgr.SetField(userMKey, bp);
		}
		
		public int UserGetM()
		{
			return userM;
		}
		
		public void UserSetGold(int gold)
		{
			userDataMgr.SetField(userGoldKey, gold);
		}
		
		public int UserGetGold()
		{
			return userGold;
		}
		
		public void UserSetNick(string nick)
		{
			userDataMgr.SetField(userNickKey, JSONObject.StringObject(nick));
		}
		
		public string UserGetNick()
		{
			return userNick;
		}
		/// <summary>
		/// Example: gameName "pilot" and userName "Air Fighter" give "/pilotAir Fighter.bytes". The
		/// server name is the same text without the slash and extension.
		/// </summary>
		public string GET_LOCAL_SAVE_FILENAME()
		{
			return "/" + gameName + userName + ".bytes";
		}
		
		public string GET_SERVER_SAVE_FILENAME()
		{
			return gameName + userName;
		}
		



		/// <summary>
		/// Writes 3 into the first 20 bytes of both buffers and 2 into the rest.
		/// </summary>
		public void TEST_STAVE_ALL_OPEN()
		{
			for (int idx = 0; idx < saveData1.Length; idx++) {
				if ( idx < 20 ) {
					saveData1[idx] = 3;
					saveData2[idx] = 3;
				}
				else {
					saveData1[idx] = 2;
					saveData2[idx] = 2;
				}
			}
		}


        /// <summary>
        /// Reads this week's best score, keyed by the current UTC Monday date. When that key is
        /// missing, as on a first run or in a new week, the previous week's key is deleted and a
        /// zero entry is saved. Only the key from one week back is removed, so older keys remain.
        /// </summary>
        public int GET_WEEK_BPFB_FOR_PLAYERPrefs()
		{
			string key = NowWeekRankName();
            if (UnityEngine.PlayerPrefs.HasKey(key)) {
				userBPFB = UnityEngine.PlayerPrefs.GetInt(key);
            }
            else {
				UnityEngine.PlayerPrefs.DeleteKey(LastWeekRankName());

				userBPFB = 0;
				UnityEngine.PlayerPrefs.SetInt(key, userBPFB);
				UnityEngine.PlayerPrefs.Save();
            }
			return userBPFB;
		}

		/// <summary>
		/// Saves only when nowbp beats userBPFB, so the stored value is the week's highest. It
		/// compares against whatever userBPFB already holds, so GET_WEEK_BPFB_FOR_PLAYERPrefs needs
		/// to run first in a session.
		/// </summary>
		public void SAVE_WEEK_BPFB_FOR_PLAYERPrefs(int nowbp)
		{
			if (nowbp > userBPFB) {
				userBPFB = nowbp;
				UnityEngine.PlayerPrefs.SetInt(NowWeekRankName(), userBPFB);
				UnityEngine.PlayerPrefs.Save();
			}
		}


        /// <summary>
        /// Moves back to Monday, UTC. Example: on Wednesday, DayOfWeek is 3, so thisday is 2 and
        /// the date goes back 2 days; on Sunday (0) it goes back 6.
        /// </summary>
        public string NowWeekRankName()
		{
			System.DateTime dateTime = DateTime.UtcNow;
			// DayOfWeek counts Sunday as 0, so adding 6 and taking mod 7 gives the days since
			// Monday: Monday 0, Saturday 5, Sunday 6.
			int thisday = ((int)dateTime.DayOfWeek + 6) % 7;

            return dateTime.AddDays(-thisday).ToString("yyyy-MM-dd");
		}

		/// <summary>
		/// The Monday seven days before this week's Monday; its date is the key that
		/// GET_WEEK_BPFB_FOR_PLAYERPrefs deletes.
		/// </summary>
		public string LastWeekRankName()
		{
			System.DateTime dateTime = DateTime.UtcNow;
			int thisday = ((int)dateTime.DayOfWeek + 6) % 7;
			
			return dateTime.AddDays(-thisday -7).ToString("yyyy-MM-dd");
		}

		/// <summary>
		/// The Sunday that ends the current Monday-based week. Example: on Wednesday the date goes
		/// back 2 days, then forward 6, landing 4 days ahead.
		/// </summary>
		public string NextWeekRankName()
		{
			System.DateTime dateTime = DateTime.UtcNow;
			int thisday = ((int)dateTime.DayOfWeek + 6) % 7;
			
			return dateTime.AddDays(-thisday + 6).ToString("yyyy-MM-dd");
		}

		/// <summary>
		/// Keeps the time of day, unlike the week names, which hold only the date.
		/// </summary>
		public string NowUtc()
		{
			return System.DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
		}

		/// <summary>
		/// Goes back to the Sunday that starts a Sunday-based week; the chain sets thisday to the
		/// DayOfWeek number, Sunday 0 through Saturday 6. Example: on Tuesday the date goes back 2
		/// days.
		/// </summary>
		public string NowSundayUtc()
		{
			System.DateTime dateTime = DateTime.UtcNow;
			int thisday = 0;
			
			if (dateTime.DayOfWeek == System.DayOfWeek.Sunday) {
				thisday = 0; 
			}
			else if (dateTime.DayOfWeek == System.DayOfWeek.Monday) {
				thisday = 1; 
			}
			else if (dateTime.DayOfWeek == System.DayOfWeek.Tuesday) {
				thisday = 2; 
			}
			else if (dateTime.DayOfWeek == System.DayOfWeek.Wednesday) {
				thisday = 3; 
			}
			else if (dateTime.DayOfWeek == System.DayOfWeek.Thursday) {
				thisday = 4; 
			}
			else if (dateTime.DayOfWeek == System.DayOfWeek.Friday) {
				thisday = 5; 
			}
			else if (dateTime.DayOfWeek == System.DayOfWeek.Saturday) {
				thisday = 6; 
			}
			return dateTime.AddDays(-thisday).ToString("yyyy-MM-dd");
		}
		
		/// <summary>
		/// The Saturday that ends the same Sunday-based week: back to Sunday, then 6 days forward.
		/// On a Saturday the result is today.
		/// </summary>
		public string NowSaturdayUtc()
		{
			System.DateTime dateTime = DateTime.UtcNow;
			int thisday = 0;
			
			if (dateTime.DayOfWeek == System.DayOfWeek.Sunday) {
				thisday = 0; 
			}
			else if (dateTime.DayOfWeek == System.DayOfWeek.Monday) {
				thisday = 1; 
			}
			else if (dateTime.DayOfWeek == System.DayOfWeek.Tuesday) {
				thisday = 2; 
			}
			else if (dateTime.DayOfWeek == System.DayOfWeek.Wednesday) {
				thisday = 3; 
			}
			else if (dateTime.DayOfWeek == System.DayOfWeek.Thursday) {
				thisday = 4; 
			}
			else if (dateTime.DayOfWeek == System.DayOfWeek.Friday) {
				thisday = 5; 
			}
			else if (dateTime.DayOfWeek == System.DayOfWeek.Saturday) {
				thisday = 6; 
			}
			return dateTime.AddDays(-thisday+6).ToString("yyyy-MM-dd");
		}
		
		
		/// <summary>
		/// Does nothing when TagMgr.pushAndroid is null.
		/// </summary>
		public void CheckConnect()
		{
			if (TagMgr.pushAndroid != null) {
				TagMgr.pushAndroid.CallAndroidAPIGetConnect();
			}
		}


		/// <summary>
		/// Sums HPValue over the first level−1 rows of upgrade_Info, where level is decoded from
		/// slot idxHP. Example: 'd' is 3, so rows 0 and 1 are added. 'a' or 'X' gives zero or fewer
		/// rows and a result of 0.
		/// </summary>
		public int HP_GetHP()
		{
			int levelHP = Constant.Instance.GetUserUpVal(Constant.idxHP) - 1;
			int currHP = 0;
			
			for(int idx =0; idx<levelHP; idx++) {
				// Stops at the table's end, so a level beyond the number of rows sums the whole
				// table.
				if (idx >= TableMgr.upgrade_Info.Length)  break;
				currHP = currHP + TableMgr.upgrade_Info[idx].HPValue;
			}
			
			return currHP;
		}
	
		/// <summary>
		/// Same running sum over BulletAtk for the gun slot; GUN_GetLoad and GUN_GetFireRate repeat
		/// it for their own columns.
		/// </summary>
		public int GUN_GetAtk()
		{
			int levelIdxGun = Constant.Instance.GetUserUpVal(Constant.idxGun) - 1;
			int currAtk = 0;
			
			for(int idx =0; idx<levelIdxGun; idx++) {
				if (idx >= TableMgr.upgrade_Info.Length)  break;
				currAtk = currAtk + TableMgr.upgrade_Info[idx].BulletAtk;
			}
			
			return currAtk;
		}
		
		public int GUN_GetLoad()
		{
			int levelIdxGun = Constant.Instance.GetUserUpVal(Constant.idxGun) - 1;
			int currLoad = 0;
			
			for(int idx =0; idx<levelIdxGun; idx++) {
				if (idx >= TableMgr.upgrade_Info.Length)  break;
				currLoad = currLoad + TableMgr.upgrade_Info[idx].BulletLoad;
			}
			
			return currLoad;
		}

		public float GUN_GetFireRate()
		{
			int levelIdxGun = Constant.Instance.GetUserUpVal(Constant.idxGun) - 1;
			float currFireRate = 0f;
			
			for(int idx =0; idx<levelIdxGun; idx++) {
				if (idx >= TableMgr.upgrade_Info.Length)  break;
				currFireRate = currFireRate + TableMgr.upgrade_Info[idx].BulletFireRate;
			}
			
			return currFireRate;
		}

		
		/// <summary>
		/// Rocket slot, with the same running sum over the rocket columns.
		/// </summary>
		public int ROCKET_GetAtk()
		{
			int levelIdxRocket = Constant.Instance.GetUserUpVal(Constant.idxRocket) - 1;
			int currAtk = 0;
			
			for(int idx =0; idx<levelIdxRocket; idx++) {
				if (idx >= TableMgr.upgrade_Info.Length)  break;
				currAtk = currAtk + TableMgr.upgrade_Info[idx].RocketAtk;
			}
			
			return currAtk;
		}
		
		public int ROCKET_GetLoad()
		{
			int levelIdxRocket = Constant.Instance.GetUserUpVal(Constant.idxRocket) - 1;
			int currLoad = 0;
			
			for(int idx =0; idx<levelIdxRocket; idx++) {
				if (idx >= TableMgr.upgrade_Info.Length)  break;
				currLoad = currLoad + TableMgr.upgrade_Info[idx].RocketLoad;
			}
			
			return currLoad;
		}
		public float ROCKET_GetFireRate()
		{
			int levelIdxRocket = Constant.Instance.GetUserUpVal(Constant.idxRocket) - 1;
			float currFireRate = 0f;
			
			for(int idx =0; idx<levelIdxRocket; idx++) {
				if (idx >= TableMgr.upgrade_Info.Length)  break;
				currFireRate = currFireRate + TableMgr.upgrade_Info[idx].RocketFireRate;
			}
			
			return currFireRate;
		}



		/// <summary>
		/// Bomb slot, with the same running sum over the bomb columns.
		/// </summary>
		public int BOMB_GetAtk()
		{
			int levelIdxBomb = Constant.Instance.GetUserUpVal(Constant.idxBomb) - 1;
			int currAtk = 0;
			
			for(int idx =0; idx<levelIdxBomb; idx++) {
				if (idx >= TableMgr.upgrade_Info.Length)  break;
				currAtk = currAtk + TableMgr.upgrade_Info[idx].BombAtk;
			}
			
			return currAtk;
		}
		
		public int BOMB_GetLoad()
		{
			int levelIdxBomb = Constant.Instance.GetUserUpVal(Constant.idxBomb) - 1;
			int currLoad = 0;
			
			for(int idx =0; idx<levelIdxBomb; idx++) {
				if (idx >= TableMgr.upgrade_Info.Length)  break;
				currLoad = currLoad + TableMgr.upgrade_Info[idx].BombLoad;
			}
			
			return currLoad;
		}
		
		public float BOMB_GetFireRate()
		{
			int levelIdxBomb = Constant.Instance.GetUserUpVal(Constant.idxBomb) - 1;
			float currFireRate = 0f;
			
			for(int idx =0; idx<levelIdxBomb; idx++) {
				if (idx >= TableMgr.upgrade_Info.Length)  break;
				currFireRate = currFireRate + TableMgr.upgrade_Info[idx].BombFireRate;
			}
			
			return currFireRate;
		}
		///SPEED
		public float SPEED_GetSpeed()
		{
			// Speed, magnet and shield times use slots 10, 11 and 12 with the same running sum,
			// returned as floats.
			int levelIdxSpeed = Constant.Instance.GetUserUpVal(Constant.idxSpeed) - 1;
			float currSpeed = 0f;
			
			for(int idx =0; idx<levelIdxSpeed; idx++) {
				if (idx >= TableMgr.upgrade_Info.Length)  break;
				currSpeed = currSpeed + TableMgr.upgrade_Info[idx].SpeedTime;
			}
			return currSpeed;
		}
		
		public float MAGNET_GetMagnet()
		{
			int levelIdxMagnet = Constant.Instance.GetUserUpVal(Constant.idxMagnet) - 1;
			float currMagnet = 0f;
			
			for(int idx =0; idx<levelIdxMagnet; idx++) {
				if (idx >= TableMgr.upgrade_Info.Length)  break;
				currMagnet = currMagnet + TableMgr.upgrade_Info[idx].MagnetTime;
			}
			return currMagnet;
		}
		
		public float SHILED_GetShiled()
		{
			int levelIdxShiled = Constant.Instance.GetUserUpVal(Constant.idxShiled) - 1;
			float currShiled = 0f;
			
			for(int idx =0; idx<levelIdxShiled; idx++) {
				if (idx >= TableMgr.upgrade_Info.Length)  break;
				currShiled = currShiled + TableMgr.upgrade_Info[idx].SheildTime;
			}
			return currShiled;	
		}
	}



}
