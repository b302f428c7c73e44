/*
 * Sets up the shared AdsManager with Admob, Heyzap and Unity Ads IDs in Awake and then initializes
 * it. Start shows a Heyzap interstitial and the banner, and caches a video module two seconds
 * later.
 */
using UnityEngine;

public class ADSintializer : MonoBehaviour {

	public static bool check;

	void Awake () {
		
		AdsManager ADSManager = AdsManager.SharedObject();
		
		//Assign Admob form Manager.cs    
		ADSManager.admobBannerID = "YOUR_ADMOB_BANNER_ID";
		ADSManager.showBannerAtTop = true;
		
		//Assign Heyzap from Manager.cs
		ADSManager.HeyzapPublisherID = "YOUR_HEYZAP_PUBLISHER_ID";
		
		//Assign Unity Game Id from Manager.cs        
		ADSManager.UnityAdsId = "YOUR_UNITY_ADS_GAME_ID";
		
		//Inilialize SDk 
		ADSManager.Initialize();
	}

	void Start () {

		// check is static and so keeps its value across scene loads, which means only the first
		// instance to run Start shows the interstitial.
		if (check == false) 
		{
			AdsManager.SharedObject().ShowHeyzapInterstitial();
			check = true;
		}
		AdsManager.SharedObject().ShowBanner();
		Invoke("CachevideoAd", 2.0f);
	}

	void Update () {
	}
	#region Functions
	public void videoAd()
	{
		AdsManager.SharedObject().ShowLeadboltVideoAd();
	}
	void CachevideoAd()
	{
		AppTrackerAndroid.loadModuleToCache("video");
	}
	public void callUnityAds()
	{
		AdsManager.SharedObject().ShowUnityADS();
	}
	#endregion
}
