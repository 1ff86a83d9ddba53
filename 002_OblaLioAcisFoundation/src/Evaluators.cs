using System;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Point = OblaLio.Geometry.Point3D;
using Vector = OblaLio.Geometry.Direction;

namespace OblaLio.AcisFoundation
{
    #region Rendering Base Classes
    /// <summary>
    /// Represents the rendering information (tesselation) of a face.
    /// </summary>
    public class FaceRendering : IFaceRendering
    {
        private int facetCount;
        internal List<FacetVertex> facetVertices;
        internal List<IFacetStrip> facetStrips;
        internal Dictionary<IEdge, IEdgeRendering> edgeToRendering;
        internal ParamUV uvFactor;

        public FaceRendering()
        {
        }

        /// <summary>
        /// Creates FaceRendering keeping the input array of surface parameterization factors.
        /// </summary>
        /// <param name="uFactor"> The value of U factor </param>
        /// <param name="vFactor"> The value of V factor </param>
        public FaceRendering(double uFactor, double vFactor)
        {
            uvFactor = new ParamUV(uFactor, vFactor);
        }

        /// <summary>
        /// Creates a single rendering for the input array of vertex and vertex properties.
        /// </summary>
        /// <param name="verts">
        /// Array of vertices.
        /// </param>
        /// <param name="normals">
        /// Array of vectors, the array of normals to surface, provided at each vertex.
        /// </param>
        /// <param name="uvs">
        /// Array of UV coordinates, the value of UV - coordinates at each vertex.
        /// </param>
        /// <param name="triangleIndices">
        /// Array of integers defining triangles in the tesselation.
        /// It has length equal 3*kf where kf is the number of triangles in tesselation.
        /// Each element of this array must be a non-negative integer that is less than
        /// the number of elements in array verts.
        /// </param>
        /// <param name="uFactor">
        /// The value of U factor (Optional).
        /// </param>
        /// <param name="vFactor">
        /// The value of V factor (Optional).
        /// </param>
        public FaceRendering(Point[] verts, Vector[] normals, ParamUV[] uvs, int[] triangleIndices, double uFactor = -1, double vFactor = -1)
        {
            // verts, normals and uvs are read with the same index, so normals and uvs must be at
            // least as long as verts.
            facetVertices = new List<FacetVertex>(verts.Length);
            facetStrips = new List<IFacetStrip>(triangleIndices.Length / 3);

            for (int i = 0; i < verts.Length; i++)
            {
                facetVertices.Add(new FacetVertex(verts[i], normals[i], uvs[i]));
            }

            // The default factors of -1 are stored as given; no check marks them as unset.
            uvFactor = new ParamUV(uFactor, vFactor);
            // Each consecutive triple becomes a one-triangle strip; leftover indices beyond a
            // multiple of 3 are ignored.
            facetCount = triangleIndices.Length / 3;
            for (int j = 0; j < facetCount; j++)
            {
                FacetStrip facetStrip = new FacetStrip();
                facetStrip.AddVertex(triangleIndices[3 * j]);
                facetStrip.AddVertex(triangleIndices[3 * j + 1]);
                facetStrip.AddVertex(triangleIndices[3 * j + 2]);
                facetStrips.Add(facetStrip);
            }

            edgeToRendering = new Dictionary<IEdge, IEdgeRendering>();
        }

        /// <summary>
        /// Allows the Implementor of IFaceRendering to initialize storage for the specified
        /// number of Triangles, Polygons, and Polygon Nodes. This is used to minimize
        /// reallocation and garbage collection when the Implementor of IFaceRendering
        /// adds Triangles, Polygons, and Polygon Nodes.
        /// </summary>
        /// <param name="nPolys"> Approximate number of polygons </param>
        /// <param name="nNodes"> Approximate number of nodes </param>
        /// <param name="nPolyNodes"> Approximate number of polygon nodes </param>
        public virtual void AnnounceApproximateCounts(int nPolys, int nNodes, int nPolyNodes)
        {
            // Replaces all existing storage, so anything added before this call is lost, including
            // edge renderings.
            facetVertices = new List<FacetVertex>(nNodes);
            facetStrips = new List<IFacetStrip>(nPolys);
            edgeToRendering = new Dictionary<IEdge, IEdgeRendering>();
        }

