/*
 * Holds an arc's start, middle and end points in readonly fields, which only a constructor or
 * field initializer can set, and returns each through a separate accessor method.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class SketchTangentArcCommand
    {
        private readonly Point3D startPoint;

        private readonly Point3D midPoint;

        private readonly Point3D endPoint;

        public Point3D StartPoint()
        {
            return this.startPoint;
        }

        public Point3D MidPoint()
        {
            return this.midPoint;
        }

        public Point3D EndPoint()
        {
            return this.endPoint;
        }
    }
}
