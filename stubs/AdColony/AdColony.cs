// Stand-in for the AdColony SDK: no video is ever available; the check logs.
using UnityEngine;

public static class AdColony
{
	public static bool IsVideoAvailable(string zoneId)
	{
		Debug.Log("AdColony: IsVideoAvailable " + zoneId + ": no video");
		return false;
	}
}
