namespace GoogleMobileAds.Api
{
	/// <summary>
  /// Describes the resolution of an in-app purchase attempted as a result of a 
  /// <see cref="GoogleMobileAds.Api.CustomInAppPurchaseEventArgs"/> event.
  /// </summary>
  public enum PurchaseResolutionType
  {
    /// <summary>
    /// Describes a purchase whose status could not resolved due to an error.
    /// </summary>
    Failure,
    /// <summary>
    /// Describes a purchase which has been resolved successfully.
    /// </summary>
    Success,
    /// <summary>
    /// Describes a purchase which was cancelled by the user.
    /// </summary>
    Cancelled,
    /// <summary>
    /// Describes an attempt to purchase an invalid product.
    /// </summary>
    InvalidProduct,
  }
}
