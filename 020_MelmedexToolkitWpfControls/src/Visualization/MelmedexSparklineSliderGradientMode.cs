namespace Melmedex.Toolkit.Wpf.Controls.Visualization
{
    /// <summary>
    /// How a sparkline slider colors its sparkline.
    /// Has the same members and order as OptionSparklineSliderGradientMode.
    /// </summary>
    public enum MelmedexSparklineSliderGradientMode
    {
        ValueOffsets,
        HeatmapByDepth
    }
}
