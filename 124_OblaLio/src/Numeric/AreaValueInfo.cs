namespace OblaLio.Numeric
{
    /// <summary>
    /// Describes areas: held in square metres, shown and converted in the length units given, raised
    /// to the power 2.
    /// </summary>
    public class AreaValueInfo : ValueInfo<double>
    {
        private static AreaValueInfo instance;

        public static AreaValueInfo Instance
        {
            get { return instance ?? (instance = new AreaValueInfo()); }
        }

        public override string LongName
        {
            get { return "Area"; }
        }

        public override string ShortName
        {
            get { return "Area"; }
        }

        public override string Format(double value, IUnits units)
        {
            return Length.Format(value, AreaUnits(units), true, Length.FormatOptions.DefaultAllowNegative);
        }

        /// <summary>
        /// The area in the given format; includeLabel adds the unit label, as Length.Format does.
        /// </summary>
        public string Format(double value, IUnits units, Length.FormatOptions options, bool includeLabel)
        {
            return Length.Format(value, AreaUnits(units), includeLabel, options);
        }

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            return Length.ParsePowerofLength(valueString, units, 2, out value);
        }

        public override int Compare(double valueA, double valueB)
        {
            return valueA.CompareTo(valueB);
        }

        public override bool IsValid(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value) && value >= 0;
        }

        public override double ConvertTo(double systemValue, IUnits units)
        {
            return Length.ConvertTo(systemValue, AreaUnits(units));
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            return Length.ConvertFrom(userValue, AreaUnits(units));
        }

        private static Units AreaUnits(IUnits units)
        {
            return ((units as Units) ?? units.CreateLocalCopy()).Squared;
        }
    }
}
