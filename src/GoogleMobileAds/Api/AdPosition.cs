namespace GoogleMobileAds.Api
{
    /// <summary> Represents the positions of a BannerView on the screen. </summary>
    public enum AdPosition
    {
        /// <summary> Places the ad at the top of the screen. </summary>
        Top = 0,

        /// <summary> Places the ad at the bottom of the screen. </summary>
        Bottom = 1,

        /// <summary> Places the ad in the upper left corner of the screen. </summary>
        TopLeft = 2,

        /// <summary> Places the ad in the upper right corner of the screen. </summary>
        TopRight = 3,

        /// <summary> Places the ad in the bottom left corner of the screen. </summary>
        BottomLeft = 4,

        /// <summary> Places the ad in the bottom right corner of the screen. </summary>
        BottomRight = 5
    }
}
