namespace OblaLio.Display
{
    using System;
    using OblaLio.Geometry;

    /// <summary>
    /// A mesh vertex without a normal of its own (the planar and polygon meshes give the normal),
    /// stored as floats as the other facet vertices are.
    /// </summary>
    [Serializable]
    public struct PositionFacetVertex
    {
        private readonly float px;
        private readonly float py;
        private readonly float pz;

        public PositionFacetVertex(Point3D position)
        {
            this.px = (float)position.X;
            this.py = (float)position.Y;
            this.pz = (float)position.Z;
        }

        public Point3D Position => new Point3D(this.px, this.py, this.pz);
    }
}
