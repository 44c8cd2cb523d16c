namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Represents the locations where ads can be placed.
	/// </summary>
	public enum AdPosition
	{
		/// <summary>
		/// Values count from 0 in this order: Top is 0 and Center is 6.
		/// </summary>
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		Center
	}
}
