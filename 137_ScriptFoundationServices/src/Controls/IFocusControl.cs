namespace ScriptFoundation.Controls
{
    /// <summary>
    /// Marks a control of the script editor that takes the keyboard focus (the document and line
    /// editors).
    /// </summary>
    public interface IFocusControl
    {
    }
}
