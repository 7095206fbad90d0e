// Stand-in for the Google Mobile Ads SDK, written from what the scripts call. No ad is fetched or
// displayed: a loaded interstitial only logs that it was shown.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = request != null;

        public bool IsLoaded() => loaded;

        public void Show() => Debug.Log("Interstitial ad shown: " + adUnitId);

        public void Destroy() => loaded = false;
    }

    public class BannerView
    {
    }

    public class AdSize
    {
    }
}
