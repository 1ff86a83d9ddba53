/*
 * Converts temperature between the internal degrees-Celsius value and
 * ApolloUnits.TemperatureResultUnit. The units argument is ignored, so the display unit does not
 * follow the metric or imperial setting. Conversions go through UnitsNet's Temperature, which
 * handles offset scales, and magnitudes below Accuracy.DoubleAccuracy become zero.
 */
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using System;
using System.Globalization;
using UnitsNet;

namespace OblaLio.UserInterface
{
    public class TemperatureValueInfo : SpecialResultsValueInfoBase
    {
        private static TemperatureValueInfo instance;

        public static TemperatureValueInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TemperatureValueInfo();
                }

                return instance;
            }
        }

        public override QuantityType QuantityType => QuantityType.Temperature;

        public override string GetUnitSymbol(IUnits units) => Temperature.GetAbbreviation(ApolloUnits.TemperatureResultUnit, CultureInfo.CurrentCulture);

        public override Enum GetUnitType(IUnits units) => ApolloUnits.TemperatureResultUnit;

        public override string LongName => Resources.TemperatureValueInfoName;

        public override string ShortName => Resources.TemperatureValueInfoName;

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            value = 0;

            try
            {
                // Text such as "300 K" is converted to the result unit and then to degrees
                // Celsius, giving 26.85 as the stored value. Unparsed or throwing input falls back
                // to the base parser.
                if (Temperature.TryParse(valueString, CultureInfo.CurrentCulture, out var result))
                {
                    value = ConvertFrom(result.ToUnit(ApolloUnits.TemperatureResultUnit).Value, units);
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
            var temperature = Temperature.FromDegreesCelsius(systemValue);
            var convertedValue = temperature.ToUnit(ApolloUnits.TemperatureResultUnit).Value;
            // The snap tests the displayed value, so whether a reading shows as zero depends on
            // the result unit. In kelvin, 0 °C shows as 273.15 and is not snapped.
            if (Math.Abs(convertedValue) < Geometry.Accuracy.DoubleAccuracy)
            {
                return 0.0;
            }
            return convertedValue;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            // Here the snap tests the Celsius value, so a tiny Celsius result is stored as exactly
            // zero whatever unit was typed.
            var temperature = Temperature.From(userValue, ApolloUnits.TemperatureResultUnit).DegreesCelsius;
            if (Math.Abs(temperature) < Geometry.Accuracy.DoubleAccuracy)
            {
                return 0.0;
            }
            return temperature;
        }
    }
}
