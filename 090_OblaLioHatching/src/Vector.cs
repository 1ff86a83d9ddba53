using System;

namespace OblaLio.Hatching
{
    /// <summary>
    /// A displacement in the hatching plane.
    /// </summary>
    public struct Vector
    {
        private readonly double x;
        private readonly double y;

        public Vector(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double X => x;

        public double Y => y;

        public double SquareLength => x * x + y * y;

        public double Length => Math.Sqrt(SquareLength);

        /// <summary>
        /// Shorter than the length resolution.
        /// </summary>
        public bool IsZero => SquareLength < OblaLio.Hatching.Length.Resolution2;

        public static Vector operator +(Vector a, Vector b) { return new Vector(a.x + b.x, a.y + b.y); }

        public static Vector operator -(Vector a, Vector b) { return new Vector(a.x - b.x, a.y - b.y); }

        public static Vector operator -(Vector a) { return new Vector(-a.x, -a.y); }

        public static Vector operator *(double factor, Vector a) { return new Vector(factor * a.x, factor * a.y); }

        public static Vector operator *(Vector a, double factor) { return new Vector(factor * a.x, factor * a.y); }

        public static Vector operator /(Vector a, double divisor) { return new Vector(a.x / divisor, a.y / divisor); }

        public static Point operator +(Vector vector, Point point) { return point + vector; }

        /// <summary>
        /// The unit vector of the same direction; a zero vector stays zero.
        /// </summary>
        public Vector Normalize()
        {
            double length = Length;
            return OblaLio.Hatching.Length.IsZero(length) ? new Vector(0.0, 0.0) : new Vector(x / length, y / length);
        }

        public static double Dot(Vector a, Vector b) { return a.x * b.x + a.y * b.y; }

        /// <summary>
        /// The z of the cross product: positive when b turns anticlockwise from a.
        /// </summary>
        public static double Kross(Vector a, Vector b) { return a.x * b.y - a.y * b.x; }

        /// <summary>
        /// True when the sine of the angle between a and b is zero within the angle resolution (the
        /// vectors are parallel, either way), or when either vector is zero.
        /// </summary>
        public static bool IsSinValueZero(Vector a, Vector b)
        {
            double lengths = a.Length * b.Length;
            if (OblaLio.Hatching.Length.IsZero(lengths))
                return true;
            return Angle.IsZero(Kross(a, b) / lengths);
        }

        public static bool IsSameDirection(Vector a, Vector b) { return IsSinValueZero(a, b) && Dot(a, b) > 0.0; }

        public static bool IsOppositeDirection(Vector a, Vector b) { return IsSinValueZero(a, b) && Dot(a, b) < 0.0; }
    }
}
