/*
 * Gender values for the mobile ads API, with Unknown first.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
