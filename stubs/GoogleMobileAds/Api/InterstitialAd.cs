// Stand-in for AdMob (an ad service, not rebuilt): an ad is loaded by LoadAd and used up by Show or Destroy;
// nothing is drawn.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Debug.Log("[admob] interstitial loaded for " + adUnitId);
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			Debug.Log(loaded ? "[admob] interstitial shown" : "[admob] no interstitial loaded");
			loaded = false;
		}

		public void Destroy()
		{
			loaded = false;
			Debug.Log("[admob] interstitial destroyed");
		}
	}
}
