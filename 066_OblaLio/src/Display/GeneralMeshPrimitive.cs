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
    /// A triangle mesh whose vertices each carry their own normal.
    /// </summary>
    [Serializable]
    public class GeneralMeshPrimitive : FacetPrimitiveBase, ISerializable
    {
        /// <summary>
        /// The facets index into this array through V0, V1 and V2.
        /// </summary>
        internal PositionNormalFacetVertex[] vertices;

        public GeneralMeshPrimitive(IList<PositionNormalFacetVertex> vertices, ICollection<Facet> facets)
            : base(facets)
        {
            this.vertices = CollectionHelper.ToArray(vertices);
        }

        internal GeneralMeshPrimitive() { }

        protected override Point3D GetVertexPosition(int vertexIndex) => this.vertices[vertexIndex].Position;

        protected override Direction GetVertexNormal(int vertexIndex) => this.vertices[vertexIndex].Normal;

        protected override PositionNormal GetPositionNormal(int vertexIndex) => this.vertices[vertexIndex].ToPositionNormal();

        /// <summary>
        /// For pixel-space drawing: the position is taken as screen coordinates.
        /// </summary>
        protected override TransformedColored GetTransformedColored(int vertexIndex, int color)
        {
            Point3D position = this.vertices[vertexIndex].Position;
            return new TransformedColored(position.X, position.Y, position.Z, 1, color);
        }

        protected override Box GetBoundingBox() => this.vertices.Aggregate(Box.Empty, (current, vertex) => current + vertex.Position);

        internal void SetObjectData(GeneralMeshPrimitive_v1 data)
        {
            this.vertices = data.vertices;
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("vertices", this.vertices);
            DeserializationProxy.SetType(info, typeof(GeneralMeshPrimitive_v1));
        }
    }
}
