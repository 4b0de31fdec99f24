// Stand-in for Unity Ads (legacy API): no ad is ever ready; a show reports Failed on a later frame; calls log.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported
		{
			get { return true; }
		}

		public static bool allowPrecache { get; set; }

		public static void Initialize(string appId, bool testMode)
		{
			Debug.Log("UnityAds: Initialize " + appId + " test " + testMode);
		}

		public static bool IsReady()
		{
			Debug.Log("UnityAds: IsReady: no ad");
			return false;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("UnityAds: Show " + (zoneId ?? "default") + ": not ready");
			if (options != null && options.resultCallback != null)
			{
				Action<ShowResult> cb = options.resultCallback;
				Host.Post(() => cb(ShowResult.Failed));
			}
		}
	}
}
