/*
 * Hides the Admob interstitial on Awake, then after two seconds clears the static FIRSTTIME flag.
 */
using UnityEngine;

public class adsController : MonoBehaviour {

	public static bool FIRSTTIME = true;

	void Awake () {
		AdsManager.SharedObject().HideAdmobInterstitial();
		Invoke("calAds" , 2.0f);
	}
	
	void calAds () {
		if(FIRSTTIME == true)
		{
			FIRSTTIME = false;
		}
	}
}
