/*
 * Maps UnitsNet quantities to the program's value info singletons, which parse values and name
 * units for each kind of physical quantity. GetValueInfoFromQuantity first checks the special
 * dimensionless kinds and otherwise defers to the switch on quantity type. GetAbbreviation uses
 * the result to get the unit symbol for a unit set.
 */
using UnitsNet;

namespace OblaLio.UserInterface
{
    public class SpecialResultsValueInfoHelper
    {
        /// <summary>
        /// Returns an empty string for quantities without value info, so callers can show the
        /// result directly.
        /// </summary>
        public static string GetAbbreviation(UnitsNet.IQuantity qty, OblaLio.Numeric.IUnits units)
        {
            ISpecialResultsValueInfo valueInfo = SpecialResultsValueInfoHelper.GetValueInfoFromQuantity(qty);
            if (valueInfo != null)
                return valueInfo.GetUnitSymbol(units);
            else
                return string.Empty;

        }

        /// <summary>
        /// The first matching type test wins. NormalizedDimensionlessQuantity and
        /// DimensionlessQuantity share the unitless value info, and only EmissivityQuantity has its
        /// own.
        /// </summary>
        public static ISpecialResultsValueInfo GetValueInfoFromQuantity(UnitsNet.IQuantity qty)
        {
            if (qty is OblaLio.EmissivityQuantity)
                return EmissivityValueInfo.Instance;

            if (qty is OblaLio.NormalizedDimensionlessQuantity)
                return SrUnitlessDoubleValueInfo.Instance;

            if (qty is OblaLio.DimensionlessQuantity)
                return SrUnitlessDoubleValueInfo.Instance;

            return SpecialResultsValueInfoHelper.GetValueInfoFromQuantityType(qty.GetQuantityType());
        }

        public static ISpecialResultsValueInfo GetValueInfoFromQuantityType(QuantityType qtyType)
        {
            switch (qtyType)
            {
                case QuantityType.Length:
                    return UnitsNetLengthValueInfo.Instance;
                case QuantityType.Acceleration:
                    return AccelerationValueInfo.Instance;
                case QuantityType.AngularVelocity:
                    return AngularVelocityValueInfo.Instance;
                case QuantityType.Convection:
                    return ConvectionValueInfo.Instance;
                case QuantityType.CurrentDensity:
                    return CurrentDenistyValueInfo.Instance;
                case QuantityType.ElectricCurrent:
                    return ElectricCurrentValueInfo.Instance;
                case QuantityType.ElectricPotential:
                    return ElectricPotentialValueInfo.Instance;
                case QuantityType.Force:
                    return ForceValueInfo.Instance;
                case QuantityType.HeatFlux:
                    return HeatFluxValueInfo.Instance;
                case QuantityType.MassFlow:
                    return MassFlowValueInfo.Instance;
                case QuantityType.Moment:
                    return MomentValueInfo.Instance;
                case QuantityType.Power:
                    return PowerValueInfo.Instance;
                case QuantityType.Pressure:
                    return PressureValueInfo.Instance;
                case QuantityType.Mass:
                    return SpecialResultsMassValueInfo.Instance;
                case QuantityType.Temperature:
                    return TemperatureValueInfo.Instance;
                case QuantityType.Velocity:
                    return VelocityValueInfo.Instance;
                // An unlisted quantity type returns null. The callers shown then fall back to
                // ApolloUnits, return null or false, or use a generic label.
                default:
                    return null;
            }
        }
    }
}
