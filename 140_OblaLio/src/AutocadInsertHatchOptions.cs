namespace OblaLio
{
    /// <summary>
    /// What an imported hatch becomes: a surface, a hatch, or nothing.
    /// </summary>
    public enum AutocadInsertHatchOptions
    {
        AsSurface,
        AsHatch,
        Nothing,
    }
}
