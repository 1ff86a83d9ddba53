namespace OblaLio.Api.V22
{
    /// <summary>
    /// Unit of length in the metric system (as V19's and V23's).
    /// </summary>
    public enum MetricLengthUnit
    {
        Meters = 0,
        Centimeters = 1,
        Millimeters = 2,
        Micrometers = 3,
        Nanometers = 4,
        Kilometers = 5
    }
}
