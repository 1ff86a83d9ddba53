using OblaLio.Geometry;

namespace DxWrapper
{
    /// <summary>
    /// Represents the 3D bounding box.
    /// </summary>
    /// <remarks>
    /// The box is represented as a minimum point and a maximum point.  The box does
    /// not have orientation, that is, it is always aligned with the desired reference coordinate system.
    /// </remarks>
    public partial struct Box
    {
        public readonly Point3D Min;

        public readonly Point3D Max;

        public Box(double minX, double minY, double minZ, double maxX, double maxY, double maxZ)
        {
            Point3D min = new Point3D(minX, minY, minZ);
            Point3D max = new Point3D(maxX, maxY, maxZ);

            Min = min; Max = max;
        }

        /// <summary>
        /// Creates a new box with the input corners.
        /// </summary>
        /// <param name="min">Minimum corner.</param>
        /// <param name="max">Maximum corner.</param>
        public Box(Point3D min, Point3D max)
        {
            Min = min; Max = max;
        }

        /// <summary>
        /// The size (x, y, z) of the box.
        /// </summary>
        public Vector Size { get { return Max - Min; } }
        /// <summary>
        /// The center of the box.
        /// </summary>
        public Point3D Center
        {
            get
            {
                // Center is the midpoint of Min and Max; on Empty it is not meaningful.
                Vector halfDiagonal = .5 * Size;
                Point3D center = Min + halfDiagonal;
                return center;
            }
        }
        /// <summary>
        /// Length of the full diagonal from Min to Max.
        /// </summary>
        public double Diameter { get { Vector diagonal = Size; return diagonal.Magnitude; } }

        /// <summary>
        /// An empty box.
        /// </summary>
        public static readonly Box Empty;

        static Box()
        {
            // Empty is inverted: min is at +MaxValue and max at -MaxValue, so including any point
            // or box replaces both corners. Its Size is negative.
            Empty = new Box(new Point3D(double.MaxValue, double.MaxValue, double.MaxValue), new Point3D(double.MinValue, double.MinValue, double.MinValue));
        }

        /// <summary>
        /// The smallest box holding this box and the point.
        /// </summary>
        public Box Include(Point3D point)
        {
            return new Box(System.Math.Min(Min.X, point.X), System.Math.Min(Min.Y, point.Y), System.Math.Min(Min.Z, point.Z),
                System.Math.Max(Max.X, point.X), System.Math.Max(Max.Y, point.Y), System.Math.Max(Max.Z, point.Z));
        }

        /// <summary>
        /// The smallest box holding both boxes.
        /// </summary>
        public static Box Unite(Box first, Box second)
        {
            return new Box(System.Math.Min(first.Min.X, second.Min.X), System.Math.Min(first.Min.Y, second.Min.Y), System.Math.Min(first.Min.Z, second.Min.Z),
                System.Math.Max(first.Max.X, second.Max.X), System.Math.Max(first.Max.Y, second.Max.Y), System.Math.Max(first.Max.Z, second.Max.Z));
        }

        /// <summary>
        /// Include a point in a box.
        /// </summary>
        /// <param name="first">A box.</param>
        /// <param name="second">A point.</param>
        /// <returns>The union of the box and the point.</returns>
        public static Box operator +(Box first, Point3D second)
        {
            return first.Include(second);
        }
        /// <summary>
        /// Performs box union.
        /// </summary>
        /// <param name="first">A box.</param>
        /// <param name="second">Another box.</param>
        /// <returns>The union of the boxes.</returns>
        public static Box operator +(Box first, Box second)
        {
            return Unite(first, second);
        }
    }
}
