namespace OblaLio
{
    /// <summary>
    /// FilePerDesign is 0, so an unset option writes one file for the whole design.
    /// </summary>
    public enum StlOutputOption
    {
        FilePerDesign,
        FilePerComponent,
        FilePerBody,
        /// <summary>
        /// API V19's spellings: one file for the design, one file per part (component).
        /// </summary>
        SingleFile = FilePerDesign,
        FilePerPart = FilePerComponent,
        /// <summary>
        /// Objects with multi-solid bodies kept together (the next value).
        /// </summary>
        ObjectsAndMultiSolids = 3
    }

    public enum StlResolutionType
    {
        System,
        Coarse,
        Medium,
        Fine,
        Custom,
        // The resolution set by the user's angle and deviation: Custom.
        Deviation = Custom
    }
}
