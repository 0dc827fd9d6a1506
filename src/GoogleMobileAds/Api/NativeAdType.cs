namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The native ad types that can be requested.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A native ad with custom assets.
        /// </summary>
        CustomTemplate,
    };
}
