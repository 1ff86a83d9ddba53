namespace RalvoLio.ViewModels.Script
{
    /// <summary>
    /// Undo and Redo record a block's place in the undo history: Undo a block that is undone (rolled
    /// back, or not run yet), Redo a block that is applied to the model; Suppressed excludes it and is
    /// the only state the tree walks check. Error marks a block whose run failed, RegenerationRequired
    /// an applied block that must run again before later blocks can use it.
    /// </summary>
    public enum UndoState
    {
        Undo,
        Redo,
        Suppressed,
        Normal,
        Valid,
        NoModelState,
        ModelState,
        Error,
        RegenerationRequired,

        // Other spellings the history-tracking files use for the states above (their 017
        // counterparts, where one is there, spell the same test with the member named here).
        Active = Redo,
        ActiveState = Redo,
        Done = Redo,
        Posted = Redo,
        Undone = Undo,
        UnDone = Undo,
        NotRan = Undo,
        NotPosted = Undo,
        Mixed = RegenerationRequired,
        Disabled = Suppressed,
        FirstError = Error,
        Complete = Valid,
        Unused = Valid,
        Ready = Normal,
        Registered = Normal,
        Skipped = Normal
    }
}
