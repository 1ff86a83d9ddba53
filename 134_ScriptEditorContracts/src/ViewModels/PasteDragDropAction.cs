namespace ScriptEditorContracts.ViewModels
{
    /// <summary>
    /// Stage of a paste or drag-drop; CanPaste and DragEnter or DragOver query the drop before any
    /// data is inserted.
    /// </summary>
    public enum PasteDragDropAction
    {
        CanPaste,
        Paste,
        PasteComplete,
        DragEnter,
        DragOver,
        DragDrop
    }
}
