namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender of the user for the purposes of ad serving.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is pinned to 0, so Male is 1 and Female is 2.
        /// </summary>
        Unknown = 0, // The gender is unknown.
        Male,        // Male user.
        Female       // Female user.
    }
}
