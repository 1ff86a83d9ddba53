namespace OblaLio.Commands
{
    /// <summary>
    /// Describes the matching ability between a series of actual graphical properties
    /// and a series of candidate embodiments with certain graphical properties.
    /// </summary>
    public enum MatchType
    {
        /// <summary>
        /// Exact match
        /// </summary>
        Exact,

        /// <summary>
        /// The expected properties were a subset of the actual ones.
        /// </summary>
        Partial,
        /// <summary>
        /// There were conflicting properties.
        /// </summary>
        Different,
        /// <summary>
        /// The actual property list was missing an expected value.
        /// </summary>
        MissingActual,
        /// <summary>
        /// The expected property list was missing an actual value.
        /// </summary>
        MissingExpected,
        /// <summary>
        /// The spelling ValidationInfo uses for an exact match.
        /// </summary>
        Match = Exact
    }
}
