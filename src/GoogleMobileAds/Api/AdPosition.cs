namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The position on the screen. 
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top is 0, so it is the default value.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
