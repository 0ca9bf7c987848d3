/*
 * Requests a bottom banner and an interstitial ad when the component wakes, reading the two ad
 * unit ids at that moment; GetBanner hands out the banner, and ShowInterstitial shows the
 * interstitial.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileADScript : MonoBehaviour
{
	public string bannerAdUnitId;
	public string interstitialAdUnitId;
	private BannerView bannerView;
	public InterstitialAd interstitial;

	void Awake()
	{
		bannerView=new BannerView(bannerAdUnitId,AdSize.Banner,AdPosition.Bottom);
		bannerView.LoadAd(new AdRequest.Builder().Build());

		interstitial=new InterstitialAd(interstitialAdUnitId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public BannerView GetBanner()
	{
		return bannerView;
	}

	public void ShowInterstitial()
	{
		// Asked before the interstitial has loaded, this shows nothing and does not retry.
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}
}
