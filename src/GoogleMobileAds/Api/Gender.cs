namespace GoogleMobileAds.Api
{
	/// <summary>
  /// Gender of a targeted user.
  /// </summary>
  public enum Gender
  {
    /// <remarks>
    /// The gender of the targeted user is unknown.
    /// </remarks>
    Unknown,

    /// <remarks>
    /// The targeted user is male.
    /// </remarks>
    Male,

    /// <remarks>
    /// The targeted user is female.
    /// </remarks>
    Female,
  }
}
