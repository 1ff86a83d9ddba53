namespace OblaLio
{
    /// <summary>
    /// Values start at 2, so 0 and 1 match no member and an unset field holds no named level.
    /// </summary>
    public enum TGFObjectGranularityLevel
    {
        ObjectPerDesign = 2,
        ObjectPerAssembly,
        ObjectPerPart,
        ObjectPerBody
    }

    public enum TGFResolutionType
    {
        System,
        Coarse,
        Medium,
        Fine,
        Custom
    }
}
