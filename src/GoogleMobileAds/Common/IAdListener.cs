namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Events an ad raises: loaded, failed with the native error message, opened, closing, closed,
    /// and leaving the app.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary> Dispatches the event to hook on an ad successfully loading. </summary>
        void FireAdLoaded();

        /// <summary> 
        /// Dispatches the event to hook on an ad failing to load. 
        /// <param name="message"> Error message from the native SDK.</param>
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary> Dispatches the event to hook on an ad being clicked on. </summary>
        void FireAdOpened();

        /// <summary> Dispatches the event to hook on an ad about to close. </summary>
        void FireAdClosing();

        /// <summary> Dispatches the event to hook on an ad closing. </summary>
        void FireAdClosed();

        /// <summary> Dispatches the event to hook on an ad leaving the application. </summary>
        void FireAdLeftApplication();
    }
}
