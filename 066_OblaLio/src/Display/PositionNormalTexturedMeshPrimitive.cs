/*
 * Defines a serializable mesh primitive whose vertices each carry a position, a normal and a UV
 * coordinate. The vertex struct stores all eight components as floats and converts them to the
 * PositionNormal and PositionNormalTextured vertex formats. The primitive keeps the vertex array,
 * passes the facets to its base class, and answers the base class's position, normal and bounds
 * queries from the array. VerticesTextured expands each facet into its three vertices in V0, V1,
 * V2 order. Serialization writes the vertices and records PositionNormalTexturedMeshPrimitive_v1
 * as the type, and SetObjectData copies vertices back from an instance of that type.
 */
namespace OblaLio.Display
{
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Collections;
    using static DxWrapper.CustomVertex;
    using OblaLio.Geometry;
    using System;
    using System.Runtime.Serialization;
    using OblaLio.Serialization;

    /// <summary>
    /// Position, normal and UV are held as eight readonly floats, so a value cannot change after
    /// construction.
    /// </summary>
    [Serializable]
    public struct PositionNormalTexturedFacetVertex
    {
        private readonly float px;
        private readonly float py;
        private readonly float pz;
        private readonly float nx;
        private readonly float ny;
        private readonly float nz;
        private readonly float u;
        private readonly float v;

        /// <summary>
        /// Each component is narrowed to float, so precision beyond single precision is lost.
        /// </summary>
        public PositionNormalTexturedFacetVertex(Point3D position, Direction normal, ParamUV param)
        {
            this.px = (float)position.X;
            this.py = (float)position.Y;
            this.pz = (float)position.Z;
            this.nx = (float)normal.X;
            this.ny = (float)normal.Y;
            this.nz = (float)normal.Z;
            this.u = (float)param.U;
            this.v = (float)param.V;
        }

        /// <summary>
        /// Built fresh on each access from the stored floats.
        /// </summary>
        public Point3D Position => new Point3D(this.px, this.py, this.pz);

        public Direction Normal => new Direction(this.nx, this.ny, this.nz);

        public ParamUV ParamUV => new ParamUV(this.u, this.v);

        internal PositionNormal ToPositionNormal() => new PositionNormal(this.px, this.py, this.pz, this.nx, this.ny, this.nz);

        internal PositionNormalTextured ToPositionNormalTextured() => new PositionNormalTextured(this.px, this.py, this.pz, this.nx, this.ny, this.nz, this.u, this.v);
    }

    /// <summary>
    /// Vertices are stored apart from the facets, so a vertex shared by several facets is stored
    /// once and repeated only when VerticesTextured expands the facets.
    /// </summary>
    [Serializable]
    public class PositionNormalTexturedMeshPrimitive : FacetPrimitiveBase, ISerializable
    {
        internal PositionNormalTexturedFacetVertex[] vertices;

        public PositionNormalTexturedMeshPrimitive(IList<PositionNormalTexturedFacetVertex> vertices, ICollection<Facet> facets)
            : base(facets)
        {
            this.vertices = CollectionHelper.ToArray(vertices);
        }

        /// <summary>
        /// Leaves vertices null until SetObjectData supplies them.
        /// </summary>
        internal PositionNormalTexturedMeshPrimitive() { }

        /// <summary>
        /// An iterator that reads the vertex array only while the sequence is enumerated, yielding
        /// three vertices per facet taken by the facet's V0, V1 and V2 indices.
        /// </summary>
        internal IEnumerable<PositionNormalTextured> VerticesTextured
        {
            get
            {
                foreach (var facet in Facets)
                {
                    yield return this.vertices[facet.V0].ToPositionNormalTextured();
                    yield return this.vertices[facet.V1].ToPositionNormalTextured();
                    yield return this.vertices[facet.V2].ToPositionNormalTextured();
                }
            }
        }

        protected override Point3D GetVertexPosition(int vertexIndex) => this.vertices[vertexIndex].Position;

        protected override Direction GetVertexNormal(int vertexIndex) => this.vertices[vertexIndex].Normal;

        protected override PositionNormal GetPositionNormal(int vertexIndex) => this.vertices[vertexIndex].ToPositionNormal();

        /// <summary>
        /// This primitive has no transformed colored form; the call always throws
        /// NotSupportedException.
        /// </summary>
        protected override TransformedColored GetTransformedColored(int vertexIndex, int color)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Grows a box from Box.Empty by adding each vertex position, including vertices that no
        /// facet references.
        /// </summary>
        protected override Box GetBoundingBox() => this.vertices.Aggregate(Box.Empty, (current, vertex) => current + vertex.Position);
        
        internal void SetObjectData(PositionNormalTexturedMeshPrimitive_v1 data)
        {
            vertices = data.vertices;
        }

        // Method used to serialize contents.
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the base data first, then the vertex array under the key "vertices", and then
            // records PositionNormalTexturedMeshPrimitive_v1 as the type through
            // DeserializationProxy.SetType.
            base.GetObjectData(info, context);
            info.AddValue("vertices", vertices);
            DeserializationProxy.SetType(info, typeof(PositionNormalTexturedMeshPrimitive_v1));
        }
    }
}
