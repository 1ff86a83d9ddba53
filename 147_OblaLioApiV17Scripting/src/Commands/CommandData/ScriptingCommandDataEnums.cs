namespace OblaLio.Api.V17.Scripting.Commands.CommandData
{
    /// <summary>
    /// Specifies the pattern-type options to be applied to geometric objects.
    /// </summary>
    public enum PatternDimensionType
    {
        /// <summary>
        /// The spacing and quantity of the pattern are determined by a given pitch distance.
        /// </summary>
        One,
        /// <summary>
        /// The spacing and quantity of the pattern are determined by two given pitch distances and one given number.
        /// </summary>
        Two
    }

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
