namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     Represents a location on the screen where an ad can be placed.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        ///     Align to top of parent
        /// </summary>
        Top,

        /// <summary>
        ///     Align to bottom of parent
        /// </summary>
        Bottom,

        /// <summary>
        ///     Align to top left corner of parent
        /// </summary>
        TopLeft,

        /// <summary>
        ///     Align to top right corner of parent
        /// </summary>
        TopRight,

        /// <summary>
        ///     Align to bottom left corner of parent
        /// </summary>
        BottomLeft,

        /// <summary>
        ///     Align to bottom right corner of parent
        /// </summary>
        BottomRight,

        /// <summary>
        ///     Align to center of parent
        /// </summary>
        Center
    }
}
