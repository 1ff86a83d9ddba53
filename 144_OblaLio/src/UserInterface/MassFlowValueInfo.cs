/*
 * Converts mass flow between the internal value in kilograms per second and the display unit
 * chosen by the unit system: kg/s when `IUnits.IsMetric` is true, pounds per hour otherwise. It
 * also parses typed text with units and provides names and symbols. `TryParse` converts a parsed
 * quantity to the display unit and passes it through `ConvertFrom` to reach SI; anything UnitsNet
 * cannot read goes to the base parser. Both directions return 0 for magnitudes below
 * `Accuracy.DoubleAccuracy`.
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
    public class MassFlowValueInfo : SpecialResultsValueInfoBase
    {
        static MassFlowValueInfo instance = null;
        public static MassFlowValueInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MassFlowValueInfo();
                }
                return instance;
            }
        }

        public override QuantityType QuantityType => QuantityType.MassFlow;

        readonly MassFlowUnit siUnit = MassFlowUnit.KilogramPerSecond;
        readonly MassFlowUnit imperialUnit = MassFlowUnit.PoundPerHour;

        public override Enum SIUnitType => siUnit;

        public override Enum ImperialUnitType => imperialUnit;

        /// <summary>
        /// The SI abbreviation is lowercased with the current culture's rules before display; the
        /// imperial one is shown as UnitsNet returns it.
        /// </summary>
        protected override string SIUnitSymbol => MassFlow.GetAbbreviation(siUnit, CultureInfo.CurrentCulture).ToLower();

        protected override string ImperialUnitSymbol => MassFlow.GetAbbreviation(imperialUnit, CultureInfo.CurrentCulture);

        /// <summary>
        /// Both conversions and `TryParse` pick the user-side unit through this, so they always
        /// agree on the unit.
        /// </summary>
        public override Enum GetUnitType(IUnits units) => units.IsMetric ? siUnit : imperialUnit;

        public override string LongName => Resources.MassFlowValueInfoName;

        public override string ShortName => Resources.MassFlowValueInfoName;

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            value = 0;

            try
            {
                if (MassFlow.TryParse(valueString, CultureInfo.CurrentCulture, out var result))
                {
                    // Example in metric mode: "3600 kg/h" is converted to kg/s, giving 1, and
                    // `ConvertFrom` returns 1 kg/s.
                    value = this.ConvertFrom(result.ToUnit((MassFlowUnit)this.GetUnitType(units)).Value, units);
                    return true;
                }
                else
                {
                    // Bare numbers and other text without a mass-flow unit are left to the base
                    // parser.
                    return base.TryParse(valueString, units, out value);
                }
            }
            catch
            {
                // Exceptions from UnitsNet parsing or conversion also fall back to the base
                // parser.
                return base.TryParse(valueString, units, out value);
            }
        }

        protected override double ConvertToImpl(double systemValue, IUnits units)
        {
            // Example in imperial mode: 1 kg/s is shown as about 7936.64 lb/h, since 3600 kg/h
            // divided by 0.45359237 kg per pound gives that figure.
            var value = MassFlow.From(systemValue, siUnit).ToUnit((MassFlowUnit)this.GetUnitType(units)).Value;
            if (Math.Abs(value) < Accuracy.DoubleAccuracy)
            {
                return 0;
            }

            return value;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            // Inverse direction: in imperial mode 7936.64 lb/h comes back as about 1 kg/s, and
            // magnitudes below the threshold become exactly 0.
            var value = MassFlow.From(userValue, (MassFlowUnit)this.GetUnitType(units)).ToUnit(siUnit).Value;
            if (Math.Abs(value) < Accuracy.DoubleAccuracy)
            {
                return 0;
            }

            return value;
        }
    }
}
