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
        /// <summary>
        /// A detail view shown mirrored (API V19 treats it as a detail view).
        /// </summary>
        DetailFlipped,
        Standard = General,
        /// <summary>
        /// API V19's spellings: Detail is the detail view; Top, Bottom, Left and Right the views projected
        /// that way from their parent, Front and Rear the other projections (TryGetProjectedOrientationType
        /// gives Projected for any rotation but the four).
        /// </summary>
        Detail = Detailed,
        Top = TopProjected,
        Bottom = BottomProjected,
        Left = LeftProjected,
        Right = RightProjected,
        Front = Projected,
        Rear = Projected,
        Projection = Projected
    }
}
