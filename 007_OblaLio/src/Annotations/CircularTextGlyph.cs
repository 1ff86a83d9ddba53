namespace OblaLio.Annotations
{
    using OblaLio.Geometry;

    /// <summary>
    /// One glyph of a text laid out on a circle: its origin and its outline as a flat array of
    /// coordinates (x0, y0, x1, y1, ...).
    /// </summary>
    public class CircularTextGlyph : ICircularTextGlyph
    {
        private readonly Point3D origin;
        private readonly double[] vertices;

        public CircularTextGlyph(Point3D origin, double[] vertices)
        {
            this.origin = origin;
            this.vertices = vertices;
        }

        /// <summary>
        /// A copy of <paramref name="other"/> with its own vertex array.
        /// </summary>
        public CircularTextGlyph(CircularTextGlyph other)
        {
            this.origin = other.origin;
            this.vertices = other.vertices == null ? null : (double[])other.vertices.Clone();
        }

        public Point3D Origin
        {
            get { return this.origin; }
        }

        public double[] Vertices
        {
            get { return this.vertices; }
        }
    }
}
