namespace OblaLio.Numeric
{
    /// <summary>
    /// Describes angles: held in radians, shown, read and converted in the angular units given.
    /// </summary>
    public class AngleValueInfo : PhysicalValueInfo
    {
        private static AngleValueInfo instance;

        public static AngleValueInfo Instance
        {
            get { return instance ?? (instance = new AngleValueInfo()); }
        }

        public override Dimensionality Dimensionality
        {
            get { return Dimensionality.Angle; }
        }

        /// <summary>Angles closer than this, in radians, count as equal.</summary>
        public override double Epsilon
        {
            get { return OblaLio.Geometry.Accuracy.AngleAccuracy; }
        }

        public override string LongName
        {
            get { return "Angle"; }
        }

        public override string ShortName
        {
            get { return "Angle"; }
        }

        public override string ErrorText
        {
            get { return "Enter an angle, such as 30° or 0.5rad."; }
        }

        public override string Format(double value, IUnits units)
        {
            return Angle.Format(value, units);
        }

        /// <summary>A plain number is taken in the angular units of <paramref name="units"/>.</summary>
        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            return Angle.TryParse(valueString, units.AngularUnits, out value);
        }

        /// <summary>The angle in the angular units of <paramref name="units"/>, with their symbol after it.</summary>
        public static string FormatWithSuffix(double value, IUnits units)
        {
            return Angle.Format(value, units);
        }

        /// <summary>Reads an angle given with its unit symbol (° or deg, rad, grad) or, without one, in the angular units of <paramref name="units"/>.</summary>
        public static bool TryParseSuffixed(string valueString, IUnits units, out double value)
        {
            return Angle.TryParse(valueString, units.AngularUnits, out value);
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
            return systemValue * units.AngleFactor;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            return userValue / units.AngleFactor;
        }
    }
}
