using System.Globalization;

namespace OblaLio.Numeric
{
    /// <summary>
    /// Describes plain numbers without units (ratios, scale factors, accuracies): shown to the
    /// decimal places of the units and held as they are shown.
    /// </summary>
    public class UnitlessDoubleValueInfo : ValueInfo<double>
    {
        private static UnitlessDoubleValueInfo instance;

        public static UnitlessDoubleValueInfo Instance
        {
            get { return instance ?? (instance = new UnitlessDoubleValueInfo()); }
        }

        public override string LongName
        {
            get { return "Number"; }
        }

        public override string ShortName
        {
            get { return "Number"; }
        }

        public override string ErrorText
        {
            get { return "Enter a number."; }
        }

        public override string Format(double value, IUnits units)
        {
            LengthProperties properties = units.LengthProperties;
            return Length.FormatNumber(value, properties.DecimalPlaces, properties.TrailingZeros);
        }

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            value = 0;
            return valueString != null && double.TryParse(valueString.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value);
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
            return systemValue;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            return userValue;
        }
    }
}
