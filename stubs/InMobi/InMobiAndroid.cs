// Stand-in for the InMobi Android plug-in: calls log; no interstitial is ever ready.
using System.Collections.Generic;
using UnityEngine;

public static class InMobiAndroid
{
	public static void init(string appId, Dictionary<string, string> parameters)
	{
		Debug.Log("InMobi: init " + appId);
	}

	public static void loadInterstitial(long placementId, string name, string tag, Dictionary<string, string> parameters)
	{
		Debug.Log("InMobi: loadInterstitial " + placementId + " " + name + ": no ad");
	}

	public static bool getInterstitialState(string name)
	{
		Debug.Log("InMobi: getInterstitialState " + name + ": not ready");
		// Always false here, whereas the plug-in reports whether an ad is loaded.
		return false;
	}

	public static void showInterstitial(string name)
	{
		Debug.Log("InMobi: showInterstitial " + name + ": not ready");
	}
}
