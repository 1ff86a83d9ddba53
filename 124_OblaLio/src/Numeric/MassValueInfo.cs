namespace OblaLio.Numeric
{
    /// <summary>
    /// Describes masses: held in kilograms, shown and read in the mass units given.
    /// </summary>
    public class MassValueInfo : ValueInfo<double>
    {
        private static MassValueInfo instance;

        public static MassValueInfo Instance
        {
            get { return instance ?? (instance = new MassValueInfo()); }
        }

        public override string LongName
        {
            get { return "Mass"; }
        }

        public override string ShortName
        {
            get { return "Mass"; }
        }

        public override string Format(double value, IUnits units)
        {
            LengthProperties properties = units.LengthProperties;
            return Length.FormatNumber(ConvertTo(value, units), properties.DecimalPlaces, properties.TrailingZeros) + units.MassSymbol;
        }

        /// <summary>A number in the mass units given, with or without their symbol.</summary>
        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            value = 0;
            if (valueString == null)
                return false;
            string text = valueString.Trim();
            if (text.EndsWith(units.MassSymbol, System.StringComparison.OrdinalIgnoreCase))
                text = text.Substring(0, text.Length - units.MassSymbol.Length);
            double number;
            if (!double.TryParse(text.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out number))
                return false;
            value = ConvertFrom(number, units);
            return true;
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
            return systemValue * units.MassFactor;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            return userValue / units.MassFactor;
        }
    }
}
