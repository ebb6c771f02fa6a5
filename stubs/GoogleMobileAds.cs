// A plain stand-in for the Google Mobile Ads plug-in: ads load at once; showing one tells the host.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest {}
	public class LoadAdError {}
	public class Reward {}

	public class InterstitialAd
	{
		bool shown;
		public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> callback) => callback(new InterstitialAd(), null);
		public bool CanShowAd() => !shown;

		public void Show()
		{
			shown = true;
			Application.handedOn.Add("interstitial ad shown");
		}
	}

	public class RewardedAd
	{
		public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, LoadAdError> callback) => callback(new RewardedAd(), null);

		public void Show(Action<Reward> callback)
		{
			Application.handedOn.Add("rewarded ad shown");
			callback(new Reward());
		}
	}
}
