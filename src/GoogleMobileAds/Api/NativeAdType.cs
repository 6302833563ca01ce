namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The types of native ads that can be created.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A native custom template ad.
        /// </summary>
        CustomTemplate
    }
}
