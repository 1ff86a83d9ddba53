#region 引用命名空间
using OblaLio.Geometry;
#endregion 引用命名空间

namespace DxWrapper
{
    public struct Vertex
    {
        public Vector3 PositionVector;
        public Vector3 NormalVector;
        public float TextureU, TextureV;

        /// <summary>
        /// Each call builds a new value from the float fields, so precision is limited to float.
        /// </summary>
        public Point3D Position { get {var r = new Point3D(PositionVector.X, PositionVector.Y, PositionVector.Z); return r; } }
        public Direction Normal { get {var r = new Direction(NormalVector.X, NormalVector.Y, NormalVector.Z); return r; } }
        public ParamUV ParamUV { get {var r = new ParamUV(TextureU, TextureV); return r; } }

        public Vertex(double px, double py, double pz,
                      double nx, double ny, double nz,
                      float u, float v)
        {
            // Doubles are narrowed to float because the GPU vertex layout stores single precision.
            PositionVector.X = (float)px; PositionVector.Y = (float)py; PositionVector.Z = (float)pz;
            NormalVector.X = (float)nx; NormalVector.Y = (float)ny; NormalVector.Z = (float)nz;
            TextureU=u;TextureV=v;
        }

        /// <summary>
        /// A vertex at position with normal, texture coordinates 0 (the facets of a body read without them).
        /// </summary>
        public Vertex(Point3D position, Direction normal)
            : this(position.X, position.Y, position.Z, normal.X, normal.Y, normal.Z, 0, 0)
        {
        }

        /// <summary>
        /// The same vertex as a face mesh's vertex (FaceInfoInternal's vertex block): position, normal, texture
        /// coordinates.
        /// </summary>
        public static implicit operator OblaLio.Modeler.FaceVertex(Vertex vertex)
        {
            return new OblaLio.Modeler.FaceVertex(vertex.PositionVector.X, vertex.PositionVector.Y, vertex.PositionVector.Z,
                vertex.NormalVector.X, vertex.NormalVector.Y, vertex.NormalVector.Z, vertex.TextureU, vertex.TextureV);
        }
    }
}
