namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The look of a hyperlink.
    /// </summary>
    public enum MelmedexHyperlinkTreatment
    {
        Default,
        Text,
        Button
    }
}
