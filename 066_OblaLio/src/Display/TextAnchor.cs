/*
 * Names the nine anchor positions for placing text: four sides, four corners and the center. The
 * later compass members are aliases that reuse those same values.
 */
namespace OblaLio.Display
{
    public enum TextAnchor
    {
        LeftSide,
        TopSide,
        RightSide,
        BottomSide,
        TopLeftCorner,
        TopRightCorner,
        BottomLeftCorner,
        BottomRightCorner,
        Center,
        // The compass spellings of API V9 and V13.
        Left = LeftSide,
        /// <summary>
        /// Each alias equals its target, so ToString on such a value may print either name.
        /// </summary>
        Top = TopSide,
        Right = RightSide,
        Bottom = BottomSide,
        NorthWest = TopLeftCorner,
        NorthEast = TopRightCorner,
        SouthWest = BottomLeftCorner,
        SouthEast = BottomRightCorner,
    }
}
