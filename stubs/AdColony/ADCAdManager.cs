// Stand-in for AdColony's ADCAdManager helper: keeps the listeners; no zones are set up, no ad is ever available, and a show reports failure on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ADCAdManager
{
	static readonly Dictionary<string, string> zoneIdsByKey = new Dictionary<string, string>();
	static Action<bool, string> onAvailabilityChange;
	static Action<bool> onVideoFinished;
	static Action<bool, string, int> onV4VCResult;

	public static string GetZoneIdByKey(string key)
	{
		string id;
		return zoneIdsByKey.TryGetValue(key, out id) ? id : "";
	}

	// Nothing ever changes availability, so these listeners are only kept.
	public static void AddOnAdAvailabilityChangeMethod(Action<bool, string> m)
	{
		onAvailabilityChange += m;
	}

	public static void AddOnVideoFinishedMethod(Action<bool> m)
	{
		onVideoFinished += m;
	}

	public static void RemoveOnVideoFinishedMethod(Action<bool> m)
	{
		onVideoFinished -= m;
	}

	public static void AddOnV4VCResultMethod(Action<bool, string, int> m)
	{
		onV4VCResult += m;
	}

	public static void RemoveOnV4VCResultMethod(Action<bool, string, int> m)
	{
		onV4VCResult -= m;
	}

	public static void ShowVideoAdByZoneKey(string key, bool showPrePopup, bool showPostPopup)
	{
		Debug.Log("AdColony: ShowVideoAdByZoneKey " + key + ": no video");
		Host.Post(() =>
		{
			if (onVideoFinished != null) onVideoFinished(false);
			if (onV4VCResult != null) onV4VCResult(false, "", 0);
		});
	}
}
