namespace OblaLio.Scripting.Legacy
{
    /// <summary>
    /// Binding state of a smart variable to a model selection.
    /// </summary>
    public enum SmartVariableState_Legacy
    {
        // A good match has been found and is bound
        Bound,

        // A good match has been bound but has since been deleted
        BoundDeleted,

        // The flyouts' spelling of a binding whose object was deleted
        BindingFailure = BoundDeleted,

        // The V16 flyout's spelling of the same state
        Deleted = BoundDeleted,

        // We do not have a good bound selection
        Unbound,

        // Just created, before any selection is bound: no bound selection yet
        Created = Unbound,

        // More than one selection matches, so none is bound
        Ambiguous = Unbound + 1
    }
}
