using System;
using com.shephertz.app42.paas.sdk.csharp;

namespace AssemblyCSharp
{
	/// <summary>
	/// Callback of the server's AppVersionCheck custom code. The answer holds the server's settings
	/// under Constant's *Key names: each one present is copied into Constant, and isNewVersion is set
	/// when the server's version is above APP_VERSION. Poll getAttErrorCode: it stays at
	/// STATUS_WATEING until a callback runs.
	/// </summary>
	public class CustomCodeResponseAppVersionCheck : CustomCodeResponse
	{
		public override void OnSuccess(object response)
		{
			// Only a JSONObject response counts as success, as in CustomCodeResponse, which marks it
			// once the settings are copied.
			if (response is JSONObject)
			{
				JSONObject res = (JSONObject)response;
				Constant cons = Constant.Instance;
				string ver = GetStr(res, cons.APP_VERSION_KEY, null);
				if (ver != null)
				{
					cons.isNewVersion = int.Parse(ver) > cons.APP_VERSION;
				}

				cons.playGoogleURL = GetStr(res, cons.playGoogleURLKey, cons.playGoogleURL);
				cons.facebookURL = GetStr(res, cons.facebookURLKey, cons.facebookURL);
				cons.GOOGLE_AD_ID_AD = GetStr(res, cons.googleADKey, cons.GOOGLE_AD_ID_AD);
				cons.GOOGLE_AD_ID_RESULT = GetStr(res, cons.googleAdResultKey, cons.GOOGLE_AD_ID_RESULT);
				cons.unityAD = GetStr(res, cons.unityADKey, cons.unityAD);
				cons.InmobiAppID = GetStr(res, cons.InmobiAppIDKey, cons.InmobiAppID);
				cons.InmobiMain = GetStr(res, cons.InmobiMainKey, cons.InmobiMain);
				cons.AdColonyAppID = GetStr(res, cons.AdColonyAppIDKey, cons.AdColonyAppID);
				cons.AdColonyZoneID1 = GetStr(res, cons.AdColonyZoneID1Key, cons.AdColonyZoneID1);
				cons.AdColonyZoneID2 = GetStr(res, cons.AdColonyZoneID2Key, cons.AdColonyZoneID2);
				cons.AdColonyZoneID3 = GetStr(res, cons.AdColonyZoneID3Key, cons.AdColonyZoneID3);

				cons.mmoneySale = int.Parse(GetStr(res, cons.mmoneySaleKey, cons.mmoneySale.ToString()));
				cons.goldSale = int.Parse(GetStr(res, cons.goldSaleKey, cons.goldSale.ToString()));
				cons.storeNew = int.Parse(GetStr(res, cons.storeNewKey, cons.storeNew.ToString()));
				cons.techlabNew = int.Parse(GetStr(res, cons.techlabNewKey, cons.techlabNew.ToString()));
				cons.luckyboxNew = int.Parse(GetStr(res, cons.luckyboxNewKey, cons.luckyboxNew.ToString()));
				cons.missionsNew = int.Parse(GetStr(res, cons.missionsNewKey, cons.missionsNew.ToString()));
			}
			base.OnSuccess(response);
		}

		// A missing key keeps the value Constant already has.
		static string GetStr(JSONObject res, string key, string current)
		{
			if (res.GetField(key) != null)
			{
				return res.GetField(key).str;
			}
			return current;
		}
	}
}
