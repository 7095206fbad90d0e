namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Receives Ad Events (ex: AdClosed, AdFailedToLoad)
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is successfully received.
        /// </summary>
        void FireAdLoaded();
        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad opens an overlay that covers the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called right before the ad view closes
        /// </summary>
        void FireAdClosing();


        /// <summary>
        /// Called when the user is about to return to the app after tapping on an ad.	
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad leaves the application (e.g., to go to the browser)
        /// </summary>
	void FireAdLeftApplication();
    }
}
