// Stand-in for the ad services (Leadbolt, Chartboost, Unity Ads, AdColony and AdMob plug-ins).
// Ad services are not rebuilt: every call does nothing and no ad is shown. The scripts call these
// only when Application.platform is Android.
using System.Collections;

public static class AdsTest
{
	public static void ShowLeadboltAudioAD() { }
	public static void ShowLeadboltIntertestial() { }
	public static void Toggle_ads() { }
	public static void ShowChatboost() { }
	public static void InitializeUnityAds(bool testMode) { }
	public static void InitializeAdsColony() { }
	public static void ResetToggles() { }
	public static void InitializeChartboost() { }
	public static IEnumerator displayunityads() { yield break; }
	public static IEnumerator DisplayColonyAds() { yield break; }
}

public class AdmobAd
{
	public enum BannerAdType { Banner }
	public enum AdLayout { Bottom }

	static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() { return instance; }
	public void LoadBannerAd(BannerAdType adType, AdLayout layout) { }
	public void ShowBannerAd() { }
	public void ShowInterstitialAd() { }
	public void LoadInterstitialAd(bool display) { }
}
