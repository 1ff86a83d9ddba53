namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// Where a guide's leader line attaches to the annotated control.
    /// </summary>
    public enum MelmedexControlGuideLeaderPosition
    {
        None,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        BottomLeft,
        Left,
        TopLeft
    }
}
