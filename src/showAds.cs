using UnityEngine;

public class showAds : MonoBehaviour {

	/// <summary>
	/// 1 after a load, -1 after a failed load, 0 after a close; an int field starts at 0.
	/// </summary>
	int loadingStatus;

	void Start () {

		if (SA_Singleton<AndroidAdMobController>.instance.IsInited) {
			
			// If already inited with this same unit ID, setup is skipped; this instance's listeners and
			// a new load are still added below.
			if (!SA_Singleton<AndroidAdMobController>.instance.InterstisialUnitId.Equals ("YOUR_ADMOB_INTERSTITIAL_UNIT_ID")) {
				
				SA_Singleton<AndroidAdMobController>.instance.Init("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
				
				// Every ad request is tagged as child-directed.
				SA_Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment (true);
				
				SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("world");
				SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("strategy");
			}
		} else {
			
			SA_Singleton<AndroidAdMobController>.instance.Init("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
			
			SA_Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment (true);
			
			SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("world");
			SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("strategy");
		}

		// Listeners are added and a load is requested on every Start, whichever branch ran.
		SA_Singleton<AndroidAdMobController>.instance.addEventListener ("on_interstitial_ad_loaded", OnInterstisialsLoaded);	
		SA_Singleton<AndroidAdMobController>.instance.addEventListener ("on_interstitial_ad_closed", OnInterstisialsClosed);	
		SA_Singleton<AndroidAdMobController>.instance.addEventListener ("on_interstitial_ad_failed_loading", OnInterstisialsFailedLoading);	
		SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd ();
	}
	
	void Update () {

		// The showads request is consumed even when no ad is ready, so it is not retried later.
		if (GV.Instance.showads) {

			GV.Instance.showads = false;

			// Only a loaded ad is shown; -1 and 0 skip showing, and after a failed load a new one is
			// requested.
			if (loadingStatus == 1) {

				SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd ();
			} else if (loadingStatus == -1) {

				SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd ();
			}
		}
	}
	
	void OnInterstisialsLoaded  () {
		
		loadingStatus = 1;
	}
	
	void OnInterstisialsFailedLoading  () {
		
		loadingStatus = -1;
	}
	
	void OnInterstisialsClosed  () {
		
		loadingStatus = 0;
		
		// Closing starts the next load so an ad can be ready for the next show.
		SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd ();
	}

	void OnDestroy () {

		SA_Singleton<AndroidAdMobController>.instance.removeEventListener ("on_interstitial_ad_loaded", OnInterstisialsLoaded);
		SA_Singleton<AndroidAdMobController>.instance.removeEventListener ("on_interstitial_ad_closed", OnInterstisialsClosed);
		SA_Singleton<AndroidAdMobController>.instance.removeEventListener ("on_interstitial_ad_failed_loading", OnInterstisialsFailedLoading);
	}
}
