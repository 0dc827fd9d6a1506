namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Values for setting the gender to be used in ad requests.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Gender is set to male.
        /// </summary>
        Male,

        /// <summary>
        /// Gender is set to female.
        /// </summary>
        Female
    }

}
