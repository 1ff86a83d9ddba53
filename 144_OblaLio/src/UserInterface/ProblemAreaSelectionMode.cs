namespace OblaLio.UserInterface
{
    internal enum ProblemAreaSelectionMode
    {
        /// <summary>
        /// What problem area selection picks.
        /// </summary>
        Problems,
        ExcludedProblems,
        Geometry,
        // Picking nothing (the add-in and fix pick boxes' starting mode); its own value.
        None
    }
}
