namespace OblaLio.UserInterface
{
    /// <summary>
    /// The state (CurrentState) of a handler that gathers picks: Preview follows the first pick, which
    /// stands as the only selection; later states add to it.
    /// </summary>
    public enum SelectionState
    {
        Preview = 1
    }
}