        /// <summary>
        /// Add a <see cref="FacetVertex"/>
        /// </summary>
        /// <param name="facetVertex"> FacetVertex </param>
        /// <returns> Index of the added FacetVertex </returns>
        public virtual int AddFacetVertex(FacetVertex facetVertex)
        {
            int index = facetVertices.Count;
            facetVertices.Add(facetVertex);
            return index;
        }

        /// <summary>
        /// Adds a <see cref="FacetStrip"/>
        /// </summary>
        /// <param name="facetStrip"> The FacetStrip to be added  </param>
        public virtual void AddFacetStrip(FacetStrip facetStrip)
        {
            facetStrips.Add(facetStrip);
            // A strip of n vertices adds n-2 facets.
            facetCount += facetStrip.FacetCount;
        }

        /// <summary>
        /// Organizes vertices for a particular edge into <see cref="EdgeRendering"/>
        /// </summary>
        /// <param name="edge"> Edge for which the rendering is being provided  </param>
        /// <param name="startVertex"> The start vertex of the edge </param>
        /// <param name="firstInternal"> The index of the first internal vertex of the edge </param>
        /// <param name="lastInternal"> The index of the last internal vertex of the edge  </param>
        /// <param name="endVertex"> The end vertex of the edge </param>
        public virtual void AddEdgeRendering(IEdge edge, int startVertex, int firstInternal, int lastInternal, int endVertex)
        {
            // The first rendering given for an edge wins; later calls for the same edge are
            // ignored.
            if (!edgeToRendering.ContainsKey(edge))
            {
                edgeToRendering[edge] = new EdgeRendering(startVertex, firstInternal, lastInternal, endVertex);
            }
        }

        /// <summary>
        /// Organizes vertices that define a segment of an edge into <see cref="SegmentedEdgeRendering"/>
        /// </summary>
        /// <param name="edge"> Edge for which the rendering is being provided </param>
        /// <param name="startVertex"> The start vertex </param>
        /// <param name="firstInternal"> The index of the first internal vertex of the segment </param>
        /// <param name="lastInternal"> The index of the last internal vertex of the segment </param>
        /// <param name="endVertex"> The end vertex </param>
        public virtual void AddEdgeRenderingSegment(IEdge edge, int startVertex, int firstInternal, int lastInternal, int endVertex)
        {
            SegmentedEdgeRendering segmented;
            // The first segment creates a segmented rendering; later segments append new chains to
            // it.
            if (!edgeToRendering.ContainsKey(edge))
            {
                segmented = new SegmentedEdgeRendering();
                edgeToRendering[edge] = segmented;
            }
            else
            {
                segmented = edgeToRendering[edge] as SegmentedEdgeRendering;
                if (segmented == null)
                {
                    // An edge already holding a plain EdgeRendering keeps it, and this segment is
                    // dropped.
                    return;
                }
            }

            segmented.AddVertexChain(startVertex, firstInternal, lastInternal, endVertex);
        }

        /// <summary>
        /// The polyline points are appended as extra vertices with a zero normal and zero UV, so
        /// the edge refers to them by index.
        /// </summary>
        public void AddEdgeRendering(IEdge edge, Point[] polyline3D)
        {
            if (!edgeToRendering.ContainsKey(edge))
            {
                var count = facetVertices.Count;
                var polylineIndices = new int[polyline3D.Length];
                for (var i = 0; i < polyline3D.Length; i++)
                {
                    facetVertices.Add(new FacetVertex(polyline3D[i], Vector.Zero, new ParamUV(0, 0)));
                    // New vertices follow the existing ones, so their indices start at the vertex
                    // count before the loop.
                    polylineIndices[i] = count + i;
                }

                var edgeRend = new EdgeRendering(polylineIndices);
                edgeToRendering[edge] = edgeRend;
            }
        }

        /// <summary>
        /// Gets the total number of facets in the face rendering
        /// </summary>
        public virtual int FacetCount
        {
            get
            {
                return this.facetCount;
            }
        }

