/*
 * Converts electric current density between the internal amperes per square metre and the fixed
 * unit `ApolloUnits.CurrentDensityResultUnit`. The `IUnits` argument is ignored throughout, so
 * metric and imperial users see the same unit and symbol. There is no `TryParse` override here, so
 * text input is handled entirely by the base class. Both directions return 0 for magnitudes below
 * `Accuracy.DoubleAccuracy`.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using System;
using System.Globalization;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio.UserInterface
{
    public class CurrentDenistyValueInfo : SpecialResultsValueInfoBase
    {
        static CurrentDenistyValueInfo instance = null;
        public static CurrentDenistyValueInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CurrentDenistyValueInfo();
                }
                return instance;
            }
        }

        public override QuantityType QuantityType => QuantityType.ElectricCurrentDensity;

        /// <summary>
        /// The symbol comes from the same fixed unit that the conversions use, so the label always
        /// matches the shown number.
        /// </summary>
        public override string GetUnitSymbol(IUnits units)
        {
            return ElectricCurrentDensity.GetAbbreviation(ApolloUnits.CurrentDensityResultUnit, CultureInfo.CurrentCulture);
        }

        public override Enum GetUnitType(IUnits units)
        {
            return ApolloUnits.CurrentDensityResultUnit;
        }

        public override string LongName => Resources.CurrentDensityValueInfoName;

        public override string ShortName => Resources.CurrentDensityValueInfoName;

        protected override double ConvertToImpl(double systemValue, IUnits units)
        {
            var value = ElectricCurrentDensity.FromAmperesPerSquareMeter(System.Convert.ToDouble(systemValue)).ToUnit(ApolloUnits.CurrentDensityResultUnit).Value;
            if (Math.Abs(value) < Accuracy.DoubleAccuracy)
            {
                return 0;
            }

            return value;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            // This is the inverse of `ConvertToImpl`: a number read in the result unit is turned
            // back into A/m², with tiny magnitudes snapped to 0.
            var value = ElectricCurrentDensity.From(System.Convert.ToDouble(userValue), ApolloUnits.CurrentDensityResultUnit).AmperesPerSquareMeter;
            if (Math.Abs(value) < Accuracy.DoubleAccuracy)
            {
                return 0;
            }

            return value;
        }
    }
}
