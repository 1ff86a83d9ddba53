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
            return Mass.FormatMass(value, units);
        }

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            return Mass.Parse(valueString, units, out value);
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
