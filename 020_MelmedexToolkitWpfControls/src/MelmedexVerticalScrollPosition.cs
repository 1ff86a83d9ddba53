namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Where a vertical scroll bar is placed.
    /// Has the same members and order as OptionVerticalScrollPosition, which the views cast to this type.
    /// </summary>
    public enum MelmedexVerticalScrollPosition
    {
        Right,
        Left
    }
}
