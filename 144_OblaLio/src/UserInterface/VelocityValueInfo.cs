/*
 * Converts velocity between the internal metres-per-second value and
 * ApolloUnits.VelocityResultUnit. The units argument is ignored, so the display unit does not
 * follow the metric or imperial setting. Each conversion goes through UnitsNet's Speed, and
 * magnitudes below Accuracy.DoubleAccuracy become zero.
 */
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using System;
using System.Globalization;
using UnitsNet;

namespace OblaLio.UserInterface
{
    public class VelocityValueInfo : SpecialResultsValueInfoBase
    {
        private static VelocityValueInfo instance;

        public static VelocityValueInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new VelocityValueInfo();
                }

                return instance;
            }
        }

        public override QuantityType QuantityType => QuantityType.Speed;

        public override string GetUnitSymbol(IUnits units) => Speed.GetAbbreviation(ApolloUnits.VelocityResultUnit, CultureInfo.CurrentCulture);

        public override Enum GetUnitType(IUnits units) => ApolloUnits.VelocityResultUnit;

        public override string LongName => Resources.VelocityValueInfoName;

        public override string ShortName => Resources.VelocityValueInfoName;

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            value = 0;

            try
            {
                // Text with a unit, such as "36 km/h", is converted to the result unit and then to
                // metres per second, giving 10. Unparsed or throwing input falls back to the base
                // parser.
                if (Speed.TryParse(valueString, CultureInfo.CurrentCulture, out var result))
                {
                    value = ConvertFrom(result.ToUnit(ApolloUnits.VelocityResultUnit).Value, units);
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
            // System values are always read as metres per second; the snap applies to the
            // converted value.
            var velocity = Speed.FromMetersPerSecond(systemValue);
            var convertedValue = velocity.ToUnit(ApolloUnits.VelocityResultUnit).Value;
            if (Math.Abs(convertedValue) < Geometry.Accuracy.DoubleAccuracy)
            {
                return 0.0;
            }
            return convertedValue;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            // Reverses ConvertToImpl: a number in the result unit is turned back into metres per
            // second and snapped near zero.
            var velocity = Speed.From(userValue, ApolloUnits.VelocityResultUnit).MetersPerSecond;
            if (Math.Abs(velocity) < Geometry.Accuracy.DoubleAccuracy)
            {
                return 0.0;
            }
            return velocity;
        }
    }
}
