// Stand-ins for the ad and analytics SDKs that the game calls (AdMob's GoogleMobileAdsPlugin, AppLovin,
// Chartboost, Google Analytics), which are services and are not rebuilt: no network and no ids. The ad at
// hand is a placeholder; each ad shown, SDK started and screen logged is one line on the console.
using System;
using UnityEngine;

public static class GoogleMobileAdsPlugin
{
	public static event Action InterstitialReceivedAd;
	public static event Action<string> InterstitialFailedToReceiveAd;
	static string adUnitId;

	public static void CreateInterstitial(string id) => adUnitId = id;

	public static void RequestInterstitial(bool isTesting)
	{
		// Answers within the call. The real plugin fetches the ad over the network and answers
		// later.
		if (adUnitId == null) InterstitialFailedToReceiveAd?.Invoke("no interstitial created");
		else InterstitialReceivedAd?.Invoke();
	}

	public static void ShowInterstitial() => Console.WriteLine("ad: AdMob interstitial shown");
}

public static class AppLovin
{
	public static void InitializeSdk() => Console.WriteLine("AppLovin SDK started");
	public static void ShowInterstitial() => Console.WriteLine("ad: AppLovin interstitial shown");
}

namespace Chartboost
{
	public static class CBBinding
	{
		public static void showInterstitial(string location) => Console.WriteLine("ad: Chartboost interstitial shown at " + location);
	}
}

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;
	public void LogScreen(string title) => Console.WriteLine("analytics: screen " + title);
}
