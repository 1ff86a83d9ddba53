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
        Model = Undoable,
        Config = NotUndoable,
        OblaLio = Undoable,
        Temporary = Lightweight + 1,
        HighReconIntermediate,
        Outside,
        LINEAR,
        NominalEdges,
        ThroughDocument,
        UNINITIALIZED,
        Body,
        TemporaryBody,
        Isometric,
    }
}
