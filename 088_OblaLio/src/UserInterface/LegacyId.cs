namespace OblaLio.UserInterface
{
    /// <summary>
    /// The versions (for LegacyBehavior.IsLegacy) up to which a window behaviour keeps its old
    /// form; the name ends with the version's digits after "1.".
    /// </summary>
    internal static class LegacyId
    {
        /// <summary>
        /// Up to 1.119 a pan measures each move from the press point in the press projection.
        /// </summary>
        public const double ViewPanChange_119 = 1.119;
    }
}
