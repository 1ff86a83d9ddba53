namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// A point (U, V) on a sketch plane, as the sketch commands take it and write it into scripts
    /// (Point2D.Create(u, v)).
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("({X}, {Y})")]
    public struct Point2D
    {
        private readonly double x;
        private readonly double y;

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
    }
}
