namespace OblaLio
{
    /// <summary>Section Step Type</summary>
    public enum SectionStepType
    {
        /// <summary>Type is not arc</summary>
        None = 0x00,
        /// <summary>Type is arc</summary>
        Arc = 0x01,
        // The default step is a plain (no arc) step; e_Max and Reset are flags of their own (appended).
        Default = None,
        e_Max = 0x02,
        Reset = 0x04
    }
}
