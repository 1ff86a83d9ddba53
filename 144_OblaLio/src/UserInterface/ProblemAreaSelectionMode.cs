namespace OblaLio.UserInterface
{
    internal enum ProblemAreaSelectionMode
    {
        /// <summary>
        /// What problem area selection picks.
        /// </summary>
        Problems,
        ExcludedProblems,
        Geometry
    }
}
