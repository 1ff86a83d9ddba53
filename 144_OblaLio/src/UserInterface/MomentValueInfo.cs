/*
 * Converts torque between the internal value in newton metres and the display unit chosen by the
 * unit system: N·m when `IUnits.IsMetric` is true, pound-force feet otherwise. `TryParse` reads
 * text with any torque unit, converts it to the display unit, then uses `ConvertFrom` to reach
 * newton metres. Unreadable text and thrown exceptions go to the base parser. Both conversion
 * directions snap magnitudes below `Accuracy.DoubleAccuracy` to 0.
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
    public class MomentValueInfo : SpecialResultsValueInfoBase
    {
        static MomentValueInfo instance = null;
        public static MomentValueInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MomentValueInfo();
                }
                return instance;
            }
        }

        public override QuantityType QuantityType => QuantityType.Torque;

        readonly TorqueUnit siUnit = TorqueUnit.NewtonMeter;
        readonly TorqueUnit imperialUnit = TorqueUnit.PoundForceFoot;

        public override Enum SIUnitType => siUnit;

        public override Enum ImperialUnitType => imperialUnit;

        /// <summary>
        /// Every conversion and parse selects the user-side unit here, so switching `IsMetric`
        /// changes them together.
        /// </summary>
        public override Enum GetUnitType(IUnits units) => units.IsMetric ? siUnit : imperialUnit;

        protected override string SIUnitSymbol => Torque.GetAbbreviation(siUnit, CultureInfo.CurrentCulture);

        protected override string ImperialUnitSymbol => Torque.GetAbbreviation(imperialUnit, CultureInfo.CurrentCulture);

        /// <summary>
        /// Both the long and short name read the same resource string,
        /// `Resources.VelocityValueInfoName`.
        /// </summary>
        public override string LongName => Resources.VelocityValueInfoName;

        public override string ShortName=> Resources.VelocityValueInfoName;  

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            value = 0;

            try
            {
                if (Torque.TryParse(valueString, CultureInfo.CurrentCulture, out var result))
                {
                    // Example in imperial mode: "1 lbf·ft" gives 1 in the display unit, and
                    // `ConvertFrom` stores about 1.3558 N·m.
                    value = this.ConvertFrom(result.ToUnit((TorqueUnit)this.GetUnitType(units)).Value, units);
                    return true;
                }
                else
                {
                    // Text that UnitsNet cannot read as a torque with a unit is handed to the base
                    // parser.
                    return base.TryParse(valueString, units, out value);
                }
            }
            catch
            {
                // Exceptions during parsing or conversion also end in the base parser.
                return base.TryParse(valueString, units, out value);
            }
        }

        protected override double ConvertToImpl(double systemValue, IUnits units)
        {
            // Example in imperial mode: 1.3558 N·m is shown as about 1 lbf·ft; in metric mode the
            // value is unchanged apart from near-zero snapping.
            var value = Torque.From(systemValue, siUnit).ToUnit((TorqueUnit)this.GetUnitType(units)).Value;
            if (Math.Abs(value) < Accuracy.DoubleAccuracy)
            {
                return 0;
            }

            return value;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            // Inverse of `ConvertToImpl`: the number is read in the display unit and returned in
            // newton metres, with tiny magnitudes returned as 0.
            var value = Torque.From(userValue, (TorqueUnit)this.GetUnitType(units)).ToUnit(siUnit).Value;
            if (Math.Abs(value) < Accuracy.DoubleAccuracy)
            {
                return 0;
            }

            return value;
        }
    }
}
