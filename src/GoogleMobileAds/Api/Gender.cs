namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Values for setting a gender value for an AdRequest.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Unknown is the first value, so it is also default(Gender).
		/// </summary>
		Unknown,
		Male,
		Female
	}
}
