namespace Melmedex.Toolkit.Wpf.Controls.Progress
{
    /// <summary>
    /// The track colour of a <see cref="Melmedex.Toolkit.Wpf.Controls.MelmedexProgressBorder"/>: the styles keep
    /// one gradient for each (MelmedexProgressBorderTrackColorColor1..3GradientStopsKey). The option's
    /// OptionProgressTrackColor is cast to it by number, so the members stand in the same order.
    /// </summary>
    public enum MelmedexProgressTrackColor
    {
        Color1,

        Color2,

        Color3
    }
}
