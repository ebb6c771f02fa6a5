// A plain stand-in for the Google Mobile Ads plug-in: ads load at once; showing one tells the host.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest {}
	public class LoadAdError {}
	public class Reward {}

	public class Ad<T> where T : new()
	{
		public static void Load(string adUnitId, AdRequest request, Action<T, LoadAdError> callback) => callback(new T(), null);
	}

	public class InterstitialAd : Ad<InterstitialAd>
	{
		bool shown;
		public bool CanShowAd() => !shown;

		public void Show()
		{
			shown = true;
			Application.handedOn.Add("interstitial ad shown");
		}
	}

	public class RewardedAd : Ad<RewardedAd>
	{
		public void Show(Action<Reward> callback)
		{
			Application.handedOn.Add("rewarded ad shown");
			callback(new Reward());
		}
	}
}
