/*
 * Converts acceleration between the internal value in metres per second squared and the display
 * unit picked by the unit system: metres per second squared when `IUnits.IsMetric` is true, feet
 * per second squared otherwise. It also supplies names and unit symbols. `TryParse` reads text
 * that carries a unit through UnitsNet, converts it to the display unit, then feeds that number to
 * `ConvertFrom` to get back to SI. Text that UnitsNet cannot read goes to the base parser. Both
 * conversion directions return exactly 0 for magnitudes below `Accuracy.DoubleAccuracy`.
 */
using System;
using System.Globalization;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio.UserInterface
{
    public class AccelerationValueInfo : SpecialResultsValueInfoBase
    {
        static AccelerationValueInfo instance = null;
        public static AccelerationValueInfo Instance
        {
            get
            {
                // The instance is created on the first read of `Instance` and the same object is
                // returned on every later read.
                if (instance == null)
                {
                    instance = new AccelerationValueInfo();
                }
                return instance;
            }
        }

        public override QuantityType QuantityType => QuantityType.Acceleration;

        readonly AccelerationUnit siUnit = AccelerationUnit.MeterPerSecondSquared;
        readonly AccelerationUnit imperialUnit = AccelerationUnit.FootPerSecondSquared;

        public override Enum SIUnitType => siUnit;

        public override Enum ImperialUnitType => imperialUnit;

        /// <summary>
        /// Both conversion directions use this to pick the user-side unit, so a metric flag flip
        /// changes every conversion and parse at once.
        /// </summary>
        public override Enum GetUnitType(IUnits units) => units.IsMetric ? siUnit : imperialUnit;

        protected override string SIUnitSymbol => Acceleration.GetAbbreviation(siUnit, CultureInfo.CurrentCulture);

        protected override string ImperialUnitSymbol => Acceleration.GetAbbreviation(imperialUnit, CultureInfo.CurrentCulture);

        public override string LongName => Resources.AccelerationValueInfoName;

        public override string ShortName=> Resources.AccelerationValueInfoName;  

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            value = 0;

            try
            {
                if (Acceleration.TryParse(valueString, CultureInfo.CurrentCulture, out var result))
                {
                    // Example in imperial mode: "10 ft/s²" is parsed and converted to ft/s²,
                    // giving 10, and `ConvertFrom` then turns 10 ft/s² into about 3.048 m/s².
                    value = this.ConvertFrom(result.ToUnit(((AccelerationUnit)this.GetUnitType(units))).Value, units);
                    return true;
                }
                else
                {
                    // Text without a recognisable acceleration unit, such as a bare number, is
                    // left to the base parser.
                    return base.TryParse(valueString, units, out value);

                }
            }
            catch
            {
                // Any exception from parsing or conversion also ends in the base parser rather
                // than reaching the caller.
                return base.TryParse(valueString, units, out value);
            }
        }


        protected override double ConvertToImpl(double systemValue, IUnits units)
        {
            var value = Acceleration.From(systemValue, siUnit).ToUnit(((AccelerationUnit)this.GetUnitType(units))).Value;
            // Snapping near-zero results to 0 keeps rounding residue out of the displayed number.
            if (Math.Abs(value) < Accuracy.DoubleAccuracy)
            {
                return 0;
            }

            return value;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            // Example in imperial mode: 1 ft/s² becomes 0.3048 m/s², which is above the threshold
            // and returned as is.
            var value = Acceleration.From(userValue, ((AccelerationUnit)GetUnitType(units))).ToUnit(siUnit).Value;
            if (Math.Abs(value) < Accuracy.DoubleAccuracy)
            {
                return 0;
            }

            return value;
        }
    }
}
