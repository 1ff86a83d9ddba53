/*
 * Converts heat flux between the internal W/m² value and ApolloUnits.HeatFluxResultUnit. The units
 * argument is ignored, so the same display unit is used for metric and imperial settings. Each
 * conversion goes through UnitsNet's HeatFlux, and results whose magnitude is below
 * Accuracy.DoubleAccuracy become zero.
 */
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using System;
using System.Globalization;
using UnitsNet;

namespace OblaLio.UserInterface
{
    public class HeatFluxValueInfo : SpecialResultsValueInfoBase
    {
        private static HeatFluxValueInfo instance;

        public static HeatFluxValueInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new HeatFluxValueInfo();
                }

                return instance;
            }
        }

        public override QuantityType QuantityType => QuantityType.HeatFlux;

        public override string GetUnitSymbol(IUnits units) => HeatFlux.GetAbbreviation(ApolloUnits.HeatFluxResultUnit, CultureInfo.CurrentCulture);

        public override Enum GetUnitType(IUnits units) => ApolloUnits.HeatFluxResultUnit;

        public override string LongName => Resources.HeatFluxValueInfoName;

        public override string ShortName => Resources.HeatFluxValueInfoName;

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            value = 0;

            try
            {
                // Text with a unit, such as "1 kW/m²", is converted to the result unit and then to
                // W/m², giving 1000. Unparsed or throwing input falls back to the base parser.
                if (HeatFlux.TryParse(valueString, CultureInfo.CurrentCulture, out var result))
                {
                    value = ConvertFrom(result.ToUnit(ApolloUnits.HeatFluxResultUnit).Value, units);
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
            // System values are read as W/m²; the near-zero snap is applied to the displayed
            // value, after conversion.
            var heatFlux = HeatFlux.FromWattsPerSquareMeter(systemValue);
            var convertedValue = heatFlux.ToUnit(ApolloUnits.HeatFluxResultUnit).Value;
            if (Math.Abs(convertedValue) < Geometry.Accuracy.DoubleAccuracy)
            {
                return 0.0;
            }
            return convertedValue;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            // Reverses ConvertToImpl, so a value shown in the result unit comes back as W/m².
            var heatFlux = HeatFlux.From(userValue, ApolloUnits.HeatFluxResultUnit).WattsPerSquareMeter;
            if (Math.Abs(heatFlux) < Geometry.Accuracy.DoubleAccuracy)
            {
                return 0.0;
            }
            return heatFlux;
        }
    }
}
