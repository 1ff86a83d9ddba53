/*
 * Base value info for special-results quantities. Derived classes supply unit symbols, a quantity
 * type and a conversion factor; with its defaults it has no symbols, an undefined quantity and a
 * factor of 1. Metric values are scaled by the factor when shown and divided by it when parsed,
 * and results whose magnitude is below Accuracy.DoubleAccuracy snap to 0. Other unit systems pass
 * values through unchanged.
 */
using System;
using UnitsNet;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;

namespace OblaLio.UserInterface
{
    public class SpecialResultsValueInfoBase : ValueInfo<double>, ISpecialResultsValueInfo
    {
        protected virtual string SIUnitSymbol => string.Empty;

        protected virtual string ImperialUnitSymbol => string.Empty;

        /// <summary>
        /// The symbol is chosen by IsMetric, while the conversions test UnitsType against Metric.
        /// </summary>
        public virtual string GetUnitSymbol(IUnits units) => units.IsMetric ? this.SIUnitSymbol : this.ImperialUnitSymbol;

        public virtual QuantityType QuantityType => QuantityType.Undefined;

        /// <summary>
        /// Asks ApolloUnits for the system unit of this quantity type; the extra out value is
        /// discarded.
        /// </summary>
        public virtual Enum SIUnitType
        {
            get
            {
                int units;
                return ApolloUnits.GetSystemUnitFromQuantityType(this.QuantityType, out units);
            }
        }

        /// <summary>
        /// Asks ApolloUnits for the current unit of this quantity type, not a fixed imperial one.
        /// </summary>
        public virtual Enum ImperialUnitType
        {
            get
            {
                int units;
                return ApolloUnits.GetCurrentUnitFromQuantityType(this.QuantityType, out units);
            }
        }

        public virtual Enum GetUnitType(IUnits units) => (Enum)null;

        protected virtual double ConversionFactor => 1.0;

        public override string LongName => string.Empty;

        public override string ShortName => string.Empty;

        public override string ErrorText => Resources.UnableToParseDouble;

        /// <summary>
        /// Display text is rounded to the length decimal places of the units, with midpoints
        /// rounded away from zero. With 2 places, 1.125 shows as 1.13 followed by the unit symbol.
        /// </summary>
        public override string Format(double value, IUnits units) => Math.Round(this.ConvertToImpl(value, units), units.LengthProperties.DecimalPlaces, MidpointRounding.AwayFromZero) + " " + this.GetUnitSymbol(units);

        /// <summary>
        /// Unlike Format, the edit text is not rounded, so re-parsing it keeps full precision.
        /// </summary>
        public virtual string FormatForEdit(double value, IUnits units) => this.ConvertToImpl(value, units) + " " + this.GetUnitSymbol(units);

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            value = 0.0;
            double userValue;
            // Only the number is parsed, by SpecialResultsBCHelper; the result is then treated as
            // a user value and converted back to system units.
            if (SpecialResultsBCHelper.TryParseValue(valueString, out userValue))
            {
                value = this.ConvertFrom(userValue, units);
                return true;
            }
            return false;
        }

        public override double ConvertTo(double systemValue, IUnits units) => this.ConvertToImpl(systemValue, units);

        /// <summary>
        /// Factor 1000 and system value 0.002 show as 2 in metric units; a non-metric system shows
        /// 0.002.
        /// </summary>
        protected virtual double ConvertToImpl(double systemValue, IUnits units)
        {
            if (units.UnitsType == UnitsType.Metric)
            {
                double val = systemValue * this.ConversionFactor;
                return Math.Abs(val) < Accuracy.DoubleAccuracy ? 0.0 : val;
            }
            return systemValue;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            if (units.UnitsType == UnitsType.Metric)
            {
                // Inverse of ConvertToImpl: user value 2 with factor 1000 becomes 0.002, and
                // results near zero snap to 0.
                double systemValue = userValue / this.ConversionFactor;
                return Math.Abs(systemValue) < Accuracy.DoubleAccuracy ? 0.0 : systemValue;
            }
            return userValue;
        }

        public override int Compare(double valueA, double valueB) => valueA.CompareTo(valueB);

        /// <summary>
        /// Only NaN is rejected; infinities count as valid.
        /// </summary>
        public override bool IsValid(double value) => !double.IsNaN(Convert.ToDouble(value));
    }
}
