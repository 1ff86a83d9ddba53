namespace OblaLio
{
    /// <summary>
    /// FilePerDesign is 0 and is therefore the default.
    /// </summary>
    public enum IcemcfdOutputOption
    {
        FilePerDesign = 0,
        FilePerComponent = 1,
    }
}
