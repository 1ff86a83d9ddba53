namespace OblaLio.Geometry
{
    /// <summary>
    /// The kind of dimension that measures a value: what <see cref="Numeric.ValueInfo.GetDimensionType"/>
    /// gives for each value info.
    /// </summary>
    public enum DimensionType
    {
        Linear,
        Radius,
        Diameter,
        Angular,
        Area,
        Volume,
        Mass,
        Value,
        Explicit,
        Offset,
        None,
    }
}
