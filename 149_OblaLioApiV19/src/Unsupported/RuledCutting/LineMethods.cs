/*
 * Tests whether edges, vertices and points lie on a line, each within a distance tolerance that
 * widens to the element's own precision.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
    using OblaLio.Api.V19.Modeler;

    internal static class LineMethods
    {
        /// <summary>
        /// Curved edges are rejected first. The tolerance is the largest of the edge precision,
        /// both vertex precisions and fitTol, so 1e-6, 1e-5 and 1e-4 give 1e-4, and only the start,
        /// middle and end points are checked.
        /// </summary>
        public static bool ContainsEdge(this Line line, Edge edge, double fitTol)
        {
            if (edge.GetApproximateLine() == null)
            {
                return false;
            }
            double tolerance = edge.Precision;
            Vertex vertex = edge.StartVertex;
            if (tolerance < vertex.Precision)
            {
                tolerance = vertex.Precision;
            }
            vertex = edge.EndVertex;
            if (tolerance < vertex.Precision)
            {
                tolerance = vertex.Precision;
            }
            if (tolerance < fitTol)
            {
                tolerance = fitTol;
            }
            if (!line.ContainsPoint(edge.StartPoint, tolerance))
            {
                return false;
            }
            if (!line.ContainsPoint(edge.GetMidPoint(), tolerance))
            {
                return false;
            }
            if (!line.ContainsPoint(edge.EndPoint, tolerance))
            {
                return false;
            }
            return true;
        }

        public static bool ContainsVertex(this Line line, Vertex vertex, double fitTol)
        {
            // Here the vertex precision is added to fitTol rather than compared with it.
            double tolerance = fitTol + vertex.Precision;
            return line.ContainsPoint(vertex.Position, tolerance);
        }

        public static bool ContainsPoint(this Line line, Point pt, double tol)
        {
            // The distance must be strictly below tol, so a point exactly tol away fails.
            return (line.ProjectPoint(pt).Point - pt).Magnitude < tol;
        }
    }
}
