namespace OblaLio
{
    /// <summary>
    /// The kind of quantity a dimension value is: what <see cref="Numeric.ValueInfo.GetDimensionValueType"/>
    /// gives for each value info.
    /// </summary>
    public enum DimensionValueType
    {
        Length,
        Angle,
        Number,
        Percentage,
        Area,
        Volume,
        Mass,
    }
}
