namespace OblaLio.Modeler
{
    /// <summary>
    /// Undoable is 0 and therefore the default.
    /// </summary>
    public enum Partition
    {
        Undoable,
        NotUndoable,
        Lightweight,
    }
}
