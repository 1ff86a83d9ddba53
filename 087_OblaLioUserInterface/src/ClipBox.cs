using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The box of a window's box-shaped clip view: a cube on the clip frame's axes, centred at the
    /// frame's origin, reaching the clip radius along each axis.
    /// </summary>
    public struct ClipBox
    {
        Point3D origin;
        Direction dirX;
        Direction dirY;
        Direction dirZ;
        double radius;

        public ClipBox(IFrame frame, double radius)
        {
            this.origin = frame.Origin;
            this.dirX = frame.DirX;
            this.dirY = frame.DirY;
            this.dirZ = frame.DirZ;
            this.radius = radius;
        }

        /// <summary>
        /// True when the point lies inside the box or on its faces.
        /// </summary>
        public bool IsInside(Point3D point)
        {
            Vector offset = point - this.origin;
            return System.Math.Abs(Vector.Dot(offset, this.dirX)) <= this.radius &&
                System.Math.Abs(Vector.Dot(offset, this.dirY)) <= this.radius &&
                System.Math.Abs(Vector.Dot(offset, this.dirZ)) <= this.radius;
        }
    }
}
