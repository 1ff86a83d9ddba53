namespace OblaLio.Api.V23.Scripting.Commands.CommandData
{
    /// <summary>
    /// The FillPattern Type
    /// </summary>
    public enum FillPatternType
    {
        /// <summary>
        /// This describes the Grid Fill Pattern Option
        /// </summary>
        Grid, 
        /// <summary>
        /// This describes the Offset Fill Pattern Option
        /// </summary>
        Offset,
        /// <summary>
        /// This describes the Skewed Fill Pattern Option
        /// </summary>
        Skewed,
    }
    /// <summary>
    /// The dimension type of the pattern.
    /// </summary>
    public enum PatternDimensionType
    {
        /// <summary>
        /// A 1D pattern.
        /// </summary>
        One,
        /// <summary>
        /// A 2D pattern.
        /// </summary>
        Two,
    }
}
