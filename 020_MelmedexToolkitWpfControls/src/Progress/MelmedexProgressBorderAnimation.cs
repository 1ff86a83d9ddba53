namespace Melmedex.Toolkit.Wpf.Controls.Progress
{
    /// <summary>
    /// The animation of a progress border; the option's OptionProgressBorderAnimation is cast to it by number.
    /// No file names a member of either.
    /// </summary>
    public enum MelmedexProgressBorderAnimation
    {
    }
}
