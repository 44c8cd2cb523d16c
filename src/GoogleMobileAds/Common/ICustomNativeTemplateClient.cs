using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
	// An interface for a custom native template client.
  public interface ICustomNativeTemplateClient
  {
    // Returns the id of a template.
    string GetTemplateId();

    // Retrieves an image resource from the ad and returns it as a byte array.
    byte[] GetImageByteArray(string key);

    // Returns a list of the assets that are available for use in the ad.
    List<string> GetAvailableAssetNames();

    // Returns the text associated with a key.
    string GetText(string key);

    // Notifies an ad that a click event has occurred as part of the provided assetName.
    void PerformClick(string assetName);

    // Notifies the ad that an impression has occurred.
    void RecordImpression();
  }
}
