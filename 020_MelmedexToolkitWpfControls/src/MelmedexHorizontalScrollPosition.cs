namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Where a horizontal scroll bar is placed.
    /// Has the same members and order as OptionHorizontalScrollPosition, which the views cast to this type.
    /// </summary>
    public enum MelmedexHorizontalScrollPosition
    {
        Bottom,
        Top
    }
}
