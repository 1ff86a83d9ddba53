/*
 * Adapts the shared mass value info to the special-results interface. Conversion and parsing come
 * from MassValueInfo. The display unit follows the mass type of the given units, while the SI unit
 * is kilograms. Parsing additionally rejects negative masses and reports a status message.
 */
using System;
using UnitsNet;
using UnitsNet.Units;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    public class SpecialResultsMassValueInfo : MassValueInfo, ISpecialResultsValueInfo
    {
        private static SpecialResultsMassValueInfo instance;

        public static SpecialResultsMassValueInfo Instance
        {
            get
            {
                if (SpecialResultsMassValueInfo.instance == null)
                    SpecialResultsMassValueInfo.instance = new SpecialResultsMassValueInfo();
                return SpecialResultsMassValueInfo.instance;
            }
        }

        public QuantityType QuantityType => QuantityType.Mass;

        public Enum SIUnitType => (Enum)MassUnit.Kilogram;

        public override string LongName => Resources.MassValueInfoName;

        public override string ShortName => Resources.MassValueInfoName;

        /// <summary>
        /// Edit text is the converted, unrounded value followed by the mass symbol of the given
        /// units.
        /// </summary>
        public string FormatForEdit(double value, IUnits units) => ((ValueInfo<double>)this).ConvertTo(value, units) + " " + this.GetUnitSymbol(units);

        public string GetUnitSymbol(IUnits units) => units.MassSymbol;

        /// <summary>
        /// Maps the mass type of the given units to a unit enum through ApolloUnits.
        /// </summary>
        public Enum GetUnitType(IUnits units) => (Enum)ApolloUnits.GetMassUnit((OblaLio.Numeric.MassType)units.MassType);

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            // A failed base parse is passed on without a status message.
            if (!base.TryParse(valueString, units, out value))
                return false;
            // Zero is accepted; only values below zero post the message and fail.
            if (value < 0.0)
            {
                Session.Current.StatusQueue.ReportStatus(Resources.SrMassMustBePositive);
                return false;
            }
            return true;
        }
    }
}
