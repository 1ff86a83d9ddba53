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
    }
}
