namespace OblaLio.Display
{
    using System;
    using OblaLio.Geometry;
    using static DxWrapper.CustomVertex;

    /// <summary>
    /// A mesh vertex with its normal, stored as floats as PositionNormalTexturedFacetVertex is.
    /// </summary>
    [Serializable]
    public struct PositionNormalFacetVertex
    {
        private readonly float px;
        private readonly float py;
        private readonly float pz;
        private readonly float nx;
        private readonly float ny;
        private readonly float nz;

        public PositionNormalFacetVertex(Point3D position, Direction normal)
        {
            this.px = (float)position.X;
            this.py = (float)position.Y;
            this.pz = (float)position.Z;
            this.nx = (float)normal.X;
            this.ny = (float)normal.Y;
            this.nz = (float)normal.Z;
        }

        public Point3D Position => new Point3D(this.px, this.py, this.pz);

        public Direction Normal => new Direction(this.nx, this.ny, this.nz);

        internal PositionNormal ToPositionNormal() => new PositionNormal(this.px, this.py, this.pz, this.nx, this.ny, this.nz);
    }
}
