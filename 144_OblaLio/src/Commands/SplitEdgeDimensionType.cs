namespace OblaLio.Commands
{
    /// <summary>
    /// How the number of an edge split is read: a proportion of the edge, a length along it, or
    /// a count of equal pieces. Percent is the split dimension's spelling of Proportion (both are
    /// written as a percent in the script).
    /// </summary>
    public enum SplitEdgeDimensionType
    {
        Proportion,
        Length,
        Count,
        Percent = Proportion
    }
}
