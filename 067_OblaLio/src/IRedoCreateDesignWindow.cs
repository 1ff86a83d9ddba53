namespace OblaLio
{
    /// <summary>
    /// Marks the action that opens again a design window its step had opened.
    /// </summary>
    public interface IRedoCreateDesignWindow : IUndoAction
    {
    }
}
