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
        CardinalPoint
    }
}
