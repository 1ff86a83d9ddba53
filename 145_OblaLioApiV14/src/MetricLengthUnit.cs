namespace OblaLio.Api.V14
{
    /// <summary>
    /// Metric length units, numbered as V19 numbers them.
    /// </summary>
    public enum MetricLengthUnit
    {
        Meters = 0,
        Centimeters = 1,
        Millimeters = 2
    }
}
