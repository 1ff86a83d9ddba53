/*
 * Shared unitless value info for special results. Conversion and parsing come from
 * UnitlessDoubleValueInfo, while the interface members report no unit type, no unit symbol and an
 * undefined quantity.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    public class SrUnitlessDoubleValueInfo : UnitlessDoubleValueInfo, ISpecialResultsValueInfo
    {
        private static SrUnitlessDoubleValueInfo instance;

        public static SrUnitlessDoubleValueInfo Instance
        {
            get
            {
                if (SrUnitlessDoubleValueInfo.instance == null)
                    SrUnitlessDoubleValueInfo.instance = new SrUnitlessDoubleValueInfo();
                return SrUnitlessDoubleValueInfo.instance;
            }
        }

        public Enum SIUnitType => (Enum)null;
        public QuantityType QuantityType => QuantityType.Undefined;

        /// <summary>
        /// Edit text is the bare number in the current culture's format, with no unit suffix.
        /// </summary>
        public string FormatForEdit(double value, IUnits units) => value.ToString();

        public string GetUnitSymbol(IUnits units) => string.Empty;

        public Enum GetUnitType(IUnits units) => (Enum)null;
    }
}
