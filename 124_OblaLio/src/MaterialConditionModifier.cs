namespace OblaLio
{
    /// <summary>
    /// The zero default is RFS.
    /// </summary>
    public enum MaterialConditionModifier
    {
        RFS,
        LMC,
        MMC
    }
}
