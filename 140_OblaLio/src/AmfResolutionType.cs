namespace OblaLio
{
    /// <summary>
    /// The mesh resolution an AMF file is written with: a preset, or custom values.
    /// </summary>
    public enum AmfResolutionType
    {
        Coarse,
        Medium,
        Fine,
        Custom,
    }
}
