namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The gender of a user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0 and is the default.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
