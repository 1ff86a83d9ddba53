using OblaLio.Geometry;

namespace OblaLio.Numeric
{
    /// <summary>
    /// Describes positions: a point whose coordinates are lengths, held in metres and shown and
    /// converted coordinate by coordinate in the length units given, as "(x, y, z)".
    /// </summary>
    public class PositionValueInfo : ValueInfo<Point3D>
    {
        private static PositionValueInfo instance;

        public static PositionValueInfo Instance
        {
            get { return instance ?? (instance = new PositionValueInfo()); }
        }

        public override string LongName
        {
            get { return "Position"; }
        }

        public override string ShortName
        {
            get { return "Position"; }
        }

        public override string Format(Point3D value, IUnits units)
        {
            return "(" + LengthValueInfo.Instance.Format(value.X, units) + ", " + LengthValueInfo.Instance.Format(value.Y, units) + ", " + LengthValueInfo.Instance.Format(value.Z, units) + ")";
        }

        /// <summary>
        /// Reads three lengths separated by commas, with or without the parentheses Format writes.
        /// </summary>
        public override bool TryParse(string valueString, IUnits units, out Point3D value)
        {
            value = default(Point3D);
            if (valueString == null)
                return false;
            string[] parts = valueString.Trim().TrimStart('(').TrimEnd(')').Split(',');
            double x, y, z;
            if (parts.Length != 3
                || !LengthValueInfo.Instance.TryParse(parts[0].Trim(), units, out x)
                || !LengthValueInfo.Instance.TryParse(parts[1].Trim(), units, out y)
                || !LengthValueInfo.Instance.TryParse(parts[2].Trim(), units, out z))
                return false;
            value = new Point3D(x, y, z);
            return true;
        }

        /// <summary>
        /// Orders by X, then Y, then Z.
        /// </summary>
        public override int Compare(Point3D valueA, Point3D valueB)
        {
            int result = valueA.X.CompareTo(valueB.X);
            if (result == 0)
                result = valueA.Y.CompareTo(valueB.Y);
            if (result == 0)
                result = valueA.Z.CompareTo(valueB.Z);
            return result;
        }

        public override bool IsValid(Point3D value)
        {
            return LengthValueInfo.Instance.IsValid(value.X) && LengthValueInfo.Instance.IsValid(value.Y) && LengthValueInfo.Instance.IsValid(value.Z);
        }

        public override Point3D ConvertTo(Point3D systemValue, IUnits units)
        {
            return new Point3D(Length.ConvertTo(systemValue.X, units), Length.ConvertTo(systemValue.Y, units), Length.ConvertTo(systemValue.Z, units));
        }

        public override Point3D ConvertFrom(Point3D userValue, IUnits units)
        {
            return new Point3D(Length.ConvertFrom(userValue.X, units), Length.ConvertFrom(userValue.Y, units), Length.ConvertFrom(userValue.Z, units));
        }
    }
}
