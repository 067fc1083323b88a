namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary> Listener interface for In App Purchases. An instance of the listener is created
    /// and passed to Android's Store through the SDK. The methods of this interface dispatch events
    /// on the Android Store events to Unity.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary> Called when the purchase is successful.</summary>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary> Called when the store needs to verify a purchase before it is made.</summary>
        bool FireIsValidPurchase(string sku);
    }
}
