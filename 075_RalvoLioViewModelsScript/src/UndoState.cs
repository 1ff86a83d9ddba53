namespace RalvoLio.ViewModels.Script
{
    /// <summary>
    /// Undo and Redo record a block's place in the undo history; Suppressed excludes it and is the
    /// only state the tree walks check.
    /// </summary>
    public enum UndoState
    {
        Undo,
        Redo,
        Suppressed,
        Normal,
        Valid,
        NoModelState,
        ModelState
    }
}
