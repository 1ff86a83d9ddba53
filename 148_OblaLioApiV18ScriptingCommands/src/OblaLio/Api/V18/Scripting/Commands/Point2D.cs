namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary>
    /// A point in a sketch plane's own 2D coordinates, as the V17 scripting API writes it: the
    /// sketch commands take it, and the script generators write it with its two coordinates.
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

        /// <summary>
        /// Creates a 2D point from its coordinates in the sketch plane.
        /// </summary>
        public static Point2D Create(double x, double y)
        {
            return new Point2D(x, y);
        }

        /// <summary>
        /// The first coordinate in the sketch plane.
        /// </summary>
        public double X { get { return x; } }

        /// <summary>
        /// The second coordinate in the sketch plane.
        /// </summary>
        public double Y { get { return y; } }
    }
}
