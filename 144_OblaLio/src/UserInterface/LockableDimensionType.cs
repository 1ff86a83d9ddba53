namespace OblaLio.UserInterface
{
    /// <summary>
    /// Specifies the available dimension types that are available for lock during creation of pattern.
    /// </summary>
    public enum LockableDimensionType
    {
        /// <summary>
        /// Count, spacing and overall length are the pattern dimensions that can be locked.
        /// </summary>
        Count,
        Spacing,
        Overall
    }
}
