namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// Constraint kinds a snap can add to a sketch; Unsupported marks snaps that add none.
    /// </summary>
    public enum DCMSnapConstraint
    {
        Unsupported,
        Parallel,
        Perpendicular,
        EqualRadius,
        Concentric,
        Midpoint,
        Square,
        Endpoint,
        Curve,
        Tangent,
        CardinalPoint,
        // The rectangle ratio snap's spellings: its square snap (equal sides) is Square, any other adds none.
        Equal = Square,
        None = Unsupported
    }
}
