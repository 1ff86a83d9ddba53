namespace Melmedex.Toolkit.Wpf.Controls.Geometry
{
    /// <summary>
    /// The thickness of a line.
    /// Has the same members and order as OptionLineSize, which the views cast to this type.
    /// </summary>
    public enum MelmedexLineSize
    {
        Default,
        Medium,
        Large,
        Small
    }
}
