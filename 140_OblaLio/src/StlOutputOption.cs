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
    }

    public enum StlResolutionType
    {
        System,
        Coarse,
        Medium,
        Fine,
        Custom
    }
}
