namespace OblaLio
{
    /// <summary>
    /// Marks the undo action that takes back the adding of a document; an undo step holding one adds a document when redone.
    /// </summary>
    public interface IUndoAddDocument : IUndoAction
    {
    }
}
