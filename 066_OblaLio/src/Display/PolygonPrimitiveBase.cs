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
    /// A mesh given as polygons (each a loop of vertex indices with one normal) over the vertices
    /// of the derived class. The polygons are filled with facets when the mesh is made, or on first
    /// use when it was read from data saved before the facets were kept.
    /// </summary>
    [Serializable]
    public abstract class PolygonPrimitiveBase : MeshPrimitive, ISerializable
    {
        internal MeshPolygon[] polygons;
        internal bool isTessellated;

        protected PolygonPrimitiveBase(IEnumerable<int[]> polygons, IEnumerable<Direction> normals, int count)
        {
            this.polygons = new MeshPolygon[count];
            int index = 0;
            using (IEnumerator<Direction> normal = normals.GetEnumerator())
            {
                foreach (int[] polygon in polygons)
                {
                    normal.MoveNext();
                    this.polygons[index++] = new MeshPolygon(polygon, normal.Current);
                }
            }
        }

        internal PolygonPrimitiveBase() { }

        /// <summary>
        /// The polygons with their facets, tessellating them first if that was not done yet.
        /// </summary>
        internal MeshPolygon[] Polygons
        {
            get
            {
                if (!this.isTessellated)
                {
                    foreach (MeshPolygon polygon in this.polygons)
                        polygon.Tessellate(GetVertexPosition);
                    this.isTessellated = true;
                }
                return this.polygons;
            }
        }

        protected override int FacetCount => Polygons.Sum(polygon => polygon.facets.Length);

        protected override IEnumerable<Facet> Facets => Polygons.SelectMany(polygon => polygon.facets);

        /// <summary>
        /// Three vertices per facet, each with the normal of its polygon.
        /// </summary>
        internal override IEnumerable<PositionNormal> Vertices
        {
            get
            {
                foreach (MeshPolygon polygon in Polygons)
                {
                    Direction normal = polygon.Normal;
                    foreach (Facet facet in polygon.facets)
                    {
                        yield return new PositionNormal(GetVertexPosition(facet.V0), normal);
                        yield return new PositionNormal(GetVertexPosition(facet.V1), normal);
                        yield return new PositionNormal(GetVertexPosition(facet.V2), normal);
                    }
                }
            }
        }

        internal override IEnumerable<PositionNormalColored> VerticesColored => null;

        /// <summary>
        /// A polygon side that no other polygon shares is a boundary edge (with the polygon's normal
        /// at both ends); a side that polygons share is an inner polygon edge, given once. The sides
        /// of the facets inside a polygon are no edges.
        /// </summary>
        internal override void ClassifyEdges(out ICollection<MeshEdge> externalEdges, out ICollection<LineSegment> internalEdges)
        {
            var counts = new Dictionary<FacetEdge, int>(FacetEdgeComparer.Default);
            var order = new List<KeyValuePair<FacetEdge, Direction>>();
            foreach (MeshPolygon polygon in this.polygons)
            {
                int count = polygon.vertices.Length;
                for (int i = 0; i < count; i++)
                {
                    var edge = new FacetEdge(polygon.vertices[i], polygon.vertices[(i + 1) % count]);
                    int uses;
                    if (counts.TryGetValue(edge, out uses))
                        counts[edge] = uses + 1;
                    else
                    {
                        counts.Add(edge, 1);
                        order.Add(new KeyValuePair<FacetEdge, Direction>(edge, polygon.Normal));
                    }
                }
            }

            var external = new List<MeshEdge>();
            var inner = new List<LineSegment>();
            foreach (KeyValuePair<FacetEdge, Direction> pair in order)
            {
                FacetEdge edge = pair.Key;
                if (counts[edge] == 1)
                {
                    external.Add(new MeshEdge
                    {
                        StartPosition = GetVertexPosition(edge.Start),
                        EndPosition = GetVertexPosition(edge.End),
                        StartNormal = pair.Value,
                        EndNormal = pair.Value
                    });
                }
                else
                    inner.Add(new LineSegment(GetVertexPosition(edge.Start), GetVertexPosition(edge.End)));
            }

            externalEdges = external;
            internalEdges = inner;
        }

        /// <summary>
        /// For pixel-space drawing: the position is taken as screen coordinates.
        /// </summary>
        protected override TransformedColored GetTransformedColored(int vertexIndex, int color)
        {
            Point3D position = GetVertexPosition(vertexIndex);
            return new TransformedColored(position.X, position.Y, position.Z, 1, color);
        }

        #region Serialization

        internal void SetObjectData(PolygonPrimitiveBase_v1 data)
        {
            this.polygons = data.polygons;
            this.isTessellated = false;
        }

        internal void SetObjectData(PolygonPrimitiveBase_v2 data)
        {
            this.polygons = data.polygons;
            this.isTessellated = data.isTessellated;
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("polygons", this.polygons);
            info.AddValue("isTessellated", this.isTessellated);
            DeserializationProxy.SetType(info, typeof(PolygonPrimitiveBase_v2));
        }

        #endregion
    }
}
