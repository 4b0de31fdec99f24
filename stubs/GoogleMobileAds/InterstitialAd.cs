// Stand-in for Google Mobile Ads: an interstitial that is never loaded; each call logs one line.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		string adUnitId;

		// Raised when a shown ad closes; no ad is ever shown here.
		public event EventHandler<EventArgs> AdClosing;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
			Debug.Log("GoogleMobileAds: InterstitialAd " + adUnitId);
		}

		public void LoadAd(AdRequest request)
		{
			Debug.Log("GoogleMobileAds: InterstitialAd.LoadAd " + adUnitId + ": no ad");
		}

		public bool IsLoaded()
		{
			Debug.Log("GoogleMobileAds: InterstitialAd.IsLoaded " + adUnitId + ": no ad");
			return false;
		}

		public void Show()
		{
			Debug.Log("GoogleMobileAds: InterstitialAd.Show " + adUnitId + ": not loaded");
		}

		public void Destroy()
		{
			Debug.Log("GoogleMobileAds: InterstitialAd.Destroy " + adUnitId);
		}
	}
}
