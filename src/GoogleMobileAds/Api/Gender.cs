namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender specified for advertisement.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender is not specified.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female = 2,
    }
}
