/*
 * Stores a facet vertex with an id, a position and an optional normal. The constructors fix all of
 * these values, and the properties only read them.
 */
using FacetedGeometry;

namespace OblaLio.Disco
{
    /// <summary>
    /// The four-argument constructor sets no normal, so Nx, Ny and Nz then read as zero.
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

        /// <summary>
        /// Chains to the position-only constructor first and then adds the three normal components.
        /// </summary>
        public SrFacetVertex(uint id, double x, double y, double z, double nx, double ny, double nz)
            : this(id, x, y, z)
        {
            this.nx = nx;
            this.ny = ny;
            this.nz = nz;
        }
    }
}
