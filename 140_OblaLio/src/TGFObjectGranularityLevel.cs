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
        ObjectPerBody,
        // The TGF options page's spellings: one object per design, assembly, part or body.
        Design = ObjectPerDesign,
        Assembly = ObjectPerAssembly,
        Part = ObjectPerPart,
        Body = ObjectPerBody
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