        /// <summary>
        /// Gets the number of vertices in the face rendering
        /// </summary>
        public virtual int VertexCount
        {
            get
            {
                return this.facetVertices.Count;
            }
        }

        /// <summary>
        /// Gets the full vertex list in the <see cref="FaceRendering"/>
        /// </summary>
        public virtual IList<FacetVertex> Vertices
        {
            get
            {
                return this.facetVertices;
            }
        }

        /// <summary>
        /// Gets the full facet strip list in the face rendering
        /// </summary>
        public virtual ICollection<IFacetStrip> FacetStrips
        {
            get
            {
                return this.facetStrips;
            }
        }

        /// <summary>
        /// Gets the collection of <see cref="IEdgeRendering"/> for the edges in the face
        /// </summary>
        public virtual IDictionary<IEdge, IEdgeRendering> EdgeRendering
        {
            get
            {
                return this.edgeToRendering;
            }
        }

        /// <summary>
        /// Gets the UV factor of the face rendering.  
        /// </summary>
        public virtual ParamUV UVFactor
        {
            get
            {
                return this.uvFactor;
            }
        }
    }

    struct EdgeRenderingTmp
    {
        internal IEdge Edge;
        internal bool Segmented;
        internal int Start, First, Last, End;

        internal EdgeRenderingTmp(IEdge edge, bool segmented, int start, int first, int last, int end)
        {
            Edge = edge;
            Segmented = segmented;
            Start = start;
            First = first;
            Last = last;
            End = end;
        }
    }

    public class FaceFragmentRendering
    {
        internal List<FacetVertex> facetVertices;
        internal List<IFacetStrip> facetStrips;
        internal List<EdgeRenderingTmp> edges;
    }

    public class FaceFragmentedRendering : FaceRendering
    {
        private int facetCount;
        private FaceFragmentRendering activeFragment;

        Dictionary<IntPtr, FaceFragmentRendering> faceFragments = new Dictionary<IntPtr, FaceFragmentRendering>();


        /// <summary>
        /// Must be called before any Add or Announce call for a fragment, since those all write to
        /// activeFragment. Reusing an entity replaces its earlier fragment in the dictionary.
        /// </summary>
        public void AddFragment(IntPtr entity)
        {
            activeFragment = new FaceFragmentRendering();
            faceFragments[entity] = activeFragment;
        }
        /// <summary>
        /// Allows the Implementor of IFaceRendering to initialize storage for the specified
        /// number of Triangles, Polygons, and Polygon Nodes. This is used to minimize
        /// reallocation and garbage collection when the Implementor of IFaceRendering
        /// adds Triangles, Polygons, and Polygon Nodes.
        /// </summary>
        /// <param name="nPolys"> Approximate number of polygons </param>
        /// <param name="nNodes"> Approximate number of nodes </param>
        /// <param name="nPolyNodes"> Approximate number of polygon nodes </param>
        public override void AnnounceApproximateCounts(int nPolys, int nNodes, int nPolyNodes)
        {
            // Only the active fragment is allocated; the base lists stay null so Update knows a
            // merge is still pending.
            activeFragment.facetVertices = new List<FacetVertex>(nNodes);
            activeFragment.facetStrips = new List<IFacetStrip>(nPolys);
            activeFragment.edges = new List<EdgeRenderingTmp>();
        }

        /// <summary>
        /// Add a <see cref="FacetVertex"/>
        /// </summary>
        /// <param name="facetVertex">
        /// FacetVertex
        /// </param>
        /// <returns>
        /// Index of the added FacetVertex
        /// </returns>
        public override int AddFacetVertex(FacetVertex facetVertex)
        {
            int index = activeFragment.facetVertices.Count;
            activeFragment.facetVertices.Add(facetVertex);
            return index;
        }

        /// <summary>
        /// Adds a <see cref="FacetStrip"/>
        /// </summary>
        /// <param name="facetStrip">The FacetStrip to be added</param>
        public override void AddFacetStrip(FacetStrip facetStrip)
        {
            activeFragment.facetStrips.Add(facetStrip);
            // Accumulates in this class's own field, which hides the base counter; Update
            // overwrites it when the fragments are merged.
            facetCount += facetStrip.FacetCount;
        }

