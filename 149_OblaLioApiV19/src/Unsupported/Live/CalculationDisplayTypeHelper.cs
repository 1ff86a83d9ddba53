/*
 * Translates calculator display types between the nullable adapter enum and the public
 * CalculatorDisplayType enum through two extension methods. Chart and Probe map to their namesakes
 * in both directions, and every other input, including null, becomes Chart.
 */
namespace OblaLio.Api.V19.Unsupported.Live
{
    internal static class CalculationDisplayTypeHelper
    {
        public static CalculatorDisplayType ToExternal(this global::ApolloAdapter.CalculatorDisplayType? internaCalculationDisplayType)
        {
            // A null input has no display type to translate and yields Chart.
            if (!internaCalculationDisplayType.HasValue)
            {
                return CalculatorDisplayType.Chart;
            }

            if (internaCalculationDisplayType.HasValue)
            {
                switch (internaCalculationDisplayType.GetValueOrDefault())
                {
                    case global::ApolloAdapter.CalculatorDisplayType.Chart:
                        return CalculatorDisplayType.Chart;
                    case global::ApolloAdapter.CalculatorDisplayType.Probe:
                        return CalculatorDisplayType.Probe;
                }
            }

            // Any adapter value other than Chart or Probe also falls through to Chart.
            return CalculatorDisplayType.Chart;
        }

        public static global::ApolloAdapter.CalculatorDisplayType ToInternal(this CalculatorDisplayType calculatorDisplayType)
        {
            switch (calculatorDisplayType)
            {
                case CalculatorDisplayType.Chart:
                    return global::ApolloAdapter.CalculatorDisplayType.Chart;
                case CalculatorDisplayType.Probe:
                    return global::ApolloAdapter.CalculatorDisplayType.Probe;
            }

            // Public values outside the switch map to adapter Chart.
            return global::ApolloAdapter.CalculatorDisplayType.Chart;
        }
    }
}
