namespace OblaLio.Api.V23.Scripting.Commands
{
    [System.Diagnostics.DebuggerDisplay("({X}, {Y})")]
    public struct Point2D
    {
        public static readonly Point2D Origin = new Point2D(0, 0);

        private readonly double x;
        private readonly double y;

        /// <summary>
        /// Outside this type, points come from Create; default(Point2D) still gives (0, 0), the
        /// same as Origin.
        /// </summary>
        private Point2D(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public static Point2D Create(double x, double y)
        {
            return new Point2D(x, y);
        }

        public double X { get { return x; } }
        public double Y { get { return y; } }

        public double this[int i]
        {
            get
            {
                switch (i)
                {
                    case 0:
                        return x;
                    case 1:
                        return y;
                }

                // Any index other than 0 or 1, negative ones included, throws here.
                throw new System.IndexOutOfRangeException("Index should be 0 or 1.");
            }
        }

        /// <summary>
        /// Provide a difference between two points.
        /// </summary>
        /// <param name="pointA">Point A</param>
        /// <param name="pointB">Point B</param>
        /// <returns>A vector from point B to point A</returns>
        public static OblaLio.Api.V23.Geometry.Vector
            operator -(Point2D pointA, Point2D pointB)
        {
            // The difference is lifted to a 3D vector with Z set to 0, so (5, 3) - (2, 1) gives
            // (3, 2, 0).
            return OblaLio.Api.V23.Geometry.Vector.Create(
                pointA.X - pointB.X,
                pointA.Y - pointB.Y,
                0
            );
        }

        /// <summary>
        /// Adds a vector to a point.
        /// </summary>
        /// <param name="point">Point</param>
        /// <param name="vec">Vector</param>
        /// <returns>The point displaced vec</returns>
        public static Point2D operator +(Point2D point, OblaLio.Api.V23.Geometry.Vector vec)
        {
            // Only the X and Y of vec are used, so any third component of the vector is dropped.
            return Create(
                point.X + vec.X,
                point.Y + vec.Y
            );
        }

        /// <summary>
        /// Subtracts a vector from a point.
        /// </summary>
        /// <param name="point">Point</param>
        /// <param name="vec">Vector</param>
        /// <returns>The point with opposite displacement vec</returns>
        public static Point2D operator -(Point2D point, OblaLio.Api.V23.Geometry.Vector vec)
        {
            return Create(
                point.X - vec.X,
                point.Y - vec.Y
            );
        }

        /// <summary>
        /// Multiplies this point by a scale factor.
        /// </summary>
        /// <param name="point">The point</param>
        /// <param name="scale">The scale factor</param>
        /// <returns>The point at the end of the scaled shift vector</returns>
        public static Point2D operator *(Point2D point, double scale)
        {
            // Scaling is about Origin, not about another point, so (2, 3) * 2 gives (4, 6) and a
            // negative scale also reflects through Origin.
            return Create(
                point.X * scale,
                point.Y * scale
            );
        }

        /// <summary>
        /// Multiplies this point by a scale factor.
        /// </summary>
        /// <param name="scale">The scale factor</param>
        /// <param name="point">The point</param>
        /// <returns>The point at the end of the scaled shift vector</returns>
        public static Point2D operator *(double scale, Point2D point)
        {
            // Delegates so both operand orders give the same point.
            return point * scale;
        }
    }
}
