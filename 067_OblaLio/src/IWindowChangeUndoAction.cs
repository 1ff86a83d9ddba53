namespace OblaLio
{
    /// <summary>
    /// Marks an undo action that changes which window is active, so a step holding one changes the window.
    /// </summary>
    public interface IWindowChangeUndoAction : IUndoAction
    {
    }
}
