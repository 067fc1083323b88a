namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Interstitial operations an ad client supplies. CreateInterstitialAd comes first, and
    /// IsLoaded tells whether ShowInterstitial has an ad to show. SetInAppPurchaseParams attaches
    /// the purchase listener and the Android public key.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary> Instantiates the Google Mobile Ads Interstitial Ad. </summary>
        /// <param name="adUnitId">The Ad Unit ID to be used for the Interstitial.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary> Requests the Interstitial ad to be loaded. </summary>
        /// <param name="request">The AdRequest object for the load call.</param>
        void LoadAd(AdRequest request);

        /// <summary> Returns true if the Interstitial ad has been loaded. False, otherwise. </summary>
        bool IsLoaded();

        /// <summary> Displays the Interstitial Ad. </summary>
        void ShowInterstitial();

        /// <summary> Destroys the Interstitial ad. Call this to clean up the ad. </summary>
        void DestroyInterstitial();

        /// <param name="listener">The InApp Purchase listener.</param> 
        /// <param name="androidPublicKey"> The Android public key.</param>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
