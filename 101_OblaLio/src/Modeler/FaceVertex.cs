using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// A vertex of a face mesh as the display buffers hold it: position, normal and texture
    /// parameters in single precision (P, N, T), so that it can stand in native vertex blocks.
    /// </summary>
    public struct FaceVertex
    {
        public FacePosition P;
        public FaceNormal N;
        public FaceUV T;

        public FaceVertex(double px, double py, double pz, double nx, double ny, double nz, float u, float v)
        {
            P = new FacePosition(px, py, pz);
            N.X = (float)nx;
            N.Y = (float)ny;
            N.Z = (float)nz;
            T.U = u;
            T.V = v;
        }

        public FaceVertex(Point3D position, Direction normal, double u, double v)
            : this(position.X, position.Y, position.Z, normal.X, normal.Y, normal.Z, (float)u, (float)v)
        {
        }

        public FaceVertex(Point3D position, Direction normal, ParamUV uv)
            : this(position, normal, uv.U, uv.V)
        {
        }

        public FaceVertex(Point3D position, Direction normal)
            : this(position, normal, 0, 0)
        {
        }

        /// <summary>
        /// Each call builds a new value from the float fields.
        /// </summary>
        public Point3D Position
        {
            get { return new Point3D(P.X, P.Y, P.Z); }
        }

        public Direction Normal
        {
            get { return new Direction(N.X, N.Y, N.Z); }
        }

        public ParamUV ParamUV
        {
            get { return new ParamUV(T.U, T.V); }
        }
    }
}
