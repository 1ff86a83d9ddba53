namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Whether a text box can be edited: editable, disabled, a drop target only, or not given.
    /// </summary>
    public enum MelmedexTextBoxEditMode
    {
        Enabled,
        Disabled,
        Drop,
        Undefined
    }
}
