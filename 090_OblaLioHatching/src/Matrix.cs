namespace OblaLio.Hatching
{
    /// <summary>
    /// A placement in the hatching plane: a rotation that takes the x axis to Direction, then a
    /// move to Origin.
    /// </summary>
    public class Matrix
    {
        private readonly Point origin;
        private readonly Direction direction;

        public Matrix(Point origin, Direction direction)
        {
            this.origin = origin;
            this.direction = direction;
        }

        public static Point operator *(Matrix matrix, Point point)
        {
            double cos = matrix.direction.X;
            double sin = matrix.direction.Y;
            return new Point(matrix.origin.X + cos * point.X - sin * point.Y, matrix.origin.Y + sin * point.X + cos * point.Y);
        }

        public static Polyline operator *(Matrix matrix, Polyline polyline)
        {
            var points = new Point[polyline.Points.Length];
            for (int i = 0; i < points.Length; i++)
                points[i] = matrix * polyline.Points[i];
            return new Polyline(points);
        }
    }
}
