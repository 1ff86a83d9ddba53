using OblaLio.Numeric;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// How one field of a callout formats and parses: through the field's converter, which does
    /// its own unit handling, so the units argument is not used and the conversions are identity.
    /// </summary>
    internal class CalloutValueInfo : ValueInfo<double>
    {
        readonly Callout callout;
        readonly int index;

        public CalloutValueInfo(Callout callout, int index)
        {
            this.callout = callout;
            this.index = index;
        }

        public override string LongName
        {
            get { return string.Empty; }
        }

        public override string ShortName
        {
            get { return callout.Fields[index].Label; }
        }

        public override string Format(double value, IUnits units)
        {
            return callout.Fields[index].Converter.Format(value);
        }

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            return callout.Fields[index].Converter.TryParse(valueString, out value);
        }

        public override int Compare(double valueA, double valueB)
        {
            return valueA.CompareTo(valueB);
        }

        public override bool IsValid(double value)
        {
            return true;
        }

        public override double ConvertTo(double systemValue, IUnits units)
        {
            return systemValue;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            return userValue;
        }
    }
}
