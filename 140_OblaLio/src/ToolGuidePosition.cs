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
        Position1 = Right,
        // A guide floating free of the window's edges: a position of its own, after BottomLeft.
        Float = BottomLeft + 1,
        // The overlay's and the cockpit's spellings: the middle of the right side, the top
        // (below the menu), and the default position the cockpit restores.
        Middle = Right,
        BelowMenu = Top,
        BehindDirect = Right,
        // The journal's spellings (its SOTG flag: true puts the guide in the status bar, false near the
        // mouse): the bottom edge, where the status bar is, and the guide floating free of the edges.
        Statusbar = Bottom,
        NearMouse = Float
    }
}
