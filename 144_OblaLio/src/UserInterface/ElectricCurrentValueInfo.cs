/*
 * Describes electric current in amperes for both unit systems. Values pass through unchanged in
 * both directions because the internal and displayed unit are the same. Parsing is left to the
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
    public class ElectricCurrentValueInfo : SpecialResultsValueInfoBase
    {
        static ElectricCurrentValueInfo instance = null;
        public static ElectricCurrentValueInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ElectricCurrentValueInfo();
                }
                return instance;
            }
        }

        public override QuantityType QuantityType => QuantityType.ElectricCurrent;

        protected override string SIUnitSymbol => ElectricCurrent.GetAbbreviation(ElectricCurrentUnit.Ampere, CultureInfo.CurrentCulture);

        /// <summary>
        /// No separate imperial current unit exists here, so imperial users see the same ampere
        /// abbreviation.
        /// </summary>
        protected override string ImperialUnitSymbol => SIUnitSymbol;

        public override Enum GetUnitType(IUnits units)
        {
            return ElectricCurrentUnit.Ampere;
        }

        public override string LongName => Resources.ElectricCurrentValueInfoName;

        public override string ShortName => Resources.ElectricCurrentValueInfoName;

        /// <summary>
        /// Identity conversion: there is no near-zero snapping, unlike the quantities that change
        /// unit.
        /// </summary>
        protected override double ConvertToImpl(double systemValue, IUnits units)
        {
            return systemValue;
        }

        /// <summary>
        /// The returned number is the stored value as typed, with no scaling.
        /// </summary>
        public override double ConvertFrom(double userValue, IUnits units)
        {
            return userValue;
        }
    }
}
