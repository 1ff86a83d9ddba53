namespace OblaLio.Pmi
{
    /// <summary>
    /// The kind of an imported or exported dimension: its measure (size, location, angle,
    /// diameter) or the tolerance it is written with.
    /// </summary>
    public enum DimensionMainType
    {
        Undefined,
        Size,
        Location,
        Angular,
        Diameter,
        CommonTolerance,
        LimitedTolerance,
        Standard2,
    }
}
