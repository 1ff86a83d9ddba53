namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// Where a guide caption is placed on its control.
    /// </summary>
    public enum MelmedexControlGuideCaptionPosition
    {
        Center,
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
