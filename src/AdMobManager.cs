using System;
using GoogleMobileAds.Api;

/// <summary>
/// Static state, so there is at most one banner and one interstitial; each request destroys and
/// replaces the previous one.
/// </summary>
public static class AdMobManager {
	static BannerView bannerView;
	static InterstitialAd interstitial;
	
	public static event System.EventHandler AdLoaded;
	
	
	public static void HideBanner(){
		if(bannerView != null){
			bannerView.Hide();

		}
	}
	
	public static void ShowBanner(){
		if(bannerView != null){
			bannerView.Show();

		}
	}
	
	public static void RequestBanner(bool showAsap){
		
		string id = "ca-app-pub-0000000000000000/0000000000";
		
		// Destroy the old banner before replacing it, or it stays on screen with nothing left to
		// hide it.
		if(bannerView != null){
			bannerView.Destroy();
		}
		
		bannerView = new BannerView(id, AdSize.Banner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		
		bannerView.LoadAd (request);
		
		
		
		bannerView.OnAdLoaded	+= HandleOnAdLoaded;
		
		if (showAsap) {
			bannerView.Show();	
		}else {
			bannerView.Hide();	
		}
		
		
		
		
		
	}
	
	
	
	static void HandleOnAdLoaded (object sender, EventArgs e){
		
		try {
			// A listener's exception is logged, not passed back to the ads plugin.
			if (AdLoaded != null)
				AdLoaded(null, null);	
		}catch (Exception ex) {
			UnityEngine.Debug.Log("SUNW AdMobManager.AdLoaded exception " + ex.Message);
		}

	}
	
	
	public static void RequestInterstitial(){
		
		string id = "ca-app-pub-0000000000000000/1111111111";
		
		// Destroy the old interstitial before replacing it, so its ad is released.
		if(interstitial != null){
			interstitial.Destroy();
		}
		
		interstitial = new InterstitialAd (id);
		AdRequest request = new AdRequest.Builder ().Build ();

		interstitial.LoadAd (request);
	}
	
	
	
	public static void ShowInterstitial(){
		
		try {
			// Throws if RequestInterstitial was never called; the catch swallows it and nothing is
			// shown.
			if (interstitial.IsLoaded()){
				//show ad
				interstitial.Show();
			}
				
		}catch (Exception ex) {
		}
	}
	
}
