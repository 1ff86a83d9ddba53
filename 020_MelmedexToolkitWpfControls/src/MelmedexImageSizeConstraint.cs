namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Which of an image's dimensions its size sets.
    /// Has the same members and order as OptionImageSizeConstraint.
    /// </summary>
    public enum MelmedexImageSizeConstraint
    {
        WidthAndHeight,
        Width,
        Height
    }
}
