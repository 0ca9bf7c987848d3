namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positions of banner ads.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
