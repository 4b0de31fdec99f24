using UnityEngine;
using System.Globalization;
using AssemblyCSharp;

/// <summary>
/// The game's Android bridge, added by LogoUIMgr. Device facts (connection, country, account,
/// mobile country code) go into Constant at once; the plug-in is reached through "com.velrovo.push.
/// PushNotification", and where it answers nothing the values the device gives Unity are used.
/// </summary>
public class PushNotificationAndroid : MonoBehaviour
{
	private AndroidJavaObject pushObject;
	private string account = string.Empty;

	AndroidJavaObject Push()
	{
		if (pushObject == null)
		{
			pushObject = new AndroidJavaObject("com.velrovo.push.PushNotification");
		}
		return pushObject;
	}

	public void CallAndroidAPIGetConnect()
	{
		Constant.Instance.isConnect = Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// The country code (flag sprite and nation rank key). Without an answer the system region is
	/// used; the invariant region "IV" keeps the default.
	/// </summary>
	public void CallAndroidAPIGetCountry()
	{
		string country = Push().Call<string>("GetCountry");
		if (string.IsNullOrEmpty(country))
		{
			country = RegionInfo.CurrentRegion.TwoLetterISORegionName;
		}
		if (!string.IsNullOrEmpty(country) && country != "IV")
		{
			Constant.Instance.userLan = country;
		}
	}

	/// <summary>
	/// The device's account name; the game keeps it only here.
	/// </summary>
	public void CallAndroidAPIGetAccount()
	{
		account = Push().Call<string>("GetAccount");
		if (Debug.isDebugBuild)
			Debug.Log("Account : " + account);
	}

	/// <summary>
	/// The SIM's mobile country code ("450" is Korea); empty when the device reports none.
	/// </summary>
	public void CallAndroidAPIGetMobileCountryCode()
	{
		string mcc = Push().Call<string>("GetMobileCountryCode");
		Constant.Instance.mcc = mcc == null ? string.Empty : mcc;
	}

	public void RegisterForPush()
	{
		Push().Call("RegisterForPush", Constant.Instance.googleProjectNo);
	}

	public void CallAndroidAPIFacebookOpen(string url)
	{
		Application.OpenURL(url);
	}

	public void CallAndroidAPITweeterOpen(string url)
	{
		Application.OpenURL(url);
	}

	public void CallAndroidAPIYoububeOpen(string url)
	{
		Application.OpenURL(url);
	}

	/// <summary>
	/// The game's store page (update and rating popups, home button).
	/// </summary>
	public void CallAndroidAPICallPlayGoogleURL()
	{
		Application.OpenURL(Constant.Instance.playGoogleURL);
	}

	/// <summary>
	/// The maker's page in the market, which only the plug-in knows.
	/// </summary>
	public void CallAndroidAPIMarketVelrovo()
	{
		Push().Call("MarketVelrovo");
	}
}
