namespace GoogleMobileAds.Api
{
	/// <summary>
	/// The position in which to place a BannerView on the screen. 
	/// </summary>
	public enum AdPosition
	{
		/// <summary>
		/// Top and Bottom center the banner horizontally. The others pin it to a corner.
		/// </summary>
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}
}
