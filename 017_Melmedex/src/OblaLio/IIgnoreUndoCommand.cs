namespace OblaLio
{
    /// <summary>
    /// A command whose completion the feature track does not take as a step of its own: the pending step,
    /// temporary state and scripter are dropped when it is finalized.
    /// </summary>
    public interface IIgnoreUndoCommand
    {
    }
}
