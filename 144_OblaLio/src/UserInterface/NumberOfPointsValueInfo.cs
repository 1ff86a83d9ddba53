/*
 * Formats and parses a point count with the same convention, where a negative value means varies,
 * labelled with the number-of-points resource text.
 */
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    internal class NumberOfPointsValueInfo : CountValueInfo
    {
        public override string ShortName
        {
            get { return SpotWeldPropertiesProxy.NumberOfPointsResourceString; }
        }

        public override string Format(double value, IUnits units)
        {
            // Negative counts such as -1 display as the varies text.
            if (value < 0)
                return SpotWeldPropertiesProxy.VariesResourceString;
            return base.Format(value, units);
        }

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            // The varies text, matched regardless of case, parses to -1 and reports success.
            if (string.Compare(valueString, SpotWeldPropertiesProxy.VariesResourceString, true) == 0)
            {
                value = -1;
                return true;
            }
            return base.TryParse(valueString, units, out value);
        }
    }
}
