using OblaLio.Geometry;

namespace DxWrapper
{
    /// <summary>
    /// An infinite 3D line (a ray in picking): a point on it and its direction.
    /// </summary>
    public struct Line3D
    {
        public readonly Point3D Origin;

        public readonly Direction Direction;

        public Line3D(Point3D origin, Direction direction)
        {
            Origin = origin;
            Direction = direction;
        }

        /// <summary>
        /// The point at the signed distance t from Origin along Direction.
        /// </summary>
        public Point3D Evaluate(double t)
        {
            return Origin + t * Direction;
        }

        /// <summary>
        /// The same line as the geometry's Line, for the geometry's queries that take an ILine (Plane.TryGetPointInPlane).
        /// </summary>
        public static implicit operator Line(Line3D line)
        {
            return new Line(line.Origin, line.Direction);
        }
    }
}
