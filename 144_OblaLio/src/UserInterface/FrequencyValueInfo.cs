/*
 * Value info for frequencies, fixed to hertz whatever unit system is active. Values are stored and
 * shown in hertz, so both conversions return their input unchanged, and the metric and imperial
 * symbols are the same abbreviation. Parsing accepts either text with a unit, read by UnitsNet, or
 * a bare non-negative number taken as hertz. The parsed quantity is always converted to hertz
 * before it is returned.
 */
using System;
using System.Globalization;
using OblaLio.Numeric;
using OblaLio.Properties;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio.UserInterface
{
    public class FrequencyValueInfo : SpecialResultsValueInfoBase
    {
        /// <summary>
        /// Created on first access of Instance and shared afterwards.
        /// </summary>
        private static FrequencyValueInfo instance;

        public static FrequencyValueInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FrequencyValueInfo();
                }
                return FrequencyValueInfo.instance;
            }
        }

        public override QuantityType QuantityType => QuantityType.Frequency;

        /// <summary>
        /// The abbreviation of the hertz unit, formatted for the current culture.
        /// </summary>
        protected override string SIUnitSymbol => Frequency.GetAbbreviation(this.UnitType, (IFormatProvider)CultureInfo.CurrentCulture);

        protected override string ImperialUnitSymbol => this.SIUnitSymbol;

        private FrequencyUnit UnitType => (FrequencyUnit)this.unitType;

        /// <summary>
        /// Ignores the units argument and always reports hertz.
        /// </summary>
        public override Enum GetUnitType(IUnits units) => this.unitType;

        public override string LongName => Resources.FrequencyValueInfoName;

        public override string ShortName => Resources.FrequencyValueInfoName;

        /// <summary>
        /// A text with a unit such as "2 kHz" is parsed by UnitsNet. Otherwise a plain number such
        /// as "12.5" becomes 12.5 Hz. The check for negative input applies only to the plain-number
        /// path.
        /// </summary>
        public bool TryParseQuantity(string valueString, out IQuantity quantity)
        {
            quantity = (IQuantity)null;
            Frequency frequency;
            if (!Frequency.TryParse(valueString, out frequency))
            {
                double result;
                // A plain number that does not parse, or is below zero, leaves quantity null and
                // fails.
                if (!double.TryParse(valueString, out result) || result < 0.0)
                    return false;
                frequency = Frequency.From((QuantityValue)result, this.UnitType);
            }
            quantity = (IQuantity)frequency;
            return true;
        }

        /// <summary>
        /// Parses through TryParseQuantity and converts to hertz, so "2 kHz" yields 2000. The units
        /// argument is not used.
        /// </summary>
        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            value = 0.0;
            IQuantity quantity;
            if (this.TryParseQuantity(valueString, out quantity))
            {
                Frequency frequency = (Frequency)quantity;
                Frequency unit = frequency.ToUnit(this.UnitType);
                value = (double)((IQuantity)unit).Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Identity conversion in both directions, unlike the base class, which scales metric
        /// values by a factor.
        /// </summary>
        protected override double ConvertToImpl(double systemValue, IUnits units) => systemValue;

        public override double ConvertFrom(double userValue, IUnits units) => userValue;

        private Enum unitType = FrequencyUnit.Hertz;
    }
}
