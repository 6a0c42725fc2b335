// Stand-in for the ad networks the game calls (interstitials, video ads, store links). Ad services
// are not rebuilt here: each call prints that no ad network is here.
using UnityEngine;

public static class AdNetwork
{
	// Placeholders: the store's page for this game and its publisher are not in the scripts.
	const string PackageName = "game.package.placeholder";
	const string PublisherName = "publisher.placeholder";

	static void NoAds(string call) { Debug.Log("AdNetwork." + call + ": no ad network is here"); }

	public static void loadAdNetwork() { NoAds("loadAdNetwork"); }
	public static void LoadInterstitail() { NoAds("LoadInterstitail"); }
	public static void showChartboost() { NoAds("showChartboost"); }
	public static void ShowUnityAdd() { NoAds("ShowUnityAdd"); }
	public static void showAdMobInterstitial() { NoAds("showAdMobInterstitial"); }

	public static string rateUsLink() { return "market://details?id=" + PackageName; }
	public static string moreAppsLink() { return "market://search?q=pub:" + PublisherName; }
}