        /// <summary>
        /// Organizes vertices for a particular edge into <see cref="EdgeRendering"/>
        /// </summary>
        /// <param name="edge">Edge for which the rendering is being provided</param>
        /// <param name="startVertex">The start vertex of the edge</param>
        /// <param name="firstInternal">The index of the first internal vertex of the edge</param>
        /// <param name="lastInternal">The index of the last internal vertex of the edge</param>
        /// <param name="endVertex">The end vertex of the edge</param>
        public override void AddEdgeRendering(IEdge edge, int startVertex, int firstInternal, int lastInternal, int endVertex)
        {
            // Edges are buffered with fragment-local indices and turned into renderings only in
            // Update, once vertex offsets are known.
            activeFragment.edges.Add(new EdgeRenderingTmp(edge, false, startVertex, firstInternal, lastInternal, endVertex));
        }

        /// <summary>
        /// Organizes vertices that define a segment of an edge into <see cref="SegmentedEdgeRendering"/>
        /// </summary>
        /// <param name="edge">
        /// Edge for which the rendering is being provided
        /// </param>
        /// <param name="startVertex">
        /// The start vertex
        /// </param>
        /// <param name="firstInternal">
        /// The index of the first internal vertex of the segment
        /// </param>
        /// <param name="lastInternal">
        /// The index of the last internal vertex of the segment
        /// </param>
        /// <param name="endVertex">
        /// The end vertex
        /// </param>
        public override void AddEdgeRenderingSegment(IEdge edge, int startVertex, int firstInternal, int lastInternal, int endVertex)
        {
            activeFragment.edges.Add(new EdgeRenderingTmp(edge, true, startVertex, firstInternal, lastInternal, endVertex));
        }

        /// <summary>
        /// Merges every fragment into the base lists once, keyed on facetVertices still being null;
        /// each getter calls it first so callers always see the merged mesh. Fragment lists are
        /// nulled as they are consumed, so fragments added after the first read are never merged
        /// and a second merge cannot run.
        /// </summary>
        private void Update()
        {
            if (this.facetVertices == null)
            {
                facetVertices = new List<FacetVertex>();
                facetStrips = new List<IFacetStrip>();
                edgeToRendering = new Dictionary<IEdge, IEdgeRendering>();
                // Each fragment numbers its vertices from zero, so its strip and edge indices are
                // shifted by the number of vertices already merged. With fragments of 10 and 6
                // vertices, index 2 in the second fragment becomes 12.
                int vertexOffset = 0;
                foreach (FaceFragmentRendering fragment in faceFragments.Values)
                {
                    facetVertices.AddRange(fragment.facetVertices);
                    fragment.facetVertices = null;
                    foreach (FacetStrip strip in fragment.facetStrips)
                    {
                        FacetStrip newStrip = new FacetStrip();
                        foreach (int index in strip.stripPoints)
                        {
                            newStrip.AddVertex(index + vertexOffset);
                        }

                        facetStrips.Add(newStrip);
                    }
                    fragment.facetStrips = null;

                    foreach (EdgeRenderingTmp edge in fragment.edges)
                    {
                        // A negative first-internal index marks an edge with no internal vertices,
                        // so it stays -1 instead of being shifted into a real vertex index.
                        int first = edge.First < 0 ? -1 : edge.First + vertexOffset;
                        if (edge.Segmented)
                        {
                            SegmentedEdgeRendering segmented;
                            if (!edgeToRendering.ContainsKey(edge.Edge))
                            {
                                segmented = new SegmentedEdgeRendering();
                                edgeToRendering[edge.Edge] = segmented;
                            }
                            else
                            {
                                segmented = edgeToRendering[edge.Edge] as SegmentedEdgeRendering;
                                if (segmented == null)
                                {
                                    // An edge already stored as a plain EdgeRendering keeps that
                                    // rendering; segment chains for it are dropped rather than
                                    // mixed in.
                                    continue;
                                }
                            }
                            segmented.AddVertexChain(edge.Start + vertexOffset, first, edge.Last + vertexOffset, edge.End + vertexOffset);
                        }
                        else
                        {
                            // The first rendering stored for an edge wins; later plain renderings
                            // for the same edge are ignored.
                            if (!edgeToRendering.ContainsKey(edge.Edge))
                            {
                                edgeToRendering[edge.Edge] = new EdgeRendering(edge.Start + vertexOffset, first, edge.Last + vertexOffset, edge.End + vertexOffset);
                            }
                        }
                    }
                    fragment.edges = null;
                    // Set after the whole fragment is consumed, so every index of the next
                    // fragment is offset by the total vertex count so far.
                    vertexOffset = facetVertices.Count;
                }
                // Sums the triangles of every merged strip.
                facetCount = 0;
                foreach (FacetStrip strip in facetStrips)
                {
                    facetCount += strip.FacetCount;
                }
            }
        }

