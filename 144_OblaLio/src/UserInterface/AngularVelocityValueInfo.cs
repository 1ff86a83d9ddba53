/*
 * Converts rotational speed between the internal radians-per-second value and revolutions per
 * second, which is the only unit shown whatever the unit system. Formatting, parsing and both
 * conversion directions go through UnitsNet's RotationalSpeed. Results whose magnitude is below
 * Accuracy.DoubleAccuracy are snapped to exactly zero.
 */
using OblaLio.Geometry;
using OblaLio.Properties;
using System;
using System.Globalization;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio.UserInterface
{
    public class AngularVelocityValueInfo : SpecialResultsValueInfoBase
    {
        private static AngularVelocityValueInfo instance;

        public static AngularVelocityValueInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AngularVelocityValueInfo();
                }

                return instance;
            }
        }

        public override QuantityType QuantityType => QuantityType.RotationalSpeed;

        private string RpsUnitSymbol => "rev/s";

        public override string LongName => Resources.RotationalVelocityValueInfoName;

        public override string ShortName => Resources.RotationalVelocityValueInfoName;

        /// <summary>
        /// Both the symbol and the unit ignore the units argument, so metric and imperial settings
        /// both show rev/s.
        /// </summary>
        public override string GetUnitSymbol(Numeric.IUnits units) => RpsUnitSymbol;

        public override Enum GetUnitType(Numeric.IUnits units) => RotationalSpeedUnit.RevolutionPerSecond;

        /// <summary>
        /// Rounds using the length decimal-place setting; for example π rad/s becomes 0.5 and
        /// prints as "0.5 rev/s" in a culture that uses a dot as the decimal separator.
        /// </summary>
        public override string Format(double value, Numeric.IUnits units) =>
            Math.Round(ConvertToImpl(value, units), units.LengthProperties.DecimalPlaces, MidpointRounding.AwayFromZero) + " " + RpsUnitSymbol;

        public override bool TryParse(string valueString, Numeric.IUnits units, out double value)
        {
            value = 0;

            try
            {
                // Text with its own unit, such as "60 rpm", is converted to rev/s (1) and then to
                // radians per second (about 6.283). Text the parser rejects, or that makes it
                // throw, is handed to the base parser.
                if (RotationalSpeed.TryParse(valueString, CultureInfo.CurrentCulture, out var result))
                {
                    value = ConvertFrom(result.ToUnit((RotationalSpeedUnit)GetUnitType(units)).Value, units);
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

        protected override double ConvertToImpl(double systemValue, Numeric.IUnits units)
        {
            var convertedValue = RotationalSpeed.FromRadiansPerSecond(systemValue).RevolutionsPerSecond;
            if (Math.Abs(convertedValue) < Accuracy.DoubleAccuracy)
            {
                return 0.0;
            }
            return convertedValue;
        }

        public override double ConvertFrom(double userValue, Numeric.IUnits units)
        {
            // Despite the local name, the value here is in radians per second, the internal unit.
            var rpm = RotationalSpeed.FromRevolutionsPerSecond(userValue).RadiansPerSecond;
            if (Math.Abs(rpm) < Accuracy.DoubleAccuracy)
            {
                return 0.0;
            }
            return rpm;
        }
    }
}
