namespace OblaLio.Numeric
{
    /// <summary>
    /// Describes volumes: held in cubic metres, shown and converted in the length units given, raised
    /// to the power 3.
    /// </summary>
    public class VolumeValueInfo : ValueInfo<double>
    {
        private static VolumeValueInfo instance;

        public static VolumeValueInfo Instance
        {
            get { return instance ?? (instance = new VolumeValueInfo()); }
        }

        public override string LongName
        {
            get { return "Volume"; }
        }

        public override string ShortName
        {
            get { return "Volume"; }
        }

        public override string Format(double value, IUnits units)
        {
            return Length.Format(value, VolumeUnits(units), true, Length.FormatOptions.DefaultAllowNegative);
        }

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            return Length.ParsePowerofLength(valueString, units, 3, out value);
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
            return Length.ConvertTo(systemValue, VolumeUnits(units));
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            return Length.ConvertFrom(userValue, VolumeUnits(units));
        }

        private static Units VolumeUnits(IUnits units)
        {
            return ((units as Units) ?? units.CreateLocalCopy()).Cubed;
        }
    }
}
