namespace OblaLio
{
    /// <summary>
    /// Marks the undo action that takes back the removal of a document; an undo step holding one removes a document when redone.
    /// </summary>
    public interface IUndoRemoveDocument : IUndoAction
    {
    }
}
