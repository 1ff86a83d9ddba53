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
        Fixed,
        /// <summary>
        /// The freedom a sheet-metal part's rules leave (the script's frame for a move starts from it).
        /// </summary>
        SheetMetal,
        // The move tool's spellings: no freedom chosen yet is Free; a translation is along an axis.
        None = Free,
        Translate = Along,
        // The measure tool's spelling of a translation.
        Translation = Along
    }
}
