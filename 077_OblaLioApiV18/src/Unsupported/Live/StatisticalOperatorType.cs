namespace OblaLio.Api.V18.Unsupported.Live
{
    /// <summary>
    /// The statistic a calculator reports; None is 5, as in V19.
    /// </summary>
    public enum StatisticalOperatorType
    {
        Histogram = 0,
        Integral = 1,
        Max = 2,
        Mean = 3,
        Min = 4,
        None = 5,
        Std = 6
    }
}
