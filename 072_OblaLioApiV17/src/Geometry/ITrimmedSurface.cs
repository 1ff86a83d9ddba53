using System.Collections.Generic;

namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A surface bounded by its edges (as V19's): the point of it nearest a given one and its
    /// intersections with a trimmed curve.
    /// </summary>
    public interface ITrimmedSurface : ITrimmedGeometry
    {
        new SurfaceEvaluation ProjectPoint(Point point);

        ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment);
    }
}
