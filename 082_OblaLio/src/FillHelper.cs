using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.Commands
{
    /// <summary>
    /// Closes openings of a body's shape the way the fill closes them: the opening is capped and
    /// the caps are deleted with healing, so the faces around it grow together. Decides what a
    /// fill does with a selection (the fill tool tells the user before the fill runs; the fill
    /// command does it): faces are removed and the gap patched, a closed set of curves gets a
    /// planar face, an opening of laminar edges is patched (with a plane when it is planar),
    /// edges between two faces are deleted.
    /// </summary>
    public static class FillHelper
    {
        /// <summary>
        /// Zips a gap (a chain of laminar edges as <see cref="FindHelper.FindGaps"/> gives it) shut.
        /// A gap is zipped only when every edge of it closes up with another edge of the gap:
        /// meeting it at a vertex at no more than maxAngle (radians), or lying within maxDistance
        /// of it. A gap inside one face is removed as an inner loop of the face; any other gap is
        /// capped and the caps are deleted with healing. False when the edges are not such a gap
        /// or the modeler can't close it (the caps are then deleted without healing).
        /// </summary>
        public static bool ZipEdges(ISolidBody body, ICollection<IEdge> gapEdges, double maxAngle, double maxDistance, ITracker tracker)
        {
            Argument.IsNotNull("body", body);
            Argument.IsNotNull("gapEdges", gapEdges);
            if (gapEdges.Count < 2)
                return false;

            foreach (IEdge edge in gapEdges)
            {
                if (!ClosesUp(edge, gapEdges, maxAngle, maxDistance))
                    return false;
            }

            ILoop innerLoop = body.EdgeListIsInnerLoop(gapEdges);
            if (innerLoop != null)
                return innerLoop.Face.RemoveInternalLoop(innerLoop, tracker);

            ICollection<IFace> caps = body.CapOpening(gapEdges, null, true, tracker);
            if (caps == null || caps.Count == 0)
                return false;

            if (!body.DeleteFaces(caps, HealAction.Heal, tracker))
            {
                body.DeleteFaces(caps, tracker);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Whether another edge of the gap meets the edge at a vertex at no more than maxAngle, or
        /// passes within maxDistance of its middle.
        /// </summary>
        private static bool ClosesUp(IEdge edge, ICollection<IEdge> gapEdges, double maxAngle, double maxDistance)
        {
            Point3D mid = edge.MidPoint;
            foreach (IEdge other in gapEdges)
            {
                if (other == edge)
                    continue;

                IVertex shared = SharedVertex(edge, other);
                if (shared != null)
                {
                    double angle;
                    if (Vector.TryGetAngleBetween(edge.MidPoint - shared.Position, other.MidPoint - shared.Position, out angle) && angle <= maxAngle)
                        return true;
                    continue;
                }

                ICurveEvaluation onOther = other.ProjectPointToCurve(mid);
                if (onOther != null && (onOther.Point - mid).Magnitude <= maxDistance)
                    return true;
            }
            return false;
        }

        private static IVertex SharedVertex(IEdge edge, IEdge other)
        {
            if (edge.Start == other.Start || edge.Start == other.End)
                return edge.Start;
            if (edge.End == other.Start || edge.End == other.End)
                return edge.End;
            return null;
        }

        public static FillAction DecideFillAction(ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection, FillOptions options)
        {
            List<IEvaluation> items = (selection ?? new List<IEvaluation>()).Where(e => e != null && !e.IsDeleted).ToList();
            if (items.Count == 0)
                return FillAction.None;

            if (items.All(e => e is INominalFace))
                return FillAction.RemoveAndPatch;

            if (items.All(e => e is ISketchCurve))
                return IsClosedChain(GetCurves(items)) ? FillAction.CreatePlanarFace : FillAction.None;

            if (items.All(e => e is INominalEdge))
            {
                List<INominalEdge> edges = items.Cast<INominalEdge>().ToList();
                if (edges.All(e => e.Faces.Count == 2))
                    return FillAction.DeleteEdge;
                if (edges.All(e => e.Faces.Count == 1) && IsClosedChain(GetCurves(items)))
                {
                    bool hasGuides = secondarySelection != null && secondarySelection.Any(e => !e.IsDeleted);
                    if (hasGuides)
                        return FillAction.PatchWithGuideNoTangent;
                    return IsPlanar(GetCurves(items)) ? FillAction.PatchPlane : FillAction.Patch;
                }
            }
            return FillAction.None;
        }

        /// <summary>The curves of edges and sketch curves, where they stand in the world.</summary>
        public static IList<ITrimmedCurve> GetCurves(IEnumerable<IEvaluation> items)
        {
            var curves = new List<ITrimmedCurve>();
            foreach (IEvaluation eval in items)
            {
                ITrimmedCurve curve = null;
                INominalEdge nomEdge = eval as INominalEdge;
                if (nomEdge != null)
                    curve = ((IDesignEdge)nomEdge).ModelerEdge;
                ISketchCurve sketchCurve = eval as ISketchCurve;
                if (sketchCurve != null)
                    curve = sketchCurve.TrimmedCurve;
                if (curve != null)
                    curves.Add(curve);
            }
            return curves;
        }

        /// <summary>Whether the curves join end to end into closed loops.</summary>
        private static bool IsClosedChain(IList<ITrimmedCurve> curves)
        {
            if (curves.Count == 0)
                return false;
            var ends = new List<Point3D>();
            foreach (ITrimmedCurve curve in curves)
            {
                ends.Add(curve.StartPoint);
                ends.Add(curve.EndPoint);
            }
            // Every end meets another end (a closed curve meets itself).
            return ends.All(p => ends.Count(q => (q - p).Magnitude <= Accuracy.LengthAccuracy) >= 2);
        }

        private static bool IsPlanar(IList<ITrimmedCurve> curves)
        {
            List<Point3D> points = curves.SelectMany(c => c.GetPolyline()).ToList();
            if (points.Count < 4)
                return true;
            Point3D origin = points[0];
            Vector normal = Vector.Zero;
            for (int i = 1; i < points.Count - 1 && normal.Magnitude <= Accuracy.LengthAccuracy; i++)
                for (int j = i + 1; j < points.Count && normal.Magnitude <= Accuracy.LengthAccuracy; j++)
                    normal = Vector.Cross(points[i] - origin, points[j] - origin);
            if (normal.Magnitude <= Accuracy.LengthAccuracy)
                return true;
            Direction dir = normal.Direction;
            return points.All(p => System.Math.Abs(Vector.Dot(p - origin, dir)) <= Accuracy.LengthAccuracy);
        }
    }
}
