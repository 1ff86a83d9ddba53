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

        /// <summary>
        /// A copy of the trimmed curve moved by the transform (TrimmedCurve.Create).
        /// </summary>
        public static ITrimmedCurve Create(this ITrimmedCurve trimmedCurve, Matrix trans)
        {
            return TrimmedCurve.Create(trimmedCurve, trans);
        }

        public static bool IsBelowMinimumUISize(this ITrimmedCurve trimmedCurve)
        {
            return TrimmedCurve.IsBelowMinimumUISize(trimmedCurve);
        }

        /// <summary>
        /// The curves at the distance from the trimmed curve in the section plane (OffsetHelper).
        /// </summary>
        public static System.Collections.Generic.IList<ITrimmedCurve> Offset(this ITrimmedCurve trimmedCurve, double distance, IPlane section)
        {
            return OblaLio.Modeler.OffsetHelper.Offset(trimmedCurve, distance, section);
        }

        /// <summary>
        /// Where the two curves meet, from the modeler (TrimHelper).
        /// </summary>
        public static System.Collections.Generic.ICollection<ICurveCurveIntPoint> IntersectCurves(this ITrimmedCurve trimmedCurve, IHasCurve other)
        {
            return TrimHelper.IntersectCurves(trimmedCurve, other);
        }
    }
}
