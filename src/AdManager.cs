/*
 * Keeps one Google Mobile Ads interstitial. Start builds a request and begins loading it.
 * Load_inter_ad destroys and replaces it only when nothing has loaded, and View_inter_ad shows it,
 * first requesting a reload when it is not ready.
 */
using UnityEngine;

public class AdManager : MonoBehaviour {

	public GoogleMobileAds.Api.InterstitialAd interstitial;

	void Awake()
	{
	}
	void Start () {

		GoogleMobileAds.Api.AdRequest request =new GoogleMobileAds.Api.AdRequest.Builder().Build();

		interstitial =new GoogleMobileAds.Api.InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		
		interstitial.LoadAd(request);
	}


	public void Load_inter_ad(){

		// Skipping the reload while an ad is loaded keeps a ready ad from being thrown away.
		if (!interstitial.IsLoaded()) {
			
			GoogleMobileAds.Api.AdRequest request =new GoogleMobileAds.Api.AdRequest.Builder().Build();
			
			interstitial.Destroy();
			
			interstitial =new GoogleMobileAds.Api.InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
			
			interstitial.LoadAd(request);
		}
	}


	public void View_inter_ad(){

		
		if (interstitial.IsLoaded()) {
			
			interstitial.Show();
		}else{

			Load_inter_ad();
			
			interstitial.Show();
			
		}
	}
}
