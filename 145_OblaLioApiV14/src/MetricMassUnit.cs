namespace OblaLio.Api.V14
{
    /// <summary>
    /// Metric mass units, in V19's order.
    /// </summary>
    public enum MetricMassUnit
    {
        Kilograms,
        Grams
    }
}
