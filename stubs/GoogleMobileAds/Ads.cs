// Stand-in for the Google Mobile Ads plugin, an ad service that is not rebuilt: a plain stand-in
// with only the members the game calls. No ad is fetched or drawn; IsShowing tells what would show.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	// Shows once an ad is loaded; hides and shows on request.
	public class BannerView
	{
		private bool loaded;
		public bool IsShowing { get; private set; }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		public void LoadAd(AdRequest request) { loaded = IsShowing = true; }
		public void Show() { IsShowing = loaded; }
		public void Hide() { IsShowing = false; }
	}

	// A request loads it; it shows once.
	public class InterstitialAd
	{
		private bool loaded;
		public bool IsShowing { get; private set; }

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			IsShowing = loaded;
			loaded = false;
		}
	}

	public class CustomNativeEventArgs : EventArgs { }

	public class AdFailedToLoadEventArgs : EventArgs { }
}
