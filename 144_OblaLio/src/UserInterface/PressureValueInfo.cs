/*
 * Converts pressure between the internal pascal value and ApolloUnits.PressureResultUnit. The
 * units argument is ignored, so the display unit does not follow the metric or imperial setting.
 * Each conversion goes through UnitsNet's Pressure, and magnitudes below Accuracy.DoubleAccuracy
 * become zero.
 */
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using System;
using System.Globalization;
using UnitsNet;

namespace OblaLio.UserInterface
{
    public class PressureValueInfo : SpecialResultsValueInfoBase
    {
        private static PressureValueInfo instance;

        public static PressureValueInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PressureValueInfo();
                }

                return instance;
            }
        }

        public override QuantityType QuantityType => QuantityType.Pressure;

        public override string GetUnitSymbol(IUnits units) => Pressure.GetAbbreviation(ApolloUnits.PressureResultUnit, CultureInfo.CurrentCulture);

        public override Enum GetUnitType(IUnits units) => ApolloUnits.PressureResultUnit;

        public override string LongName => Resources.PressureValueInfoName;

        public override string ShortName => Resources.PressureValueInfoName;

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            value = 0;

            try
            {
                // Text with a unit, such as "1 bar", is converted to the result unit and then to
                // pascals, giving 100000. Unparsed or throwing input falls back to the base
                // parser.
                if (Pressure.TryParse(valueString, CultureInfo.CurrentCulture, out var result))
                {
                    value = ConvertFrom(result.ToUnit(ApolloUnits.PressureResultUnit).Value, units);
                    return true;
                }
                else
                {
                    return base.TryParse(valueString, units, out value);
                }
            }
            catch
            {
                return base.TryParse(valueString, units, out value);
            }
        }

        protected override double ConvertToImpl(double systemValue, IUnits units)
        {
            // System values are always read as pascals; the snap applies to the converted value,
            // not the input.
            var pressure = Pressure.FromPascals(systemValue);
            var convertedValue = pressure.ToUnit(ApolloUnits.PressureResultUnit).Value;
            if (Math.Abs(convertedValue) < Geometry.Accuracy.DoubleAccuracy)
            {
                return 0.0;
            }
            return convertedValue;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            // Reverses ConvertToImpl: a number in the result unit is turned back into pascals and
            // snapped near zero.
            var pressure = Pressure.From(userValue, ApolloUnits.PressureResultUnit).Pascals;
            if (Math.Abs(pressure) < Geometry.Accuracy.DoubleAccuracy)
            {
                return 0.0;
            }
            return pressure;
        }
    }
}
