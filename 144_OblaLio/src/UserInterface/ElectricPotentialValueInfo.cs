/*
 * Describes electric potential for both unit systems. The symbol is always the volt abbreviation,
 * while `GetUnitType` reports `ApolloUnits.ElectricPotentialResultUnit`. Both conversion
 * directions return their input unchanged and apply no near-zero snapping. Parsing is left to the
 * base class.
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
    public class ElectricPotentialValueInfo : SpecialResultsValueInfoBase
    {
        static ElectricPotentialValueInfo instance = null;
        public static ElectricPotentialValueInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ElectricPotentialValueInfo();
                }
                return instance;
            }
        }

        public override QuantityType QuantityType => QuantityType.ElectricPotential;

        protected override string SIUnitSymbol => ElectricPotential.GetAbbreviation(ElectricPotentialUnit.Volt, CultureInfo.CurrentCulture);

        /// <summary>
        /// Imperial display shares the SI volt symbol.
        /// </summary>
        protected override string ImperialUnitSymbol => SIUnitSymbol;

        public override Enum GetUnitType(IUnits units)
        {
            // This unit is reported independently of `units`, and the conversion methods below do
            // not read it.
            return ApolloUnits.ElectricPotentialResultUnit;
        }

        public override string LongName => Resources.ElectricPotentialValueInfoName;

        public override string ShortName => Resources.ElectricPotentialValueInfoName;

        protected override double ConvertToImpl(double systemValue, IUnits units)
        {
            // The stored value is returned as the display value with no scaling.
            return systemValue;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            return userValue;
        }
    }
}
