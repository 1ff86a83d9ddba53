namespace OblaLio.Api.V19
{
    /// <summary>
    /// Material condition modifiers used in tolerancing.
    /// </summary>
    public enum MaterialCondition
    {
        /// <summary>
        /// Maximum Material Condition
        /// </summary>
        MMC,
        /// <summary>
        /// Least Material Condition
        /// </summary>
        LMC,
        /// <summary>
        /// Regardless of Feature Size
        /// </summary>
        RFS
    }
}
