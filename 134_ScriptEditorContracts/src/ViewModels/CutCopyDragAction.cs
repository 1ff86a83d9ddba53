namespace ScriptEditorContracts.ViewModels
{
    /// <summary>
    /// Tells a cut, copy or drag handler which operation produced the data.
    /// </summary>
    public enum CutCopyDragAction
    {
        Cut,
        Copy,
        Drag,
        // No operation: the editor's CutCopyDragAction.None, mapped here by CopyPasteEnumHelper.
        None
    }
}
