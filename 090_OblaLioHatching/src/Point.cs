namespace OblaLio.Hatching
{
    /// <summary>
    /// A point of the hatching plane. Two points are equal when they lie within the length
    /// resolution of each other.
    /// </summary>
    public class Point
    {
        private readonly double x;
        private readonly double y;

        public Point(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double X => x;

        public double Y => y;

        public static Vector operator -(Point a, Point b) { return new Vector(a.x - b.x, a.y - b.y); }

        public static Point operator +(Point point, Vector vector) { return new Point(point.x + vector.X, point.y + vector.Y); }

        public static Point operator -(Point point, Vector vector) { return new Point(point.x - vector.X, point.y - vector.Y); }

        public static bool operator ==(Point a, Point b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;
            return (a - b).IsZero;
        }

        public static bool operator !=(Point a, Point b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is Point && this == (Point)obj; }

        /// <summary>
        /// Equality has a tolerance, so no hash can agree with it.
        /// </summary>
        public override int GetHashCode() { throw new System.NotSupportedException("Points cannot be used in a dictionary."); }
    }
}
