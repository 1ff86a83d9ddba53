namespace OblaLio
{
    /// <summary>
    /// The mesh resolution an FMD file is written with: a preset, or custom values.
    /// </summary>
    public enum FMDResolutionType
    {
        Coarse,
        Medium,
        Fine,
        Custom,
    }
}
