namespace OblaLio.Api.V23
{
    /// <summary>
    /// Length units for ACIS data.
    /// </summary>
    public enum AcisUnits
    {
        Meters,
        Centimeters,
        Millimeters,
        Feet,
        Inches
    }
}
