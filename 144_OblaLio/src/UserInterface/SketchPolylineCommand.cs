/*
 * Returns the start and end points of segment i of a closed polyline stored as a point list.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class SketchPolylineCommand
    {

        public Point3D StartPoint(int i)
        {
            return this.points[i];
        }

        public Point3D EndPoint(int i)
        {
            // The modulo closes the loop: with 4 points, EndPoint(3) returns points[0].
            return this.points[(i + 1) % this.points.Count];
        }

        private readonly IList<Point3D> points;
    }
}
