using System;
using System.Globalization;

namespace OblaLio.Numeric
{
    /// <summary>
    /// Describes counts: whole numbers, without units.
    /// </summary>
    public class CountValueInfo : ValueInfo<double>
    {
        private static CountValueInfo instance;

        public static CountValueInfo Instance
        {
            get { return instance ?? (instance = new CountValueInfo()); }
        }

        public override string LongName
        {
            get { return "Count"; }
        }

        public override string ShortName
        {
            get { return "Count"; }
        }

        public override string ErrorText
        {
            get { return "Enter a whole number."; }
        }

        public override string Format(double value, IUnits units)
        {
            return Math.Round(value).ToString("0", CultureInfo.CurrentCulture);
        }

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            value = 0;
            int count;
            if (valueString == null || !int.TryParse(valueString.Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out count))
                return false;
            value = count;
            return true;
        }

        public override int Compare(double valueA, double valueB)
        {
            return valueA.CompareTo(valueB);
        }

        public override bool IsValid(double value)
        {
            return value >= 0 && value == Math.Floor(value);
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
