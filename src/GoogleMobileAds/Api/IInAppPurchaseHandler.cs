namespace GoogleMobileAds.Api
{
    /// <summary> The Interface for a listener for in-app billing events. </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary> Gets the base-64 encoded public key for Google Play's Billing. </summary>
        string AndroidPublicKey { get; }

        /// <summary>
        /// Is your custom method to verifyate the given priduct id before to starting to purchase.
		/// Like, there is a wallet logic in your game and you need to check validation for this.
        /// You must be set a promotion id via SetInAppPurchaseHandler and call this method if it was returned values correctry.
        /// </summary>
        /// <param name="sku">Product sku.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Here is called when the purchase success and that's timing of you should call FinishPurchase method.
        /// The result's FinishPurchase executes a logic according to a billing service.
        /// </summary>
        /// <param name="result">Purchase result. You must call FinishPurchase method after whatever your logic which affeted by the purchase.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
    }
}
