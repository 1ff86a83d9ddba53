namespace OblaLio.Api.V17.Analysis
{
    /// <summary>
    /// The blocking decomposition method of a body's mesh. Automatic to Load take V19's and V23's
    /// numbers (6 is their None, which V17 does not name); StandardMapped and StandardSwept, V17's
    /// own, follow at 7 and 8 (chosen, in the order of the program's BlockingDecompositionType).
    /// </summary>
    public enum BlockingDecomposition
    {
        Automatic = 0,
        Standard = 1,
        Aggressive = 2,
        Free = 3,
        BoundingBox = 4,
        Load = 5,
        StandardMapped = 7,
        StandardSwept = 8
    }
}
