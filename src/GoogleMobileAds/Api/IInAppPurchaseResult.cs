namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Interface for acessing InAppPurchase result data.
	/// </summary>
	public interface IInAppPurchaseResult
	{
		/// <summary>
		/// Completes the purchase described by this result.
		/// </summary>
		void FinishPurchase ();

		string ProductId { get; }
	}
}
