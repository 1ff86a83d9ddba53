namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The corner a radial corner menu is laid out in.
    /// </summary>
    public enum MelmedexRadialCornerLayoutPosition
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