        /// <summary>
        /// Gets the count of the facet strips for the face.
        /// </summary>
        public override int FacetCount
        {
            get
            {
                Update();
                return this.facetCount;
            }
        }

        /// <summary>
        /// Gets the count of the vertices on the face.
        /// </summary>
        public override int VertexCount
        {
            get
            {
                Update();
                return this.facetVertices.Count;
            }
        }

        /// <summary>
        /// Gets the collection of vertices of the facets.
        /// </summary>
        public override IList<FacetVertex> Vertices
        {
            get
            {
                Update();
                return this.facetVertices;
            }
        }

        /// <summary>
        /// Gets the facet strips of the face.
        /// </summary>
        public override ICollection<IFacetStrip> FacetStrips
        {
            get
            {
                Update();
                return this.facetStrips;
            }
        }

        /// <summary>
        /// Gets the edge rendering of the face.
        /// </summary>
        public override IDictionary<IEdge, IEdgeRendering> EdgeRendering
        {
            get
            {
                Update();
                return this.edgeToRendering;
            }
        }

        /// <summary>
        /// Gets the UV factor of the face fragment.
        /// </summary>
        public override ParamUV UVFactor
        {
            // Update does not touch uvFactor; this instance gets it only from the base class, and
            // the parameterless constructor leaves it at its default.
            get
            {
                Update();
                return this.uvFactor;
            }
        }
    }

    /// <summary>
    /// Implements an <see cref="IFacetStrip"/> as a simple list
    /// </summary>
    public class FacetStrip : IFacetStrip
    {
        internal List<int> stripPoints = new List<int>();

        /// <summary>
        /// Creates a <see cref="FacetStrip"/> object
        /// </summary>
        public FacetStrip()
        {
        }

        /// <summary>
        /// Adds a vertex point to the <see cref="FacetStrip"/> portion
        /// </summary>
        /// <param name="vertex"> index of vertex point </param>
        public void AddVertex(int vertex)
        {
            stripPoints.Add(vertex);
        }

        /// <summary>
        /// Returns the count of facets in the strip
        /// </summary>
        public int FacetCount
        {
            get
            {
                // A strip of n vertices yields n-2 triangles; a strip with fewer than 3 vertices
                // gives a zero or negative count.
                return stripPoints.Count - 2;
            }
        }

        #region IFacetStrip Members

        /// <summary>
        /// The strip type is ignored; the same live list is returned for every type, so callers
        /// that change it change this strip.
        /// </summary>
        ICollection<int> IFacetStrip.GetStrip(FacetStripType type)
        {
            return stripPoints;
        }

        ICollection<Facet> IFacetStrip.GetFacets(FacetStripType type)
        {
            switch (type)
            {
                case FacetStripType.RightHanded:
                    return new FacetCollection(this, true);
                case FacetStripType.LeftHanded:
                    return new FacetCollection(this, false);
                default:
                    // Types other than right or left handed yield null, not an empty collection.
                    return null;
            }
        }

        #endregion

        /// <summary>
        /// Enumerates the facets in a given strip
        /// </summary>
        private class FacetCollection : OblaLio.Collections.ReadOnlyCollection<Facet>
        {
            private FacetStrip facetStrip;
            private bool rightHanded;
            public FacetCollection(FacetStrip facetStrip, bool rightHanded)
            {
                this.facetStrip = facetStrip;
                this.rightHanded = rightHanded;
            }

