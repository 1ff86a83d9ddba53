namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The border of a tab control: that of a window, of content, or of a casing.
    /// </summary>
    public enum MelmedexTabControlBorderTreatment
    {
        Windowed,
        Content,
        Casing
    }
}
