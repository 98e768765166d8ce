using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform-side access to the assets of one custom native template ad, looked up by asset
    /// name.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Returns the image asset for key as raw bytes.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        /// <summary>
        ///     Returns the string representation of the mapping of the assetName to the value of type string.
        /// </summary>
        /// <returns>The string.</returns>
        /// <param name="key">Key.</param>
        string GetText(string key);

        /// <summary>
        ///     Records a click on the asset.
        /// </summary>
        /// <param name="assetName">Asset name.</param>
        void PerformClick(string assetName);

        /// <summary>
        ///     Records an impression of the asset.
        /// </summary>
        void RecordImpression();
    }
}
