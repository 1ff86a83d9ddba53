namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The background of a tab control: that of a window, of content, or of a casing.
    /// </summary>
    public enum MelmedexTabControlBackgroundTreatment
    {
        Windowed,
        Content,
        Casing
    }
}
