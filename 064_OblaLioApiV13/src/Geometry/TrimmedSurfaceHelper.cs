using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V13.Geometry
{
    internal static class TrimmedSurfaceHelper
    {
        /// <summary>
        /// Each hit is wrapped with an evaluation on the underlying surface (wrapped once and
        /// shared) and one on the curve; the reported point is the curve side's.
        /// </summary>
        public static ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(OblaLio.Geometry.ITrimmedSurface trimmedSurface, OblaLio.Geometry.ITrimmedCurve trimmedCurve)
        {
            var intersections = trimmedSurface.IntersectCurve(trimmedCurve);
            if (intersections.Count == 0)
                return EmptyCollection<IntPoint<SurfaceEvaluation, CurveEvaluation>>.Default;
            Surface surface = (Surface)Base.CreateWrapper(trimmedSurface.Surface);
            return CollectionHelper.ConvertAll(intersections, intersection =>
                new IntPoint<SurfaceEvaluation, CurveEvaluation>(
                    new SurfaceEvaluation(surface, intersection.First),
                    new CurveEvaluation(intersection.Second),
                    Point.Wrap(intersection.Second.Point)));
        }

        /// <summary>
        /// The wrapper of the trimmed surface's surface, if it is of the asked type; otherwise null.
        /// </summary>
        public static TFilter GetSurface<TFilter>(OblaLio.Geometry.ITrimmedSurface trimmedSurface) where TFilter : Geometry
        {
            return Base.CreateWrapper(trimmedSurface.Surface) as TFilter;
        }
    }
}
