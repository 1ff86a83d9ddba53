namespace OblaLio.Api.V18.Scripting.Commands.CommandData
{
    /// <summary>
    /// Defines values for a fill pattern.
    /// </summary>
    public enum FillPatternType
    {
        /// <summary>
        /// The pattern is defined by a simple set of horizontal and vertical lines set at defined intervals, which can also be rotated.
        /// </summary>
        Grid,
        /// <summary>
        /// The pattern is defined by a set of lines at 45 degrees and the spacing and offset are specified with one parameter to govern the relationship.
        /// </summary>
        Offset,
        /// <summary>
        /// The pattern is defined by a set of lines the angles of which are defined by two parameters. The offset and the spacing can also be specified independently.
        /// </summary>
        Skewed
    }
}
