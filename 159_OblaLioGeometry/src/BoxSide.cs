namespace OblaLio.Geometry
{
    /// <summary>
    /// Which side of a box to take on one axis when picking a corner: the low (minimum) or the
    /// high (maximum) end. The other names are the same two sides as callers read them on screen.
    /// </summary>
    public enum BoxSide
    {
        Min,
        Max,
        Low = Min,
        High = Max,
        Negative = Min,
        Positive = Max,
        Bottom = Min,
        Right = Max,
        Top = Max
    }
}
