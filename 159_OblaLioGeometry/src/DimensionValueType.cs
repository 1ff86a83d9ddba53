namespace OblaLio.Geometry
{
    /// <summary>
    /// The kind of quantity a dimension value is: what <see cref="Numeric.ValueInfo.GetDimensionValueType"/>
    /// gives for each value info, and what a design parameter converts, formats and snaps by.
    /// Count is a whole number (shown and stepped as an integer); Percentage is held as a fraction.
    /// </summary>
    public enum DimensionValueType
    {
        Length,
        Angle,
        Count,
        Percentage,
        Area,
        Volume,
        Mass,
        Unitless,
        SignedDoubleRatio,
        Current,
        Device,
    }
}
