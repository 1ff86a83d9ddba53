using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    internal static class TrimmedSurfaceHelper
    {
        #region common code

        public static ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(OblaLio.Geometry.ITrimmedSurface trimmedSurface, OblaLio.Geometry.ITrimmedCurve trimmedCurve)
        {
            // The surface is passed as well so each hit can be wrapped with an evaluation on the
            // underlying surface.
            return SurfaceHelper.WrapIntersections(trimmedSurface.Surface, trimmedSurface.IntersectCurve(trimmedCurve));
        }

        #endregion
    }
}
