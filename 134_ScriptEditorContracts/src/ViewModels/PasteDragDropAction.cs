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
        DragDrop,
        // The editor's own actions, which CopyPasteEnumHelper maps here by name.
        None,
        Delete,
        Insert,
        InsertOvertype,
        Overtype,
        Replace,
        // A code snippet put in by the snippet list (the script view model leaves its text unprocessed): a
        // stage of its own, after the others.
        PasteSnippet,
        // Text dragged from one place to another inside the editor (the script view model leaves it
        // unprocessed): a stage of its own.
        Drag
    }
}
