namespace OblaLio.Commands
{
    /// <summary>
    /// The dimension of a pattern: along one direction or along two.
    /// </summary>
    public enum PatternDimensionType
    {
        One,
        Two,
    }
}