            public override int Count
            {
                get
                {
                    return facetStrip.stripPoints.Count - 2;
                }
            }

            public override IEnumerator<Facet> GetEnumerator()
            {
                var stripPoints = facetStrip.stripPoints;
                var index0 = 0;
                var index1 = 1;
                var index2 = 2;
                var connectsToLastEdge = false;

                // Triangles are read as a strip, one new triangle per vertex after the first two.
                // The replaced corner alternates between slot 0 and slot 1, so each triangle
                // shares its newest edge with the next.
                while (index2 < stripPoints.Count)
                {
                    yield return rightHanded
                        ? new Facet(stripPoints[index0], stripPoints[index1], stripPoints[index2])
                        : new Facet(stripPoints[index1], stripPoints[index0], stripPoints[index2]);

                    // For strip points a,b,c,d,e this yields (a,b,c), (c,b,d), (c,d,e).
                    if (connectsToLastEdge)
                    {
                        index1 = index2;
                    }
                    else
                    {
                        index0 = index2;
                    }
                    index2++;
                    connectsToLastEdge = !connectsToLastEdge;
                }
            }
        }
    }
    #endregion Rendering Base Classes

    #region Edge Rendering Classes

    /// <summary>
    /// The edge rendering class stores a (potentially curved) sequence of vertices to represent the edge
    /// </summary>
    public class EdgeRendering : IEdgeRendering
    {
        private int[] polyline;
        private Point[] polyline3D;
        /// <summary>
        /// Constructor for creating an EdgeRendering object from a sequence of vertices within a larger array
        /// </summary>
        /// <param name="startVertex"> Index of the first vertex in the sequence </param>
        /// <param name="firstInternal"> Index of the first internal vertex in the sequence </param>
        /// <param name="lastInternal"> Index of the last internal vertex in the sequence </param>
        /// <param name="endVertex"> Index of the final vertex in the sequence </param>
        public EdgeRendering(int startVertex, int firstInternal, int lastInternal, int endVertex)
        {
            // CreatePolyline builds the index list from the four indices; the 3D polyline stays
            // null on this path.
            polyline = AcisRenderingHelper.CreatePolyline(startVertex, firstInternal, lastInternal, endVertex);
            polyline3D = null;
        }

        /// <summary>
        /// Constructor for creating an EdgeRendering object from a polyline
        /// </summary>
        /// <param name="polyline3D">The vertices that compose the edge</param>
        public EdgeRendering(Point[] polyline3D)
        {
            // Only the 3D points are kept and polyline stays null, so Polyline returns null and
            // Segments fails on polyline.Length.
            this.polyline3D = polyline3D;
        }

        /// <summary>
        /// Constructor for creating an EdgeRendering object from a sequence of vertex indices
        /// </summary>
        /// <param name="polyline">
        /// The vertex indicies that compose the edge, one indicating the end of a straight segment in the chain to the beginning of the next
        /// </param>
        public EdgeRendering(int[] polyline)
        {
            this.polyline = polyline;
        }

        #region IEdgeRendering Members
        IList<int> IEdgeRendering.Polyline
        {
            get
            {
                return this.polyline;
            }
        }

        ICollection<Segment> IEdgeRendering.Segments
        {
            get
            {
                return new PolylineSegmentCollection(this);
            }
        }

        #endregion

        private class PolylineSegmentCollection : OblaLio.Collections.ReadOnlyCollection<Segment>
        {
            EdgeRendering edgeRendering;
            public PolylineSegmentCollection(EdgeRendering edgeRendering)
            {
                this.edgeRendering = edgeRendering;
            }

            public override int Count
            {
                get
                {
                    // A polyline of n indices gives n-1 segments, one per consecutive pair.
                    return this.edgeRendering.polyline.Length - 1;
                }
            }

            public override IEnumerator<Segment> GetEnumerator()
            {
                for (int nSegments = this.Count, i = 0; i < nSegments; ++i)
                {
                    yield return new Segment(
                        this.edgeRendering.polyline[i],
                        this.edgeRendering.polyline[i + 1]);
                }
            }
        }
    }

