/*
 * Creates a banner ad at the bottom of the screen and starts loading it. It then hides the banner
 * at once and keeps it in the shared Globals.bannerView field.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

[AddComponentMenu("GoogleMobileAds/Admob")]

public class Admob : MonoBehaviour
{
    /** private instance Method **/
	private void Start()
	{
		Globals.bannerView = new BannerView(
				"YOUR_ADMOB_BANNER_AD_UNIT_ID", 
				AdSize.Banner, 
				AdPosition.Bottom); 
	 
		AdRequest request = new AdRequest.Builder().Build(); 
		Globals.bannerView.LoadAd(request); 
		Globals.bannerView.Hide(); 
	}
} // public class Admob : MonoBehaviour
