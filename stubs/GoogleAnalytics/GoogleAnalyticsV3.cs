// Stand-in for Google Analytics V3: the scene component whose calls log; it is reached by the static instance set in Awake.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		Debug.Log("GoogleAnalytics: LogScreen " + title);
	}
}
