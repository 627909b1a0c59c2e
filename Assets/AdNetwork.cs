using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The game's ads and store links, static so that any scene can call them.
/// </summary>
public static class AdNetwork
{
	public static void Show_Interstitials_Iron_nd_AdMob ()
	{
		RequestInterstitial ();
	}

	public static void Game_Over_Pause_Ads ()
	{
		RequestInterstitial ();
	}

	public static string rateUsLink ()
	{
		return "https://play.google.com/store/apps/details?id=com.example.jungle.run";
	}

	public static string moreAppsLink ()
	{
		return "http://studio.example/";
	}

	// The interstitial shows once it has loaded; a failed load is only logged.
	static void RequestInterstitial ()
	{
		InterstitialAd interstitial = new InterstitialAd ();
		interstitial.OnAdLoaded += (sender, args) => interstitial.Show ();
		interstitial.OnAdFailedToLoad += HandleAdFailedToLoad;
		interstitial.LoadAd ();
	}

	static void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log ("Interstitial failed to load: " + args.Message);
	}
}