    /// <summary>
    /// The SegmentedEdgeRendering class contains a sequence of <see cref="EdgeRendering"/>, each segment of which
    /// is not connected to the next member of the sequence 
    /// </summary>
    public class SegmentedEdgeRendering : IEdgeRendering
    {
        private List<IList<int>> chains = new List<IList<int>>();
        /// <summary>
        /// Constructor for creating an <see cref="SegmentedEdgeRendering"/> object 
        /// </summary>
        public SegmentedEdgeRendering()
        { }

        /// <summary>
        /// Adds a chain of vertices to the <see cref="SegmentedEdgeRendering"/>
        /// </summary>
        /// <param name="startVertex"> Index of the first vertex in the sequence </param>
        /// <param name="firstInternal"> Index of the first internal vertex in the sequence </param>
        /// <param name="lastInternal"> Index of the last internal vertex in the sequence </param>
        /// <param name="endVertex"> Index of the final vertex in the sequence </param>
        public void AddVertexChain(int startVertex, int firstInternal, int lastInternal, int endVertex)
        {
            var polyline = AcisRenderingHelper.CreatePolyline(startVertex, firstInternal, lastInternal, endVertex);
            chains.Add(polyline);
        }

        #region IEdgeRendering Members

        IList<int> IEdgeRendering.Polyline
        {
            get
            {
                // Polyline is always null here; callers must read Segments, since chains are not
                // joined to each other.
                return null;
            }
        }

        ICollection<Segment> IEdgeRendering.Segments
        {
            get
            {
                return new SegmentCollection(this);
            }
        }

        #endregion

        private class SegmentCollection : OblaLio.Collections.ReadOnlyCollection<Segment>
        {
            private readonly SegmentedEdgeRendering segmentedEdgeRendering;
            public SegmentCollection(SegmentedEdgeRendering edgeRendering)
            {
                this.segmentedEdgeRendering = edgeRendering;
            }

            public override int Count
            {
                get
                {
                    int count = 0;
                    foreach (var chain in segmentedEdgeRendering.chains)
                    {
                        // Each chain adds its own count minus one; no segment links the end of one
                        // chain to the start of the next.
                        count += chain.Count - 1;
                    }
                    return count;
                }
            }

            public override IEnumerator<Segment> GetEnumerator()
            {
                foreach (var chain in segmentedEdgeRendering.chains)
                {
                    for (var i = 0; i < chain.Count - 1; ++i)
                    {
                        yield return new Segment(chain[i], chain[i + 1]);
                    }
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// A critical finalizer runs in the process shutdown phase, after ordinary finalizers, which is
    /// when the queued cleanup tasks are invoked.
    /// </summary>
    public class StaticTaskResourceManager : CriticalFinalizerObject
    {
        private StaticTaskResourceManager() { }
        /// <summary>
        /// Saved delegates are only kept referenced here so they stay alive while native code may
        /// still call them; the finalizer never invokes them.
        /// </summary>
        List<Delegate> savedDelegates = new List<Delegate>();
        List<Task> disposeTasks = new List<Task>();

        public static StaticTaskResourceManager Instance
        {
            get
            {
                return Singleton<StaticTaskResourceManager>.Instance;
            }
        }

        /// <summary>
        /// Either argument may be null; each non-null one is stored separately.
        /// </summary>
        public void AddTask(Delegate savedDelegate, Task disposeTask)
        {
            if (savedDelegate != null)
            {
                // then managed resource
                savedDelegates.Add(savedDelegate);
            }
            if (disposeTask != null)
            {
                disposeTasks.Add(disposeTask);
            }
        }

        ~StaticTaskResourceManager()
        {
            try
            {

                // Each task runs in its own try so one failing cleanup does not stop the rest; an
                // exception escaping a finalizer would end the process.
                foreach (var resource in disposeTasks)
                {
                    if (resource != null)
                    {
                        try
                        {
                            // invoke delegate to free resource  
                            resource();
                        }
                        catch (Exception)
                        {
                            // do whatever necessary to handle error and prevent exception from propagating
                            try
                            {
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // last resort to prevent exception from propagating from finalizer
            }
        }
    }
}
