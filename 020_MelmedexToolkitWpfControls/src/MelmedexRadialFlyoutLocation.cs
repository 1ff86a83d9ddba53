namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Where a radial flyout opens relative to its list.
    /// </summary>
    public enum MelmedexRadialFlyoutLocation
    {
        Auto,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        BottomLeft,
        Left,
        TopLeft,
        Custom
    }
}
