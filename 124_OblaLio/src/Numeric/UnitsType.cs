namespace OblaLio.Numeric
{
    /// <summary>
    /// The system of units: metric, or English (imperial, US customary).
    /// </summary>
    public enum UnitsType
    {
        Metric,
        English,
        Imperial = English,
        USCustomary = English,
        // The dimension tool's spelling: mechanical units pick the metric standard (144 DimensionTool).
        Mechanical = Metric,
    }
}
