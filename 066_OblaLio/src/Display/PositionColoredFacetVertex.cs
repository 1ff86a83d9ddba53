namespace OblaLio.Display
{
    using System;
    using OblaLio.Geometry;

    /// <summary>
    /// A mesh vertex with its own colour (an ARGB value), stored as floats as the other facet
    /// vertices are.
    /// </summary>
    [Serializable]
    public struct PositionColoredFacetVertex
    {
        private readonly float px;
        private readonly float py;
        private readonly float pz;
        private readonly int color;

        public PositionColoredFacetVertex(Point3D position, int color)
        {
            this.px = (float)position.X;
            this.py = (float)position.Y;
            this.pz = (float)position.Z;
            this.color = color;
        }

        public Point3D Position => new Point3D(this.px, this.py, this.pz);

        public int Color => this.color;
    }
}
