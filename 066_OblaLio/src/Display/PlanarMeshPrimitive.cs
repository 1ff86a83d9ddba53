namespace OblaLio.Display
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Serialization;
    using static DxWrapper.CustomVertex;

    /// <summary>
    /// A flat triangle mesh: one normal serves every vertex.
    /// </summary>
    [Serializable]
    public class PlanarMeshPrimitive : FacetPrimitiveBase, ISerializable
    {
        /// <summary>
        /// The facets index into this array through V0, V1 and V2.
        /// </summary>
        internal PositionFacetVertex[] vertices;

        // The shared normal, stored as floats as the vertices are.
        internal float nx;
        internal float ny;
        internal float nz;

        public PlanarMeshPrimitive(IList<PositionFacetVertex> vertices, Direction normal, ICollection<Facet> facets)
            : base(facets)
        {
            this.vertices = CollectionHelper.ToArray(vertices);
            this.nx = (float)normal.X;
            this.ny = (float)normal.Y;
            this.nz = (float)normal.Z;
        }

        internal PlanarMeshPrimitive() { }

        protected override Point3D GetVertexPosition(int vertexIndex) => this.vertices[vertexIndex].Position;

        protected override Direction GetVertexNormal(int vertexIndex) => new Direction(this.nx, this.ny, this.nz);

        protected override PositionNormal GetPositionNormal(int vertexIndex)
        {
            Point3D position = this.vertices[vertexIndex].Position;
            return new PositionNormal(position.X, position.Y, position.Z, this.nx, this.ny, this.nz);
        }

        /// <summary>
        /// For pixel-space drawing: the position is taken as screen coordinates.
        /// </summary>
        protected override TransformedColored GetTransformedColored(int vertexIndex, int color)
        {
            Point3D position = this.vertices[vertexIndex].Position;
            return new TransformedColored(position.X, position.Y, position.Z, 1, color);
        }

        protected override Box GetBoundingBox() => this.vertices.Aggregate(Box.Empty, (current, vertex) => current + vertex.Position);

        internal void SetObjectData(PlanarMeshPrimitive_v1 data)
        {
            this.vertices = data.vertices;
            this.nx = data.nx;
            this.ny = data.ny;
            this.nz = data.nz;
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("vertices", this.vertices);
            info.AddValue("nx", this.nx);
            info.AddValue("ny", this.ny);
            info.AddValue("nz", this.nz);
            DeserializationProxy.SetType(info, typeof(PlanarMeshPrimitive_v1));
        }
    }
}
