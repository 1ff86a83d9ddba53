/*
 * Converts statistical operator types between the nullable internal ScStatisticalOperatorType and
 * the public StatisticalOperatorType through two extension methods. Histogram, Integral, Max,
 * Mean, Min, None and Std map by name in either direction. The fallbacks differ by direction:
 * ToExternal turns null or an unlisted value into Histogram, while ToInternal turns an unlisted
 * value into Min.
 */
namespace OblaLio.Api.V19.Unsupported.Live
{
    internal static class CalculationStatisticalOperatorTypeHelper
    {
        public static StatisticalOperatorType ToExternal(this OblaLio.ScStatisticalOperatorType? internalStatisticalOperatorType)
        {
            if (!internalStatisticalOperatorType.HasValue)
            {
                // Null yields Histogram, not None, so a missing operator and a real histogram give
                // the same result.
                return StatisticalOperatorType.Histogram;
            }

            if (internalStatisticalOperatorType.HasValue)
            {
                switch (internalStatisticalOperatorType.GetValueOrDefault())
                {
                    case ScStatisticalOperatorType.Histogram:
                        return StatisticalOperatorType.Histogram;
                    case ScStatisticalOperatorType.Integral:
                        return StatisticalOperatorType.Integral;
                    case ScStatisticalOperatorType.Max:
                        return StatisticalOperatorType.Max;
                    case ScStatisticalOperatorType.Mean:
                        return StatisticalOperatorType.Mean;
                    case ScStatisticalOperatorType.Min:
                        return StatisticalOperatorType.Min;
                    case ScStatisticalOperatorType.None:
                        return StatisticalOperatorType.None;
                    case ScStatisticalOperatorType.Std:
                        return StatisticalOperatorType.Std;
                }
            }

            // A non-null value matching none of the seven cases, such as an integer cast outside
            // the enum, also returns Histogram.
            return StatisticalOperatorType.Histogram;
        }

        public static OblaLio.ScStatisticalOperatorType ToInternal(this StatisticalOperatorType statisticalOperatorType)
        {
            switch (statisticalOperatorType)
            {
                case StatisticalOperatorType.Histogram:
                    return ScStatisticalOperatorType.Histogram;
                case StatisticalOperatorType.Integral:
                    return ScStatisticalOperatorType.Integral;
                case StatisticalOperatorType.Max:
                    return ScStatisticalOperatorType.Max;
                case StatisticalOperatorType.Mean:
                    return ScStatisticalOperatorType.Mean;
                case StatisticalOperatorType.Min:
                    return ScStatisticalOperatorType.Min;
                case StatisticalOperatorType.None:
                    return ScStatisticalOperatorType.None;
                case StatisticalOperatorType.Std:
                    return ScStatisticalOperatorType.Std;
            }

            // An unlisted public value maps to Min here, so a round trip of such a value through
            // ToInternal and then ToExternal ends at Min.
            return OblaLio.ScStatisticalOperatorType.Min;
        }
    }
}
