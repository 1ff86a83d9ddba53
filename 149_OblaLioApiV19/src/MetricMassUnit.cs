namespace OblaLio.Api.V19
{
    /// <summary>
    /// Unit of mass in the metric system (also known as SI units)
    /// </summary>
    public enum MetricMassUnit
    {
        /// <summary>
        /// Kilogram unit
        /// </summary>
        Kilograms,
        /// <summary>
        /// Gram unit
        /// </summary>
        Grams
    }
}
