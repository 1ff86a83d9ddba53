/*
 * Edge where text connects; Middle aliases Center, and the other extra names each alias Left or
 * Right.
 */
namespace OblaLio.Annotations
{
    public enum TextConnectPointEdge
    {
        Top,
        Bottom,
        Left,
        Right,
        Center,
        Middle = Center,
        LeftSideBottom = Left,
        RightSideBottom = Right,
        LeadingEdgeOfLeadingLine = Left,
        TrailingEdgeOfTrailingLine = Right,
        LeftEdge = Left,
        RightEdge = Right
    }
}
