namespace OblaLio.Api.V18
{
    /// <summary>
    /// The measurement system of a unit system: metric or imperial, numbered as the other API
    /// versions number it.
    /// </summary>
    public enum UnitsSystemType
    {
        Metric,
        Imperial
    }
}
