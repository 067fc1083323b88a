namespace GoogleMobileAds.Api
{
    /// <summary> The Interface for a purchase result. </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary> Product ID of the class implements this interface. Your in-app products you would like to provide to users.</summary>
        string ProductId { get; }

        /// <summary> It affects a billing service to execute a specific logic that like a consume, redirect or something. </summary>
        void FinishPurchase();
    }
}
