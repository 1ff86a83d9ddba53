namespace OblaLio
{
    /// <summary>
    /// Describes the freedom that a placement affords when selecting a solution.
    /// </summary>
    public enum PlacementFreedomType
    {
        /// <summary>
        /// Free is the zero default.
        /// </summary>
        Free,
        Along,
        Perpendicular, 
        Rotate,
        Parallel,
        Fixed
    }
}
