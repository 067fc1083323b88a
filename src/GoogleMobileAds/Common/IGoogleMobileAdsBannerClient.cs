namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Banner operations an ad client supplies. CreateBannerView takes the unit ID, size and
    /// position. ShowBannerView only undoes HideBannerView, and after DestroyBannerView the banner
    /// must be created again before further use.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Instantiates the Google Mobile Ads Banner view. 
        /// This launches a web view and loads the URL of the actual ad, 
        /// hence appropriate measures need to be taken to comply with the policies.
        /// </summary>
        /// <param name="adUnitId">The Ad Unit ID to be used for this ad.</param>
        /// <param name="adSize"> The AdSize of this banner.</param>
        /// <param name="position"> The AdPosition to place the ad at.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary> Loads an ad. </summary>
        /// <param name="request">The AdRequest object for the load call.</param> 
        void LoadAd(AdRequest request);

        /// <summary> Shows the Banner view.</summary>
        /// This is only used after HideBannerView has been called.
        void ShowBannerView();

        /// <summary>
        /// Hides the banner from view. 
        /// The ad will be removed from view and the user would not be able to interact with the ad.
        /// To show the banner after calling this method, ShowBannerView has to be called.
        /// </summary>
        void HideBannerView();

        /// <summary> Destroys the Banner View. Call this to clean up the ad. </summary>
        void DestroyBannerView();
    }
}
