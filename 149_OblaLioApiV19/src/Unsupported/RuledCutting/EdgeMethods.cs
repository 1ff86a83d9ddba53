using System.Linq;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
    using OblaLio.Api.V19.Modeler;

    internal static class EdgeMethods
    {
        /// <summary>
        /// Returns the edge's own line if it has one. Otherwise returns a line through its vertices
        /// when three interior samples lie within 0.002 of it, and null when they don't or the
        /// vertices coincide.
        /// </summary>
        public static Line GetApproximateLine(this Edge edge)
        {
            var geometry = edge.GetGeometry<Line>();
            if (geometry != null)
            {
                return geometry;
            }
            var start = edge.StartVertex.Position;
            var dir = (edge.EndVertex.Position - start).Direction;
            if (dir.IsZero)
            {
                return null;
            }
            var line = Line.Create(start, dir);
            var bounds = edge.Bounds;
            foreach (var t in new[] { 0.274, 0.629, 0.832 })
            {
                var actual = edge.Geometry.Evaluate(bounds[t]).Point;
                var projected = line.ProjectPoint(actual).Point;
                if ((actual - projected).Magnitude > 0.002)
                {
                    return null;
                }
            }
            return line;
        }

        /// <summary>
        /// The edge counts as lying in the plane only when its ends and several sampled points along it do,
        /// so a curve that bulges out of the plane fails.
        /// </summary>
        public static bool IsCoincident(this Edge edge, Plane plane)
        {
            var bounds = edge.Bounds;
            return new[] { 0.0, 0.274, 0.629, 0.832, 1.0 }.All(t => plane.ContainsPoint(edge.Geometry.Evaluate(bounds[t]).Point));
        }
    }
}
