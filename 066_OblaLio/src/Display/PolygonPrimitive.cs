namespace OblaLio.Display
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using OblaLio.Geometry;
    using OblaLio.Serialization;

    /// <summary>
    /// A polygon mesh in the fill colour.
    /// </summary>
    [Serializable]
    public class PolygonPrimitive : PolygonPrimitiveBase, ISerializable
    {
        /// <summary>
        /// The polygons index into this array.
        /// </summary>
        internal PositionFacetVertex[] vertices;

        PolygonPrimitive(PositionFacetVertex[] vertices, IEnumerable<int[]> polygons, IEnumerable<Direction> normals, int count)
            : base(polygons, normals, count)
        {
            this.vertices = vertices;
        }

        internal PolygonPrimitive() { }

        /// <summary>
        /// The mesh of count polygons, each a loop of indices into vertices with the normal at the
        /// same place in normals, tessellated at once.
        /// </summary>
        public static PolygonPrimitive CreatePolygonPrimitive(PositionFacetVertex[] vertices, IEnumerable<int[]> polygons, IEnumerable<Direction> normals, int count)
        {
            var primitive = new PolygonPrimitive(vertices, polygons, normals, count);
            _ = primitive.Polygons;
            return primitive;
        }

        protected override Point3D GetVertexPosition(int vertexIndex) => this.vertices[vertexIndex].Position;

        protected override Box GetBoundingBox() => this.vertices.Aggregate(Box.Empty, (current, vertex) => current + vertex.Position);

        internal void SetObjectData(PolygonPrimitive_v1 data)
        {
            this.vertices = data.vertices;
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("vertices", this.vertices);
            DeserializationProxy.SetType(info, typeof(PolygonPrimitive_v1));
        }
    }
}
