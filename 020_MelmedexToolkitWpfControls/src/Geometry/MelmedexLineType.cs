namespace Melmedex.Toolkit.Wpf.Controls.Geometry
{
    /// <summary>
    /// The dash pattern of a line.
    /// Has the same members and order as OptionLineType, which the views cast to this type.
    /// </summary>
    public enum MelmedexLineType
    {
        Solid,
        ZigZag,
        Hidden,
        Dashed,
        Dotted,
        LongDashDotted,
        LongDashDoubleDotted,
        LongDashDefaultDash,
        LongDashDoubleDefaultDash
    }
}
