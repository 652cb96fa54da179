/*
 * Screen anchors for banner and native express views, each with an explicit fixed number.
 */
namespace GoogleMobileAds.Api
{
    // Enum specifing the banner ad position on the screen.
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6
    }
}
