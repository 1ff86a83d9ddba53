namespace OblaLio.Display
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Serialization;
    using static DxWrapper.CustomVertex;

    /// <summary>
    /// A triangle mesh given as facets that index into the vertices of the derived class. The
    /// derived class gives the position and normal of each vertex; this class stores the facets,
    /// yields the vertices facet by facet and sorts the facet sides into boundary and inner edges.
    /// </summary>
    [Serializable]
    public abstract class FacetPrimitiveBase : MeshPrimitive, ISerializable
    {
        internal Facet[] facets;

        protected FacetPrimitiveBase(ICollection<Facet> facets)
        {
            this.facets = CollectionHelper.ToArray(facets);
        }

        internal FacetPrimitiveBase() { }

        protected override int FacetCount => this.facets.Length;

        protected override IEnumerable<Facet> Facets => this.facets;

        protected abstract Direction GetVertexNormal(int vertexIndex);

        protected abstract PositionNormal GetPositionNormal(int vertexIndex);

        /// <summary>
        /// Three vertices per facet, in V0, V1, V2 order, as the triangle list draws them.
        /// </summary>
        internal override IEnumerable<PositionNormal> Vertices
        {
            get
            {
                foreach (Facet facet in this.facets)
                {
                    yield return GetPositionNormal(facet.V0);
                    yield return GetPositionNormal(facet.V1);
                    yield return GetPositionNormal(facet.V2);
                }
            }
        }

        /// <summary>
        /// The vertices carry no colour of their own: the mesh takes the fill colour.
        /// </summary>
        internal override IEnumerable<PositionNormalColored> VerticesColored => null;

        /// <summary>
        /// A facet side that no other facet shares is a boundary edge (with the vertex normals at
        /// its ends, so that junctions between meshes can be matched); a side that two facets share
        /// is an inner edge, given once.
        /// </summary>
        internal override void ClassifyEdges(out ICollection<MeshEdge> externalEdges, out ICollection<LineSegment> internalEdges)
        {
            var counts = new Dictionary<FacetEdge, int>(this.facets.Length * 3, FacetEdgeComparer.Default);
            var order = new List<FacetEdge>(this.facets.Length * 3);
            foreach (Facet facet in this.facets)
            {
                foreach (FacetEdge edge in new[] { new FacetEdge(facet.V0, facet.V1), new FacetEdge(facet.V1, facet.V2), new FacetEdge(facet.V2, facet.V0) })
                {
                    int count;
                    if (counts.TryGetValue(edge, out count))
                        counts[edge] = count + 1;
                    else
                    {
                        counts.Add(edge, 1);
                        order.Add(edge);
                    }
                }
            }

            var external = new List<MeshEdge>();
            var inner = new List<LineSegment>();
            foreach (FacetEdge edge in order)
            {
                if (counts[edge] == 1)
                {
                    external.Add(new MeshEdge
                    {
                        StartPosition = GetVertexPosition(edge.Start),
                        EndPosition = GetVertexPosition(edge.End),
                        StartNormal = GetVertexNormal(edge.Start),
                        EndNormal = GetVertexNormal(edge.End)
                    });
                }
                else
                    inner.Add(new LineSegment(GetVertexPosition(edge.Start), GetVertexPosition(edge.End)));
            }

            externalEdges = external;
            internalEdges = inner;
        }

        #region Serialization

        internal void SetObjectData(FacetPrimitiveBase_v1 data)
        {
            this.facets = data.facets;
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("facets", this.facets);
            DeserializationProxy.SetType(info, typeof(FacetPrimitiveBase_v1));
        }

        #endregion
    }
}
