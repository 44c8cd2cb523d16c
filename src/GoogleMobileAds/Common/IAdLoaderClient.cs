using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	// An interface for an Ad Loader client.
	public interface IAdLoaderClient
	{
    // Occurs when an ad loader finished loading a custom native template ad.
    event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

    // Occurs when an ad loader has failed to load an ad.
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    // Instructs an ad loader client to load an ad using an AdRequest.
    void LoadAd(AdRequest request);
	}
}
