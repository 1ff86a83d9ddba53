namespace OblaLio.Numeric
{
    /// <summary>
    /// Describes percentages: held as fractions (0.5), shown and read as percent (50%).
    /// </summary>
    public class PercentageValueInfo : ValueInfo<double>
    {
        private static PercentageValueInfo instance;

        public static PercentageValueInfo Instance
        {
            get { return instance ?? (instance = new PercentageValueInfo()); }
        }

        public override string LongName
        {
            get { return "Percentage"; }
        }

        public override string ShortName
        {
            get { return "Percentage"; }
        }

        public override string ErrorText
        {
            get { return "Enter a percentage, such as 50%."; }
        }

        public override string Format(double value, IUnits units)
        {
            return Percentage.Format(value, units.LengthProperties.DecimalPlaces);
        }

        /// <summary>Reads "50%" or "50" as 0.5.</summary>
        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            return Percentage.Parse(valueString, false, out value);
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
            return systemValue * 100.0;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            return userValue / 100.0;
        }
    }
}
