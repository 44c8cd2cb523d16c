using System;

namespace GoogleMobileAds.Api
{
	/// <summary>
  /// ICustomInAppPurchase is a wrapper interface which represents a purchase of an
  /// in-game item. Developers should record the resolution of the in-app purchase
  /// this using the provided <see cref="GoogleMobileAds.Api.CustomInAppPurchaseEventArgs"/> in the event handler
  /// for custom in-app purchases.
  /// </summary>
  public interface ICustomInAppPurchase
  {
    /// <value>
    /// The product ID which should match a SKU registered in the Developer Console
    /// which will be purchased.
    /// </value>
    string ProductId { get; }

    /// <remarks>
    /// Record the resolution of an in-app purchase. If this library can not
    /// find the present purchase (in case the in-app purchase button was never
    /// acted on) nothing will be done.
    /// </remarks>
    /// <param name="resolution">
    /// <see cref="GoogleMobileAds.Api.PurchaseResolutionType"/>
    /// </param>
    void RecordResolution(PurchaseResolutionType resolution);
  }
}
