namespace OblaLio
{
    /// <summary>
    /// FilePerDesign is 0 and is therefore the default.
    /// </summary>
    public enum IcemcfdOutputOption
    {
        FilePerDesign = 0,
        FilePerComponent = 1,
        // The ICEM mesh writer's choice of a compressed file (a new number).
        Compressed = 2,
    }
}
