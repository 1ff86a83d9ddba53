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
        // The calculator form's and design parameters' spellings: no operator, the total (the
        // integral over the domain), the average and the standard deviation.
        NoOperator = None,
        Total = Integral,
        Average = Mean,
        StandardDeviation = Std,
    }
}
