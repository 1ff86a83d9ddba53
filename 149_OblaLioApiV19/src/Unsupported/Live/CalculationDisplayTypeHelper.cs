namespace OblaLio.Api.V19.Unsupported.Live
{
    internal static class CalculationDisplayTypeHelper
    {
        /// <summary>
        /// Null and any unlisted internal display type both map to Chart.
        /// </summary>
        public static CalculatorDisplayType ToExternal(this OblaLio.CalculatorDisplayType? internaCalculationDisplayType)
        {
            if (!internaCalculationDisplayType.HasValue)
            {
                return CalculatorDisplayType.Chart;
            }

            if (internaCalculationDisplayType.HasValue)
            {
                switch (internaCalculationDisplayType.GetValueOrDefault())
                {
                    case OblaLio.CalculatorDisplayType.Chart:
                        return CalculatorDisplayType.Chart;
                    case OblaLio.CalculatorDisplayType.Probe:
                        return CalculatorDisplayType.Probe;
                }
            }

            return CalculatorDisplayType.Chart;
        }

        /// <summary>
        /// Only Chart and Probe are mapped. Anything else becomes Chart.
        /// </summary>
        public static OblaLio.CalculatorDisplayType ToInternal(this CalculatorDisplayType calculatorDisplayType)
        {
            switch (calculatorDisplayType)
            {
                case CalculatorDisplayType.Chart:
                    return OblaLio.CalculatorDisplayType.Chart;
                case CalculatorDisplayType.Probe:
                    return OblaLio.CalculatorDisplayType.Probe;
            }

            return OblaLio.CalculatorDisplayType.Chart;
        }
    }
}
