namespace OblaLio.Numeric
{
    /// <summary>
    /// Describes lengths: held in metres, shown, read and converted in the length units given.
    /// </summary>
    public class LengthValueInfo : PhysicalValueInfo
    {
        /// <summary>Shown in place of a length that has no end.</summary>
        public const string InfinitySymbol = "\u221E";

        private static LengthValueInfo instance;

        public static LengthValueInfo Instance
        {
            get { return instance ?? (instance = new LengthValueInfo()); }
        }

        public override Dimensionality Dimensionality
        {
            get { return Dimensionality.Length; }
        }

        /// <summary>Lengths closer than this, in metres, count as equal.</summary>
        public override double Epsilon
        {
            get { return OblaLio.Geometry.Accuracy.LengthAccuracy; }
        }

        public override string LongName
        {
            get { return "Length"; }
        }

        public override string ShortName
        {
            get { return "Length"; }
        }

        public override string ErrorText
        {
            get { return "Enter a length, such as 25mm or 1in."; }
        }

        /// <summary>The length with its unit symbol; a negative length keeps its sign.</summary>
        public override string Format(double value, IUnits units)
        {
            return Length.Format(value, units, true, Length.FormatOptions.DefaultAllowNegative);
        }

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            return Length.Parse(valueString, units, out value);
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
            return Length.ConvertTo(systemValue, units);
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            return Length.ConvertFrom(userValue, units);
        }
    }
}
