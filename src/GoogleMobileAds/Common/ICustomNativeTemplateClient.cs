using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Gives access to a loaded custom native template ad. Asset names from GetAvailableAssetNames
    /// are the keys for GetText, GetImageByteArray and PerformClick.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Retrieves the tempalte id from the mediation ad response
        string GetTemplateId();

        // Retrieves an image asset as a jpg. See Image asset guidelines in the
        // admob ui for more information.
        byte[] GetImageByteArray(string key);

        // Get all asset names from the mediation ad response
        List<string> GetAvailableAssetNames();

        // Perform the click action with a given assetName key
        void PerformClick(string assetName);

        // Record an impression action with the google mobile ads sdk.
        void RecordImpression();

        // Retrieve a text asset with the given key
        string GetText(string key);
    }
}
