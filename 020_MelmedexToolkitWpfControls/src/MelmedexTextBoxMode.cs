namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// How a text box takes its text: one line, or several.
    /// </summary>
    public enum MelmedexTextBoxMode
    {
        Normal,
        Multiline
    }
}
