using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines the client interface for CustomNativeTemplateAd.
    // This is the per-instance protocol owned by CustomNativeTemplateAd.
    public interface ICustomNativeTemplateClient
    {
        // Returns the unique string ID of the template that defines available formats for this
        // native ad.
        string GetTemplateId();

        // Performs the click action of an asset with a bound click listener.
        void PerformClick(string assetName);

        // Records an impression and triggers impression-tracking URLs.
        void RecordImpression();

        // Returns the list of assets that this custom native ad contains.
        List<string> GetAvailableAssetNames();

        // Gets an image value for the given key.
        byte[] GetImageByteArray(string key);

        // Gets a string value for the given key.
        string GetText(string key);
    }
}
