/*
 * Converts force between the internal value in newtons and the fixed display unit
 * `ApolloUnits.ForceResultUnit`, used for every unit system. `TryParse` accepts text with any
 * force unit UnitsNet can read and converts it to the result unit. `ConvertFrom` then stores it in
 * newtons; unreadable text or thrown exceptions fall back to the base parser. Both conversion
 * directions snap magnitudes below `Accuracy.DoubleAccuracy` to 0.
 */
using System;
using System.Globalization;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio.UserInterface
{
    public class ForceValueInfo : SpecialResultsValueInfoBase
    {
        static ForceValueInfo instance = null;
        public static ForceValueInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ForceValueInfo();
                }
                return instance;
            }
        }

        /// <summary>
        /// Ignores `units`, so the symbol always names the result unit the conversions produce.
        /// </summary>
        public override string GetUnitSymbol(IUnits units)
        {
            return Force.GetAbbreviation(ApolloUnits.ForceResultUnit, CultureInfo.CurrentCulture);
        }

        public override QuantityType QuantityType
        {
            get
            {
                return QuantityType.Force;
            }
        }

        /// <summary>
        /// Same fixed unit for metric and imperial users.
        /// </summary>
        public override Enum GetUnitType(IUnits units)
        {
            return ApolloUnits.ForceResultUnit;
        }

        public override string LongName => Resources.ForceValueInfoName;

        public override string ShortName => Resources.ForceValueInfoName;

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            value = 0;
            
            try
            {
                if (Force.TryParse(valueString, CultureInfo.CurrentCulture, out var result))
                {
                    // Any parsed force is first expressed in the result unit, because
                    // `ConvertFrom` expects its input in that unit. If the result unit were
                    // kilonewtons, "2 kN" would give 2 here and 2000 N after `ConvertFrom`.
                    value = this.ConvertFrom(result.ToUnit(ApolloUnits.ForceResultUnit).Value, units);
                    return true;
                }
                else
                {
                    // Text that is not a force with a unit, such as a bare number, is left to the
                    // base parser.
                    return base.TryParse(valueString, units, out value);

                }
            }
            catch
            {
                // Exceptions from parsing or conversion fall back to the base parser instead of
                // propagating.
                return base.TryParse(valueString, units, out value);
            }
        }

        protected override double ConvertToImpl(double systemValue, IUnits units)
        {
            // The stored value is taken as newtons; results smaller than `Accuracy.DoubleAccuracy`
            // in the result unit are shown as 0.
            var value = Force.FromNewtons(systemValue).ToUnit(ApolloUnits.ForceResultUnit).Value;
            if (Math.Abs(value) < Accuracy.DoubleAccuracy)
            {
                return 0;
            }

            return value;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            // Inverse of `ConvertToImpl`: the number is read in the result unit and returned in
            // newtons.
            var value = Force.From(userValue, ApolloUnits.ForceResultUnit).Newtons;
            if (Math.Abs(value) < Accuracy.DoubleAccuracy)
            {
                return 0;
            }

            return value;
        }
    }
}
