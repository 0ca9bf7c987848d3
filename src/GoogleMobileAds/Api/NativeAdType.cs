namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes different types of native ad formats.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This ad type can be used to load native templates.
        /// </summary>
        CustomTemplate,
    }
}
