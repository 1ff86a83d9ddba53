/*
 * Converts calculation domain types between the nullable internal CalculationDomainType and the
 * public CalculatorDomainType with a pair of extension methods. Point, Surface, FacesOfBody,
 * Plane, Volume, Region and Undefined map by name both ways. Null and any value missing from a
 * switch fall back to Point, so Undefined only results when it is passed in explicitly.
 */
namespace OblaLio.Api.V19.Unsupported.Live
{
    internal static class CalculationDomainTypeHelper
    {
        /// <summary>
        /// Called as an extension on a nullable value type, so a call on a variable holding null
        /// still runs and reaches the null branch.
        /// </summary>
        public static CalculatorDomainType ToExternal(this OblaLio.CalculationDomainType? internaCalculationDomainType)
        {
            if (!internaCalculationDomainType.HasValue)
            {
                return CalculatorDomainType.Point;
            }

            if (internaCalculationDomainType.HasValue)
            {
                switch (internaCalculationDomainType.GetValueOrDefault())
                {
                    case CalculationDomainType.Point:
                        return CalculatorDomainType.Point;
                    case CalculationDomainType.Surface:
                        return CalculatorDomainType.Surface;
                    case CalculationDomainType.FacesOfBody:
                        return CalculatorDomainType.FacesOfBody;
                    case CalculationDomainType.Plane:
                        return CalculatorDomainType.Plane;
                    case CalculationDomainType.Volume:
                        return CalculatorDomainType.Volume;
                    case CalculationDomainType.Region:
                        return CalculatorDomainType.Region;
                    case CalculationDomainType.Undefined:
                        return CalculatorDomainType.Undefined;
                }
            }

            // Reached only for a non-null value outside the seven listed cases, for example a
            // value cast from an integer that names no member.
            return CalculatorDomainType.Point;
        }

        public static OblaLio.CalculationDomainType ToInternal(this CalculatorDomainType calculatorDomainType)
        {
            switch (calculatorDomainType)
            {
                case CalculatorDomainType.Point:
                    return CalculationDomainType.Point;
                case CalculatorDomainType.Surface:
                    return CalculationDomainType.Surface;
                case CalculatorDomainType.FacesOfBody:
                    return CalculationDomainType.FacesOfBody;
                case CalculatorDomainType.Plane:
                    return CalculationDomainType.Plane;
                case CalculatorDomainType.Volume:
                    return CalculationDomainType.Volume;
                case CalculatorDomainType.Region:
                    return CalculationDomainType.Region;
                case CalculatorDomainType.Undefined:
                    return CalculationDomainType.Undefined;
            }

            // Unlisted public values become Point rather than Undefined.
            return OblaLio.CalculationDomainType.Point;
        }
    }
}
