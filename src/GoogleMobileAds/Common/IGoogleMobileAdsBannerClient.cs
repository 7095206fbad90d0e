namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Defines an interface for the native client library - handles creation, load and destruction 
    /// of banner ads served by AdMob that support the full range of ad sizes.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// The other members act on the view created here, so call this first.
        /// </summary>
        void CreateBannerView(String adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        /// <summary>
        /// After this a new view must be created before loading again.
        /// </summary>
        void DestroyBannerView();
    }
}
