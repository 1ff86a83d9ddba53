/*
 * Anchor positions: four sides, four corners and the center, nine in all.
 */
namespace OblaLio.Api.V19
{
    public enum LocationPoint
    {
        LeftSide,
        TopSide,
        RightSide,
        BottomSide,
        TopLeftCorner,
        TopRightCorner,
        BottomLeftCorner,
        BottomRightCorner,
        Center
    }
}
