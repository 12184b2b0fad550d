// A plain stand-in for the MoPub ad plug-in: it shows no ads and logs each call; its ad-unit ids are placeholder names.
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public const string _bannerAdUnitId = "banner-placeholder";
	public const string _interstitialOnGpEndId = "interstitial-gameplay-end-placeholder";
	public const string _interstitialOnSelectionId = "interstitial-selection-placeholder";
	public const string _interstitialOnGpExitId = "interstitial-gameplay-exit-placeholder";

	public static void initBanner(string adUnitId, MoPubAdPosition position)
	{
		Debug.Log("MoPubAds.initBanner " + adUnitId + " " + position);
	}

	public static void loadAd(string adUnitId)
	{
		Debug.Log("MoPubAds.loadAd " + adUnitId);
	}

	public static void showAd(string adUnitId)
	{
		Debug.Log("MoPubAds.showAd " + adUnitId);
	}

	public static void showBanner()
	{
		Debug.Log("MoPubAds.showBanner");
	}

	public static void hideBanner()
	{
		Debug.Log("MoPubAds.hideBanner");
	}
}
