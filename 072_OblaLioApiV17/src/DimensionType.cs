namespace OblaLio.Api.V17
{
    /// <summary>
    /// The kind of quantity a dimension value measures (Units.GetMeasurementUnit picks the unit by it).
    /// V13's members in V13's order (Count is what Group reports for a count or unitless named value),
    /// then Unitless, which V17's parameters and named selections report for a value that has no unit.
    /// </summary>
    public enum DimensionType
    {
        Linear,
        Diametric,
        Radial,
        Arc,
        Area,
        Volume,
        Mass,
        Angular,
        Count,
        Unitless
    }
}
