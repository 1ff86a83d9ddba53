namespace OblaLio.Drawing
{
    /// <summary>
    /// How a view's orientation is derived.
    /// </summary>
    public enum DrawingViewOrientationType
    {
        General,
        Projected,
        Auxiliary,
        Detailed,
        Linked,
        TopProjected,
        BottomProjected,
        LeftProjected,
        RightProjected,
        Standard = General
    }
}
