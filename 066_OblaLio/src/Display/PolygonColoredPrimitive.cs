namespace OblaLio.Display
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using OblaLio.Geometry;
    using OblaLio.Serialization;
    using static DxWrapper.CustomVertex;

    /// <summary>
    /// A polygon mesh whose vertices carry their own colours.
    /// </summary>
    [Serializable]
    public class PolygonColoredPrimitive : PolygonPrimitiveBase, ISerializable
    {
        /// <summary>
        /// The polygons index into this array.
        /// </summary>
        internal PositionColoredFacetVertex[] vertices;

        PolygonColoredPrimitive(PositionColoredFacetVertex[] vertices, IEnumerable<int[]> polygons, IEnumerable<Direction> normals, int count)
            : base(polygons, normals, count)
        {
            this.vertices = vertices;
        }

        internal PolygonColoredPrimitive() { }

        /// <summary>
        /// The mesh of count polygons, each a loop of indices into vertices with the normal at the
        /// same place in normals, tessellated at once.
        /// </summary>
        public static PolygonColoredPrimitive CreatePolygonColoredPrimitive(PositionColoredFacetVertex[] vertices, IEnumerable<int[]> polygons, IEnumerable<Direction> normals, int count)
        {
            var primitive = new PolygonColoredPrimitive(vertices, polygons, normals, count);
            _ = primitive.Polygons;
            return primitive;
        }

        protected override Point3D GetVertexPosition(int vertexIndex) => this.vertices[vertexIndex].Position;

        /// <summary>
        /// Three vertices per facet, each with the normal of its polygon and its own colour.
        /// </summary>
        internal override IEnumerable<PositionNormalColored> VerticesColored
        {
            get
            {
                foreach (MeshPolygon polygon in Polygons)
                {
                    foreach (Facet facet in polygon.facets)
                    {
                        yield return GetPositionNormalColored(facet.V0, polygon);
                        yield return GetPositionNormalColored(facet.V1, polygon);
                        yield return GetPositionNormalColored(facet.V2, polygon);
                    }
                }
            }
        }

        PositionNormalColored GetPositionNormalColored(int vertexIndex, MeshPolygon polygon)
        {
            PositionColoredFacetVertex vertex = this.vertices[vertexIndex];
            Point3D position = vertex.Position;
            return new PositionNormalColored(position.X, position.Y, position.Z, polygon.nx, polygon.ny, polygon.nz, vertex.Color);
        }

        protected override Box GetBoundingBox() => this.vertices.Aggregate(Box.Empty, (current, vertex) => current + vertex.Position);

        internal void SetObjectData(PolygonColoredPrimitive_v1 data)
        {
            this.vertices = data.vertices;
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("vertices", this.vertices);
            DeserializationProxy.SetType(info, typeof(PolygonColoredPrimitive_v1));
        }
    }
}
