namespace Melmedex.Toolkit.Wpf.Controls.Progress
{
    /// <summary>
    /// The border colour of a progress border; the option's OptionProgressBorderColor is cast to it by number.
    /// No file names a member of either.
    /// </summary>
    public enum MelmedexProgressBorderColor
    {
    }
}
