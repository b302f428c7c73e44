// Stands in for the ad SDKs (AdMob, Heyzap, Leadbolt, Unity Ads): nothing is shown or sent, each call prints what would happen.
using System;

public class AdsManager
{
	static AdsManager manager;
	public string admobBannerID, HeyzapPublisherID, UnityAdsId;
	public bool showBannerAtTop;

	public static AdsManager SharedObject() { return manager ?? (manager = new AdsManager()); }

	public void Initialize() { Console.WriteLine("ads: initialize AdMob " + admobBannerID + ", Heyzap " + HeyzapPublisherID + ", Unity Ads " + UnityAdsId); }
	public void ShowBanner() { Console.WriteLine("ads: AdMob banner " + admobBannerID + " at the " + (showBannerAtTop ? "top" : "bottom")); }
	public void ShowHeyzapInterstitial() { Console.WriteLine("ads: Heyzap interstitial for " + HeyzapPublisherID); }
	public void HideAdmobInterstitial() { Console.WriteLine("ads: AdMob interstitial hidden"); }
	public void ShowLeadboltVideoAd() { Console.WriteLine("ads: Leadbolt video"); }
	public void ShowUnityADS() { Console.WriteLine("ads: Unity Ads video for " + UnityAdsId); }
}

public static class AppTrackerAndroid
{
	public static void loadModuleToCache(string module) { Console.WriteLine("ads: Leadbolt caches module " + module); }
}
