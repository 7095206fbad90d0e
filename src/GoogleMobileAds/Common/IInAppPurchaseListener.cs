namespace GoogleMobileAds.Common
{
	using System;
	using GoogleMobileAds.Api;

	/// <summary>
	/// Interface for handling InAppPurchase events. Used with 
	/// IGoogleMobileAdsInterstitialListener.SetInAppPurchaseParams.
	/// </summary>
	internal interface IInAppPurchaseListener
	{
		/// <summary>
		/// This mirrors IInAppPurchaseHandler.OnInAppPurchaseFinished on the internal listener
		/// side.
		/// </summary>
		void FireOnInAppPurchaseFinished (IInAppPurchaseResult result);

		/// <summary>
		/// This mirrors IInAppPurchaseHandler.IsValidPurchase, taking the same sku string.
		/// </summary>
		bool FireIsValidPurchase (String sku);
	}
}
