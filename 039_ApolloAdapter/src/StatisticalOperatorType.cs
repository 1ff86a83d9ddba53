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
        // The statistical (pointwise) minimum and maximum, which a monitor shows by its own method.
        StatisticalMinMax,
        SummationOperatorTypeMin = Min,
        SummationOperatorTypeMax = Max,
        SummationOperatorTypeAverage = Mean,
        DifferenceOperatorTypeAverage = Mean,
        SummationOperatorTypeSummation = Integral,
    }
}
