namespace OblaLio.Api.V19
{
    /// <summary>
    /// Unit of length in the metric system
    /// </summary>
    public enum MetricLengthUnit
    {
        /// <summary>
        /// Meter unit
        /// </summary>
        Meters = 0,
        /// <summary>
        /// Centimeter unit
        /// </summary>
        Centimeters = 1,
        /// <summary>
        /// Millimeter unit
        /// </summary>
        Millimeters = 2,
        /// <summary>
        /// Micrometer unit
        /// </summary>
        Micrometers = 3,
        /// <summary>
        /// Nanometer unit
        /// </summary>
        Nanometers = 4
    }
}
