/*
 * Converts heat transfer coefficients between the internal W/(m²·°C) value and the user's unit
 * system. GetUnitType returns siUnit for metric settings and imperialUnit otherwise. TryParse,
 * ConvertToImpl and ConvertFrom all convert through that unit with UnitsNet's
 * HeatTransferCoefficient. Results whose magnitude is below Accuracy.DoubleAccuracy are snapped to
 * zero.
 */
using OblaLio.Numeric;
using OblaLio.Properties;
using System;
using System.Globalization;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio.UserInterface
{
    public class ConvectionValueInfo : SpecialResultsValueInfoBase
    {
        private static ConvectionValueInfo instance;

        public static ConvectionValueInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ConvectionValueInfo();
                }

                return instance;
            }
        }

        public override QuantityType QuantityType => QuantityType.HeatTransferCoefficient;

        public override Enum SIUnitType => siUnit;

        public override Enum ImperialUnitType => imperialUnit;

        /// <summary>
        /// Symbols come from UnitsNet's abbreviations in the current UI culture, so the text shown
        /// can vary by culture.
        /// </summary>
        protected override string SIUnitSymbol => HeatTransferCoefficient.GetAbbreviation(siUnit, CultureInfo.CurrentCulture);

        protected override string ImperialUnitSymbol => HeatTransferCoefficient.GetAbbreviation(imperialUnit, CultureInfo.CurrentCulture);

        public override Enum GetUnitType(IUnits units) => units.IsMetric ? siUnit : imperialUnit;

        /// <summary>
        /// siUnit is also the internal storage unit: ConvertToImpl reads system values in it and
        /// ConvertFrom returns values in it.
        /// </summary>
        private HeatTransferCoefficientUnit siUnit = HeatTransferCoefficientUnit.WattPerSquareMeterCelsius;

        private HeatTransferCoefficientUnit imperialUnit = HeatTransferCoefficientUnit.BtuPerSquareFootDegreeFahrenheit;

        public override string LongName => Resources.ConvectionValueInfoName;

        public override string ShortName => Resources.ConvectionValueInfoName;

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            value = 0;

            try
            {
                // A value typed in any unit the parser knows is converted to the display unit and
                // then to siUnit. With metric settings the middle step is siUnit itself, so 25
                // W/(m²·°C) stays 25.
                if (HeatTransferCoefficient.TryParse(valueString, CultureInfo.CurrentCulture, out var result))
                {
                    value = ConvertFrom(result.ToUnit((HeatTransferCoefficientUnit)GetUnitType(units)).Value, units);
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
            var heatTransferCoefficient = HeatTransferCoefficient.From(systemValue, siUnit);
            // With metric settings the source and target units are the same, so only the near-zero
            // snap can change the number; with imperial settings it is rescaled to imperialUnit.
            var convertedValue = heatTransferCoefficient.ToUnit((HeatTransferCoefficientUnit)GetUnitType(units)).Value;
            if (Math.Abs(convertedValue) < Geometry.Accuracy.DoubleAccuracy)
            {
                return 0.0;
            }
            return convertedValue;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            var heatTransferCoefficient = HeatTransferCoefficient.From(userValue, (HeatTransferCoefficientUnit)GetUnitType(units));
            var systemValue = heatTransferCoefficient.ToUnit(siUnit).Value;
            if (Math.Abs(systemValue) < Geometry.Accuracy.DoubleAccuracy)
            {
                return 0.0;
            }
            return systemValue;
        }
    }
}
