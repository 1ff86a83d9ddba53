using OblaLio.Numeric;
using OblaLio.Properties;
using System;
using System.Globalization;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio.UserInterface
{
    public class PowerValueInfo : SpecialResultsValueInfoBase
    {
        /// <summary>
        /// Watts are both the metric display unit and the internal unit that system values are
        /// stored in.
        /// </summary>
        private PowerUnit siUnit = PowerUnit.Watt;

        private PowerUnit imperialUnit = PowerUnit.BritishThermalUnitPerHour;
        private static PowerValueInfo instance;

        public static PowerValueInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PowerValueInfo();
                }

                return instance;
            }
        }

        public override QuantityType QuantityType => QuantityType.Power;

        public override Enum SIUnitType => siUnit;

        public override Enum ImperialUnitType => imperialUnit;

        public override Enum GetUnitType(IUnits units) => units.IsMetric ? siUnit : imperialUnit;

        protected override string SIUnitSymbol => Power.GetAbbreviation(siUnit, CultureInfo.CurrentCulture);

        protected override string ImperialUnitSymbol => Power.GetAbbreviation(imperialUnit, CultureInfo.CurrentCulture);

        public override string LongName => Resources.HeatFlowValueInfoName;

        public override string ShortName => Resources.HeatFlowValueInfoName;

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            value = 0;

            try
            {
                // Typed text such as "100 W" with imperial settings is converted to about 341.2
                // BTU/h and then back to watts, so the stored value is 100 whatever unit was
                // typed. Failed or throwing parses go to the base parser.
                if (Power.TryParse(valueString, CultureInfo.CurrentCulture, out var result))
                {
                    value = ConvertFrom(Convert.ToDouble(result.ToUnit((PowerUnit)GetUnitType(units)).Value), units);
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
            var power = Power.From(systemValue, siUnit);
            // For example, 100 W shows as 100 with metric settings and about 341.2 with imperial
            // settings; the snap tests the displayed number.
            var convertedValue = Convert.ToDouble(power.ToUnit((PowerUnit)GetUnitType(units)).Value);
            if (Math.Abs(convertedValue) < Geometry.Accuracy.DoubleAccuracy)
            {
                return 0.0;
            }
            return convertedValue;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            // The user's number is read in the unit chosen from the current settings, so the same
            // text means different powers under metric and imperial settings.
            var power = Power.From(userValue, (PowerUnit)GetUnitType(units));
            var systemValue = Convert.ToDouble(power.ToUnit(siUnit).Value);
            if (Math.Abs(systemValue) < Geometry.Accuracy.DoubleAccuracy)
            {
                return 0.0;
            }
            return systemValue;
        }
    }
}
