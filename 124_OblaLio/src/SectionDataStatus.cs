namespace OblaLio
{
    /// <summary>
    /// Status conditions for the success of a Section operation
    /// </summary>
    public enum SectionDataStatus
    {
        /// <summary>
        /// Failed is zero, so a default status reads as failure.
        /// </summary>
        Failed,
        DerivedGeometryFailed,
        Success,
    }
}
