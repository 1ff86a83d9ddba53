namespace OblaLio.Numeric
{
    /// <summary>
    /// Describes inverse lengths such as curvatures: held per metre, shown and converted per length unit
    /// given (the length unit raised to the power -1). Negative values are allowed.
    /// </summary>
    public class InverseLengthValueInfo : ValueInfo<double>
    {
        private static InverseLengthValueInfo instance;

        public static InverseLengthValueInfo Instance
        {
            get { return instance ?? (instance = new InverseLengthValueInfo()); }
        }

        public override string LongName
        {
            get { return "Inverse length"; }
        }

        public override string ShortName
        {
            get { return "Inverse length"; }
        }

        public override string Format(double value, IUnits units)
        {
            return Length.Format(value, InverseUnits(units), true, Length.FormatOptions.DefaultAllowNegative);
        }

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            return Length.ParsePowerofLength(valueString, units, -1, out value);
        }

        public override int Compare(double valueA, double valueB)
        {
            return valueA.CompareTo(valueB);
        }

        public override bool IsValid(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        public override double ConvertTo(double systemValue, IUnits units)
        {
            return Length.ConvertTo(systemValue, InverseUnits(units));
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            return Length.ConvertFrom(userValue, InverseUnits(units));
        }

        private static Units InverseUnits(IUnits units)
        {
            return ((units as Units) ?? units.CreateLocalCopy()).RaiseToPower(-1);
        }
    }
}
