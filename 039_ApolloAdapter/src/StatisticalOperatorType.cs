namespace ApolloAdapter
{
    /// <summary>
    /// None is not first, so it is not the default value.
    /// </summary>
    public enum StatisticalOperatorType
    {
        Min,
        Max,
        Mean,
        Std,
        Integral,
        Histogram,
        None,
        Vector,
        SummationOperatorTypeMin = Min,
        SummationOperatorTypeMax = Max,
        SummationOperatorTypeAverage = Mean,
        DifferenceOperatorTypeAverage = Mean,
        SummationOperatorTypeSummation = Integral,
    }
}
