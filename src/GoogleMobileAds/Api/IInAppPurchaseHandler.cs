namespace GoogleMobileAds.Api
{
	using System;

	/// <summary>
	/// Interface for receiving notifications of InAppPurchase events. Used 
	/// with InterstitialAd.SetInAppPurchaseHandler.
	/// </summary>
	public interface IInAppPurchaseHandler
	{
		/// <summary>
		/// The result passed here exposes FinishPurchase and the purchased ProductId.
		/// </summary>
		void OnInAppPurchaseFinished (IInAppPurchaseResult result);

		bool IsValidPurchase (String sku);

		string AndroidPublicKey { get; }
	}
}
