/*
 * Enums for where on screen a banner ad sits, and for a gender value.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
