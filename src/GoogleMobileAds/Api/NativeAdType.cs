namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Custom templates are the only native ad type defined.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        ///     An ad leveraging adaptors that strictly use custom templates.
        ///     This ad type is built using assets and template ids specified by the AD_MANAGER
        ///     and can be rendered without publisher intervention.
        /// </summary>
        CustomTemplate
    }
}
