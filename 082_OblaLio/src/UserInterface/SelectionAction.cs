namespace OblaLio.UserInterface
{
    /// <summary>
    /// Cause of a selection change, so listeners can treat undo or window resume apart from user
    /// input.
    /// </summary>
    public enum SelectionAction
    {
        UserInput,
        Undo,
        WindowResume,
        Unspecified,
        Replace,
        Update,
        Removed,
        Changed,
        UndoRedo = Undo,
        /// <summary>The preselection (the item under the cursor) changed; a value of its own after Changed.</summary>
        Preselect = 8,
        // The tools' spelling of UserInput: a selection the user made.
        User = UserInput,
        // A selection made from outside the tool (the intersect handler ignores the others): the next value.
        External = 9,
        // The properties panel's spelling: a selection changed by a data update.
        Data = Update,
    }
}
