// Stand-in for Google Mobile Ads: a banner that never gets an ad; each call logs one line.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		string adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			Debug.Log("GoogleMobileAds: BannerView " + adUnitId + " " + adSize + " at " + position);
		}

		public void LoadAd(AdRequest request)
		{
			Debug.Log("GoogleMobileAds: BannerView.LoadAd " + adUnitId + ": no ad");
		}

		public void Show()
		{
			Debug.Log("GoogleMobileAds: BannerView.Show " + adUnitId + ": nothing to show");
		}

		public void Hide()
		{
			Debug.Log("GoogleMobileAds: BannerView.Hide " + adUnitId);
		}
	}
}
