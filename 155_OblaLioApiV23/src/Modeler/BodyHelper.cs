/*
 * Collects a solid body's distinct vertices and converts modeler body–curve intersections into API
 * intersection points. GetVertices adds each edge's start and end to a set, so a vertex shared by
 * several edges appears once. IntersectWithCurve wraps the curve as a trimmed curve, has the
 * default modeler intersect it with the body, and hands the resulting face/point pairs to
 * WrapIntersections.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;
using ISurface = OblaLio.Geometry.ISurface;
using SurfaceEvaluation = OblaLio.Api.V23.Geometry.SurfaceEvaluation;
using CurveEvaluation = OblaLio.Api.V23.Geometry.CurveEvaluation;
using TrimmedCurve = OblaLio.Geometry.TrimmedCurve;

namespace OblaLio.Api.V23.Modeler
{
    internal static class BodyHelper
    {
        public static ICollection<IVertex> GetVertices(ISolidBody body)
        {
            Set<IVertex> set = new Set<IVertex>();
            foreach (IEdge edge in body.Edges)
                foreach (IVertex vertex in Walk.Over(edge.Start, edge.End))
                    if (vertex != null)
                        set.Add(vertex);
            return set;
        }

        public static ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectWithCurve(IBody body, ICurve curve)
        {
            ICollection<Pair<IFace, ISurfaceCurveIntPoint>> intersections;
            DefaultModeler.Modeler.Intersect(body, TrimmedCurve.Create(curve), out intersections);
            return WrapIntersections(intersections);
        }

        public static ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> WrapIntersections(ICollection<Pair<IFace, ISurfaceCurveIntPoint>> intersections)
        {
            // With no intersections, the shared empty collection is returned and no list is
            // allocated.
            if (intersections.Count == 0)
                return EmptyCollection<IntPoint<SurfaceEvaluation, CurveEvaluation>>.Default;
            List<IntPoint<SurfaceEvaluation, CurveEvaluation>> list = new List<IntPoint<SurfaceEvaluation, CurveEvaluation>>();
            foreach (Pair<IFace, ISurfaceCurveIntPoint> intersection in intersections)
            {
                global::OblaLio.Api.V23.Geometry.Surface surface = global::OblaLio.Api.V23.Geometry.Surface.Wrap(intersection.First.Surface);
                ISurfaceCurveIntPoint intPoint = intersection.Second;
                // The 3D point comes from the curve side of the pair. The surface side is paired
                // with the face's wrapped surface.
                Point3D intPoint3d = intPoint.Second.Point;
                list.Add(new IntPoint<SurfaceEvaluation, CurveEvaluation>(new SurfaceEvaluation(surface, intPoint.First), new CurveEvaluation(intPoint.Second), global::OblaLio.Api.V23.Geometry.Point.Wrap(intPoint3d)));
            }
            return list;
        }
    }
}
