namespace OblaLio
{
    /// <summary>
    /// The context in which to display a custom control.
    /// </summary>
    public interface ICustomPropertyEditorContext
    {
        /// <summary>
        /// Current property value.
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Close the editor window.
        /// </summary>
        void CloseEditor();
    }
}
