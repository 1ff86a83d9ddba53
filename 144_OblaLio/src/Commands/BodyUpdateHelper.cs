using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds the section sketch of a body and the model edges that meet its section curves.
    /// </summary>
    public static class BodyUpdateHelper
    {
        /// <summary>
        /// The section sketch of the context that cuts the body; null when the body is not sectioned.
        /// </summary>
        public static ISectionSketch GetSectionSketchForBody(INominalBody body, IInteractionContext context)
        {
            if (body == null || context == null || context.SectionSketches == null)
                return null;
            return context.SectionSketches.FirstOrDefault(sketch => sketch != null && Equals(sketch.Body, body));
        }

        /// <summary>
        /// An edge of the face through one of the points: one that leaves the section plane if there is
        /// one, else one in it; null when no edge of the face passes through the points.
        /// </summary>
        public static INominalEdge GetEdgeAtPoint(INominalFace face, IEnumerable<Point3D> points, IPlane plane)
        {
            if (face == null || points == null)
                return null;
            INominalEdge inPlane = null;
            foreach (INominalEdge edge in face.Edges)
            {
                if (edge.IsDeleted || !points.Any(point => edge.ModelerEdge.ContainsPoint(point)))
                    continue;
                if (plane == null || !plane.ContainsCurve(edge.TrimmedCurve))
                    return edge;
                if (inPlane == null)
                    inPlane = edge;
            }
            return inPlane;
        }
    }
}
