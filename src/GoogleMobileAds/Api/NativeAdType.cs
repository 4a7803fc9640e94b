namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad types supported.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The only member, so it is also the default value 0.
        /// </summary>
        CustomTemplate = 0,   // A custom native template ad type.
    }
}
