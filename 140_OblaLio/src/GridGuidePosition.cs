/*
 * Sets where the grid guide sits. LowerCenter is an alias of Bottom, and LowerRightCorner is an
 * alias of Corner.
 */
namespace OblaLio
{
    public enum GridGuidePosition
    {
        Default = 0,
        Corner = 1,
        Bottom = 2,
        LowerCenter = Bottom,
        LowerRightCorner = Corner,
    }
}
