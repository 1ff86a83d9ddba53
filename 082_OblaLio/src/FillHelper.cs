using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Closes openings of a body's shape the way the fill closes them: the opening is capped and
    /// the caps are deleted with healing, so the faces around it grow together.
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
    }
}
