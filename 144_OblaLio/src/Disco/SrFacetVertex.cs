using FacetedGeometry;

namespace OblaLio.Disco
{
    /// <summary>
    /// Normals are never set by the constructor, so Nx, Ny and Nz always read as zero.
    /// </summary>
    internal class SrFacetVertex : IFacetVertex
    {
        private uint id;
        private double x, y, z;
        private double nx, ny, nz;

        public uint Id => id;
        public double X => x;
        public double Y => y;
        public double Z => z;
        public double Nx => nx;
        public double Ny => ny;
        public double Nz => nz;

        public SrFacetVertex(uint id, double x, double y, double z)
        {
            this.id = id;
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
