namespace OblaLio.UserInterface
{
    /// <summary>
    /// The undo state of a loft (blend) options holder; PullToolOptions saves and restores its
    /// blend options as a BlendOptionsUndoState.
    /// </summary>
    public interface ILoftOptionsUndoState : IUIState
    {
    }
}
