namespace OblaLio
{
    /// <summary>
    /// Right is 0; NotShown is last, so appending positions before it renumbers it.
    /// </summary>
    public enum ToolGuidePosition
    {
        Right,
        Left,
        Top,
        Bottom,
        NotShown,
        TopLeft,
        BottomLeft,
        RightMiddle = Right,
        LeftMiddle = Left,
        TopRight = Top,
        BottomRight = Bottom,
        LeftTop = TopLeft,
        Hidden = NotShown,
        Disabled = NotShown,
        // The main form's spellings: the lower left corner, the first (default) position.
        LowerLeftCorner = BottomLeft,
        Position1 = Right
    }
}
