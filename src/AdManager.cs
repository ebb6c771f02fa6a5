/*
 * Keeps one interstitial ad in a static field, which the load callback fills, and checks it before
 * showing it. A rewarded ad is loaded on each request and shown as soon as it arrives, with the
 * reward callback passed through.
 */
using System;
using GoogleMobileAds.Api;

// The game's ads; the ad unit ids are placeholders.
public static class AdManager
{
	static InterstitialAd interstitial;

	public static void InterstitialReklamAl()
	{
		InterstitialAd.Load("YOUR_INTERSTITIAL_ID", new AdRequest(), (ad, error) => interstitial = ad);
	}

	public static bool InterstitialHazirMi()
	{
		return interstitial != null && interstitial.CanShowAd();
	}

	public static void InterstitialGoster()
	{
		interstitial.Show();
	}

	public static void RewardedReklamGoster(Action<Reward> odulVerildi)
	{
		RewardedAd.Load("YOUR_REWARDED_ID", new AdRequest(), (ad, error) => ad?.Show(odulVerildi));
	}
}
