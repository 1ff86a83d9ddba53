namespace OblaLio
{
    /// <summary>
    /// Marks the undo action that closes a design window its step opened.
    /// </summary>
    public interface IUndoCreateDesignWindow : IUndoAction
    {
    }
}
