namespace GoogleMobileAds.Api
{
	/// <summary>
  /// Represents the different types of native ads.
  /// </summary>
  public enum NativeAdType
  {
    /// <summary>
    /// Represents a custom unified native ad style whose layout is completely customizable.
    /// </summary>
    CustomTemplate,
  }
}
