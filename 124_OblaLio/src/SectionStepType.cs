namespace OblaLio
{
    /// <summary>Section Step Type</summary>
    public enum SectionStepType
    {
        /// <summary>Type is not arc</summary>
        None = 0x00,
        /// <summary>Type is arc</summary>
        Arc = 0x01
    }
}
