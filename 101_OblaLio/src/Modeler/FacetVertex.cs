using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// A vertex of a face tessellation: its position, the surface normal there and its surface
    /// parameters.
    /// </summary>
    public struct FacetVertex
    {
        private readonly Point3D position;
        private readonly Direction normal;
        private readonly ParamUV uv;

        public FacetVertex(Point3D position, Direction normal, ParamUV uv)
        {
            this.position = position;
            this.normal = normal;
            this.uv = uv;
        }

        public Point3D Position
        {
            get { return position; }
        }

        public Direction Normal
        {
            get { return normal; }
        }

        public ParamUV UV
        {
            get { return uv; }
        }
    }
}
