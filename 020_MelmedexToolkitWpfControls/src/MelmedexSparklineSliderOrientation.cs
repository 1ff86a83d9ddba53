namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The side of a sparkline slider its sparkline is drawn on.
    /// Has the same members and order as OptionSparklineSliderOrientation.
    /// </summary>
    public enum MelmedexSparklineSliderOrientation
    {
        Top,
        Left,
        Right,
        Bottom
    }
}
