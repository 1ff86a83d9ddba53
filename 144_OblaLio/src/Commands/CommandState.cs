namespace OblaLio.Commands
{
    /// <summary>
    /// Where a command that is applied and completed in steps (a preview applied while the user
    /// drags, then completed or aborted) stands: made, being applied, applied, completed, or being
    /// cancelled and cancelled.
    /// </summary>
    public enum CommandState
    {
        Created,
        Applying,
        Applied,
        Completed,
        Cancelling,
        Cancelled
    }
}
