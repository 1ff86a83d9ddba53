namespace OblaLio
{
    /// <summary>
    /// Left is the zero default.
    /// </summary>
    public enum TorusProjectionSide
    {
        Left,
        Right,
        Inner,
        Center,
        Outer,
        // The torus dimension's spellings of the rings it picks on (144 DimensionUIHelper): the hole
        // is the inner ring, the top the center ring, the outside the outer ring.
        Hole = Inner,
        Top = Center,
        Outside = Outer
    }
}
