namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Defines an interface for the native client library - handles creation, load and destruction of
    /// interstitial ads served by AdMob.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// The other members act on the ad created here, so call this first.
        /// </summary>
        void CreateInterstitialAd(String adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// UIManager checks this before every Show call.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
				
		/// <summary>
		/// Takes the same Android public key that IInAppPurchaseHandler.AndroidPublicKey exposes.
		/// </summary>
		void SetInAppPurchaseParams (IInAppPurchaseListener listener, String androidPublicKey);
    }
}
