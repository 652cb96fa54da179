/*
 * Access to a loaded custom native template ad. Assets are looked up by name as text or as image
 * bytes, and the caller reports impressions and clicks back through this interface.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        // Gets template ID of the ad.
        string GetTemplateId();

        // Returns assets keyed on their Asset Name.
        // Returns null if Custom NativeTemplate Ads is yet to be loaded.
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Text counterpart of GetImageByteArray, keyed by asset name.
        /// </summary>
        string GetText(string key);

        // Call this method when the user clicks on specified asset.
        void PerformClick(string assetName);

        List<string> GetAvailableAssetNames();
        
        // Call this method when the ad template is shown to the user.
        void RecordImpression();
    }
}
