using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// The <see cref="TrimmedCurve"/> helpers, as methods of any trimmed curve.
    /// </summary>
    public static class TrimmedCurveExtensions
    {
        public static CurveType GetCurveType(this ITrimmedCurve trimmedCurve)
        {
            return TrimmedCurve.GetCurveType(trimmedCurve);
        }

        public static bool IsPeriodic(this ITrimmedCurve trimmedCurve)
        {
            return TrimmedCurve.IsPeriodic(trimmedCurve);
        }

        public static bool IsClosed(this ITrimmedCurve trimmedCurve)
        {
            return TrimmedCurve.IsClosed(trimmedCurve);
        }

        public static bool IsBelowMinimumUISize(this ITrimmedCurve trimmedCurve)
        {
            return TrimmedCurve.IsBelowMinimumUISize(trimmedCurve);
        }
    }
}
