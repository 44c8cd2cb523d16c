namespace GoogleMobileAds.Common
{
    // An interface for a mobile ads client.
    public interface IMobileAdsClient
    {
        // Initialize the Google Mobile Ads SDK with the App ID in the Android Manifest.
        void Initialize(string appId);
    }
}
