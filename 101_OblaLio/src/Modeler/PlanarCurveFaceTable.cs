/*
 * Turns trimmed curves lying in one plane into flat bodies whose faces are the regions the curves
 * enclose. Create intersects the curves, splits them into edge tables and builds one body for each
 * table, keeping only bodies that have faces; each body holds one Lump with one Shell. The Shell
 * constructor does the work: it gathers the edges and vertices lying in the plane, sorts the
 * half-edges round each vertex, walks the directed edges into loops, and makes a one-loop Face for
 * each loop that bounds a region. Faces, edges and vertices are identified by their position in
 * the body's lists, which GetEdge and the Id properties read back. Edges and vertices share their
 * fin and half-edge lists with the builder, so those lists are complete only once the Shell
 * constructor has finished.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public class PlanarCurveFaceTable : IForeignBody
    {
        /// <summary>
        /// Also returns a circle centred on the middle of the curves' bounding box in the plane,
        /// with a radius equal to the mean of the box's two spans. Each edge table the
        /// intersections give becomes its own body.
        /// </summary>
        public static ICollection<PlanarCurveFaceTable> Create(IPlane plane, ICollection<ITrimmedCurve> curves, out ICircle outsideCircle)
        {
            ITrimmedCurve[] trimmedCurves = CollectionHelper.ToArray(curves);
            BoxUV box;
            CurveIntersectionTable curveInterTable = CurveIntersectionTable.CreatePlanar(plane, trimmedCurves, out box);
            ICollection<CurveEdgeTable> curveEdgeTables = CurveEdgeTable.Create(trimmedCurves, curveInterTable, null);
            // Example: a box spanning 4 in U and 2 in V gives a radius of (4 + 2) / 2 = 3, which
            // reaches past the box's corners, since its half-diagonal is about 2.24.
            var radius = (box.IntervalU.Span + box.IntervalV.Span) / 2.0;
            outsideCircle = new Circle(plane.Evaluate(box.Center).Point, plane.DirX, plane.DirY, radius);
            var bodies = new List<PlanarCurveFaceTable>();
            foreach (var curveEdgeTable in curveEdgeTables)
            {
                var body = new PlanarCurveFaceTable(plane, curveEdgeTable);
                // A table whose loops bound no region yields a body with no faces, and such bodies
                // are left out of the result.
                if(body.Faces.Count != 0) bodies.Add(body);
            }
            return bodies;
        }

        private readonly IPlane plane;
        private readonly Lump[] lumps;

        private PlanarCurveFaceTable(IPlane plane, CurveEdgeTable curveEdgeTable)
        {
            this.plane = plane;
            this.lumps = new[] { new Lump(this, curveEdgeTable) };
        }

        /// <summary>
        /// Bodies are told apart by reference in Equals, so they need no identifier.
        /// </summary>
        public string Id => string.Empty;

        public bool Equals(IForeignBody other)
            => ReferenceEquals(other, this);

        public ICollection<IForeignLump> Lumps
        {
            get { return this.lumps; }
            set { throw new System.NotImplementedException(); }
        }

        /// <summary>
        /// The id is the position of the edge in the order the Edges property lists them, which is
        /// how Edge builds its Id. int.Parse throws on text that is not a whole number, and an
        /// index past the last edge gives null.
        /// </summary>
        public Edge GetEdge(string id)
        {
            int index = int.Parse(id);
            foreach (var lump in lumps)
            foreach (var shell in lump.Shells)
            {
                // Example: with shells of 3 and 5 edges, id "4" skips the first shell (4 - 3 = 1)
                // and returns the second shell's edge at index 1.
                if (shell.Edges.Count <= index) index -= shell.Edges.Count;
                else return shell.Edges[index];
            }
            return null;
        }

        /// <summary>
        /// Builds a new list on each read, so Face.Id, which searches this list, costs a pass over
        /// every face of the body.
        /// </summary>
        public IList<Face> Faces
        {
            get
            {
                var faces = new List<Face>();
                foreach (var lump in lumps)
                foreach (var shell in lump.Shells)
                    faces.AddRange(shell.Faces);
                return faces;
            }
        }

        public IList<Edge> Edges
        {
            get
            {
                var edges = new List<Edge>();
                foreach (var lump in lumps)
                foreach (var shell in lump.Shells)
                    edges.AddRange(shell.Edges);
                return edges;
            }
        }

        public IList<Vertex> Vertices
        {
            get
            {
                var vertices = new List<Vertex>();
                foreach (var lump in lumps)
                foreach (var shell in lump.Shells)
                    vertices.AddRange(shell.Vertices);
                return vertices;
            }
        }

        /// <summary>
        /// The interface views wrap the freshly built lists, so they reflect the shells at the time
        /// of the call.
        /// </summary>
        ICollection<IForeignFace> IForeignBody.Faces
            => new CollectionConverter<Face, IForeignFace>(Faces);

        ICollection<IForeignEdge> IForeignBody.Edges
            => new CollectionConverter<Edge, IForeignEdge>(Edges);

        ICollection<IForeignVertex> IForeignBody.Vertices
            => new CollectionConverter<Vertex, IForeignVertex>(Vertices);

        /// <summary>
        /// Holds loops of directed edges, in which each pair is an edge and whether it is walked
        /// from its end to its start.
        /// </summary>
        public struct ProtoFace
        {
            private readonly List<List<Pair<Edge, bool>>> protoLoops;


            public ProtoFace(List<List<Pair<Edge, bool>>> protoLoops)
            {
                this.protoLoops = protoLoops;
            }

            public List<List<Pair<Edge, bool>>> ProtoLoops => protoLoops;
        }

        /// <summary>
        /// Always holds exactly one shell, built from the edge table when the lump is made.
        /// </summary>
        public class Lump : IForeignLump
        {
            private readonly PlanarCurveFaceTable table;
            private readonly Shell shell;

            public Lump(PlanarCurveFaceTable table, CurveEdgeTable edgeTables)
            {
                this.table = table;
                this.shell = new Shell(this, edgeTables);
            }

            public bool Equals(IForeignLump other)
                => ReferenceEquals(other, this);

            public PlanarCurveFaceTable Body => table;

            public ICollection<Shell> Shells => CollectionHelper.Collection(shell);

            ICollection<IForeignShell> IForeignLump.Shells
            {
                get { return CollectionHelper.Collection<IForeignShell>(this.shell); }
                set { throw new NotImplementedException(); }
            }

            IForeignBody IForeignLump.Body
            {
                get { return table; }
                set { throw new NotImplementedException(); }
            }
        }

        public class Shell : IForeignShell
        {
            private readonly Lump lump;
            private readonly Vertex[] vertices;
            private readonly Edge[] edges;
            private readonly Face[] faces;
            /// <summary>
            /// Maps each in-plane source curve to the edges built from it; it is filled during
            /// construction and read by nothing else in this class.
            /// </summary>
            private readonly MultiValueDictionary<ITrimmedCurve, Edge> curveToEdge;

            /// <summary>
            /// The edges and vertices of the table's curves that lie in the body's plane, and a face for
            /// each loop that bounds a region: the half-edges round each vertex are sorted, the directed
            /// edges are walked into loops, and the loop of the largest area (round the outside of the
            /// curves), the loops turning its way and the loops of no area bound no face.
            /// </summary>
            public Shell(Lump lump, CurveEdgeTable edgeTable)
            {
                this.lump = lump;
                IPlane plane = lump.Body.plane;
                Dictionary<Edge, List<Fin>> finLists;
                GetPlanarEdgesAndVertices(this, plane, edgeTable, out edges, out vertices, out finLists, out curveToEdge);
                // Sorting must come before the loop walk, because GetNextEdge takes the next
                // half-edge in this order. Vertices without half-edges are skipped, since the sort
                // reads the first one.
                foreach (var vertex in vertices)
                {
                    if (vertex.HalfEdges.Count != 0)
                        vertex.SortEdgesAroundVertex();
                }

                // Every directed edge lies on exactly one loop, so each edge is walked once in
                // each direction across all the loops.
                var protoLoops = new List<List<Pair<Edge, bool>>>(GetProtoLoops(edges));
                var areas = protoLoops.ConvertAll(protoLoop => GetSignedArea(protoLoop, plane));
                int outside = -1;
                // The first loop of the largest absolute area wins a tie. Example: a circle split
                // into two arcs gives two loops of areas +A and -A; the first one becomes the
                // outside and the other gets the face.
                for (int i = 0; i < areas.Count; i++)
                {
                    if (outside < 0 || Math.Abs(areas[i]) > Math.Abs(areas[outside]))
                        outside = i;
                }

                var faceList = new List<Face>();
                for (int i = 0; i < protoLoops.Count; i++)
                {
                    // The area is turned into a length before the zero test, so the tolerance
                    // compares like with like: an area of 1e-12 is tested as a length of 1e-6.
                    if (i == outside || Math.Sign(areas[i]) == Math.Sign(areas[outside]) || Accuracy.LengthIsZero(Math.Sqrt(Math.Abs(areas[i]))))
                        continue;
                    var loops = new List<Loop>();
                    var face = new Face(this, loops);
                    var fins = new List<Fin>();
                    // Each face gets exactly one loop, so a region with a hole inside it is not
                    // joined to that hole here.
                    var loop = new Loop(face, fins);
                    loops.Add(loop);
                    foreach (var pair in protoLoops[i])
                    {
                        var fin = new Fin(loop, pair.First, pair.Second);
                        fins.Add(fin);
                        // This list is the same object the Edge holds, so the new fin shows in
                        // Edge.Fins and gives Fin.Partner its other side.
                        finLists[pair.First].Add(fin);
                    }
                    faceList.Add(face);
                }
                faces = faceList.ToArray();
            }

            /// <summary>
            /// The area a loop of directed edges bounds, positive where it turns anticlockwise about the
            /// plane's normal; each edge is sampled at 16 points along its direction in the loop.
            /// </summary>
            private static double GetSignedArea(List<Pair<Edge, bool>> protoLoop, IPlane plane)
            {
                // Each edge gives 16 points, without the point where it ends, because that point
                // is where the next edge of the loop starts.
                const int samples = 16;
                var points = new List<Point3D>();
                foreach (var pair in protoLoop)
                {
                    ITrimmedCurve curve = pair.First.TrimmedCurve;
                    Interval interval = curve.Interval;
                    for (int i = 0; i < samples; i++)
                    {
                        // A reversed edge is sampled from t = 1 down to t = 1/16 and a forward one
                        // from 0 up to 15/16, so the points follow the loop's direction.
                        double t = pair.Second ? 1 - (double)i / samples : (double)i / samples;
                        points.Add(curve.Evaluate(interval.Start + t * interval.Span).Point);
                    }
                }
                Vector sum = Vector.Zero;
                // Sums the cross products of the triangles fanned out from the first point; half
                // the sum projected on the normal is the area enclosed by the polygon, whose sign
                // follows the direction of travel.
                for (int i = 1; i + 1 < points.Count; i++)
                    sum += Vector.Cross(points[i] - points[0], points[i + 1] - points[0]);
                // With fewer than three points the sum stays zero, so the loop counts as having no
                // area.
                return points.Count == 0 ? 0 : Vector.Dot(sum, plane.ProjectPointToSurface(points[0]).Normal) / 2;
            }

            public bool Equals(IForeignShell other)
                => ReferenceEquals(other, this);

            public IList<Face> Faces => faces;

            public IList<Edge> Edges => edges;

            public ICollection<Vertex> Vertices => vertices;

            public Lump Lump => lump;

            ICollection<IForeignFace> IForeignShell.Faces
            {
                get { return this.faces; }
                set { throw new NotImplementedException(); }
            }

            IForeignLump IForeignShell.Lump
            {
                get { return this.lump; }
                set { throw new NotImplementedException(); }
            }

            /// <summary>
            /// Each edge gives two directed pairs, one forward and one reversed, and each walk
            /// removes every pair of its loop, so the loop count equals the number of distinct
            /// cycles.
            /// </summary>
            private static IEnumerable<List<Pair<Edge, bool>>> GetProtoLoops(IEnumerable<Edge> edges)
            {
                var set = new Set<Pair<Edge, bool>>();
                foreach (var edge in edges)
                {
                    set.Add(new Pair<Edge, bool>(edge, false));
                    set.Add(new Pair<Edge, bool>(edge, true));
                }
                while (set.Count > 0)
                {
                    List<Pair<Edge, bool>> protoLoop = GetLoop(set.GetFirstMember());
                    set.RemoveRange(protoLoop);
                    // Rotate by one so that the last pair comes first
                    Pair<Edge, bool> pair = protoLoop[protoLoop.Count - 1];
                    protoLoop.RemoveAt(protoLoop.Count - 1);
                    protoLoop.Insert(0, pair);
                    // Only the starting fin changes; the loop keeps its cyclic order, so its area
                    // and the faces built from it are the same.
                    yield return protoLoop;
                }
            }

            /// <summary>
            /// Walks from a directed edge to the vertex where it arrives, takes the half-edge that
            /// follows the arriving one in that vertex's sorted order, and repeats until it is back
            /// at the starting pair.
            /// </summary>
            private static List<Pair<Edge, bool>> GetLoop(Pair<Edge, bool> start)
            {
                var pair = start;
                var result = new List<Pair<Edge, bool>>();
                while (result.Count == 0 || pair.First != start.First || pair.Second != start.Second)
                {
                    result.Add(pair);
                    // A reversed edge arrives at its start vertex and a forward edge arrives at
                    // its end vertex.
                    Vertex current = pair.Second ? pair.First.Start : pair.First.End;
                    if (current != null)
                    {
                        // The arriving half-edge has IsStart equal to the reversal flag, because a
                        // reversed edge reaches its own start.
                        HalfEdge edge = current.GetNextEdge(pair.First, pair.Second);
                        // A half-edge at its edge's start leaves along the edge's direction, so
                        // the next pair is forward; one at the end leaves against it and is
                        // reversed.
                        pair = new Pair<Edge, bool>(edge.Edge, !edge.IsStart);
                    }
                }
                return result;
            }

            /// <summary>
            /// Builds at most one Edge for each edge of the table, from the first of its proto
            /// edges that has a trimmed curve and lies in the plane; table edges without such a
            /// proto edge are dropped.
            /// </summary>
            private static void GetPlanarEdgesAndVertices(Shell shell, IPlane plane, CurveEdgeTable edgeTable, out Edge[] edges, out Vertex[] vertices, out Dictionary<Edge, List<Fin>> finLists, out MultiValueDictionary<ITrimmedCurve, Edge> curveToEdge)
            {
                var edgeList = new List<Edge>();
                var vertexMap = new Dictionary<CurveEdgeTable.Vertex, Vertex>();
                var vertexEdgeMap = new Dictionary<CurveEdgeTable.Vertex, List<HalfEdge>>();
                finLists = new Dictionary<Edge, List<Fin>>();
                curveToEdge = new MultiValueDictionary<ITrimmedCurve, Edge>();

                foreach (var edgeTableEdge in edgeTable.Edges)
                {
                    foreach (var protoEdge in edgeTableEdge.ProtoEdges)
                    {
                        // guarantees that we included the edge on the correct plane
                        if (!plane.ContainsCurve(protoEdge.SourceCurve)) continue;
                        // Proto edges without a trimmed curve have no geometry to sample or sort
                        // by, so they give no edge.
                        if (protoEdge.EdgeTrimmedCurve == null) continue;

                        Vertex edgeTableStartVertex = null;
                        Vertex edgeTableEndVertex = null;

                        // Table vertices are mapped once, so edges that meet at a table vertex
                        // share one Vertex and one half-edge list.
                        if (edgeTableEdge.Start != null)
                        {
                            if (!vertexMap.TryGetValue(edgeTableEdge.Start, out edgeTableStartVertex))
                            {
                                var halfEdges = new List<HalfEdge>();
                                edgeTableStartVertex = new Vertex(shell, edgeTableEdge.Start.Position, halfEdges);
                                vertexMap.Add(edgeTableEdge.Start, edgeTableStartVertex);
                                vertexEdgeMap.Add(edgeTableEdge.Start, halfEdges);
                            }
                        }
                        if (edgeTableEdge.End != null)
                        {
                            if (!vertexMap.TryGetValue(edgeTableEdge.End, out edgeTableEndVertex))
                            {
                                var halfEdges = new List<HalfEdge>();
                                edgeTableEndVertex = new Vertex(shell, edgeTableEdge.End.Position, halfEdges);
                                vertexMap.Add(edgeTableEdge.End, edgeTableEndVertex);
                                vertexEdgeMap.Add(edgeTableEdge.End, halfEdges);
                            }
                        }

                        // The edge keeps a copy of all the table edge's proto edges, including
                        // those that failed the plane test.
                        var protoEdges = new CurveEdgeTable.ProtoEdge[edgeTableEdge.ProtoEdges.Length];
                        edgeTableEdge.ProtoEdges.CopyTo(protoEdges, 0);
                        var fins = new List<Fin>();
                        Edge edge = new Edge(shell, edgeTableStartVertex, edgeTableEndVertex, protoEdges, fins);
                        curveToEdge.Add(protoEdge.SourceCurve, edge);
                        // The half-edge list in this map is the same object the Vertex holds, so
                        // these adds fill Vertex.HalfEdges.
                        if (edgeTableStartVertex != null)
                            vertexEdgeMap[edgeTableEdge.Start].Add(new HalfEdge(edge, true));
                        if (edgeTableEndVertex != null)
                            vertexEdgeMap[edgeTableEdge.End].Add(new HalfEdge(edge, false));
                        edgeList.Add(edge);
                        finLists.Add(edge, fins);
                        // Stops after the first matching proto edge so that each table edge is
                        // turned into an edge only once.
                        break;
                    }
                }

                edges = new Edge[edgeList.Count];
                edgeList.CopyTo(edges, 0);
                vertices = new Vertex[vertexMap.Count];
                // The vertices come out in the order the dictionary lists its values, which is the
                // order the Id properties then use.
                vertexMap.Values.CopyTo(vertices, 0);
            }
        }

        public class Face : IForeignFace
        {
            private readonly Shell shell;
            private readonly List<Loop> loops;

            public Face(Shell shell, List<Loop> loops)
            {
                this.shell = shell;
                this.loops = loops;
            }

            /// <summary>
            /// The Id is the face's position in the body's Faces list, found by a search over that
            /// list on each call.
            /// </summary>
            public string Id => shell.Lump.Body.Faces.IndexOf(this).ToString();

            public bool Equals(IForeignFace other)
                => ReferenceEquals(other, this);

            public Shell Shell => shell;

            public ICollection<Loop> Loops => loops;

            IForeignBody IForeignFace.Body => shell.Lump.Body;

            IForeignShell IForeignFace.Shell
            {
                get { return this.shell; }
                set { throw new NotImplementedException(); }
            }

            public ISurface Surface
            {
                get { return this.shell.Lump.Body.plane; }
                set { throw new NotImplementedException(); }
            }

            ICollection<IForeignLoop> IForeignFace.Loops
            {
                get { return new CollectionConverter<Loop, IForeignLoop>(Loops); }
                set { throw new NotImplementedException(); }
            }

            /// <summary>
            /// A set is used so that an edge walked in both directions by this face's loop is
            /// listed once.
            /// </summary>
            ICollection<IForeignEdge> IForeignFace.Edges
            {
                get 
                { 
                    var set = new Set<IForeignEdge>();
                    foreach (var loop in Loops)
                    foreach (var fin in loop.Fins)
                        set.Add(fin.Edge);
                    return set;
                }
            }

            public bool IsReversed
            {
                get { return false; }
                set { throw new NotImplementedException(); }
            }

            /// <summary>
            /// No colour is given for faces of this body.
            /// </summary>
            public int RGB => -1;
        }

        public class Loop : IForeignLoop
        {
            private readonly Face face;
            private readonly List<Fin> fins;

            public Loop(Face face, List<Fin> fins)
            {
                this.face = face;
                this.fins = fins;
            }

            public bool Equals(IForeignLoop other)
                => ReferenceEquals(other, this);

            public Face Face => face;
            /// <summary>
            /// Callers get a read-only view, so a loop's fins can only be set by the Shell
            /// constructor.
            /// </summary>
            public IList<Fin> Fins => fins.AsReadOnly();
            public ICollection<Edge> Edges
            {
                get
                { 
                    var set = new Set<Edge>();
                    foreach (var fin in fins)
                        set.Add(fin.Edge);
                    return set;
                }
            }

            IForeignBody IForeignLoop.Body => face.Shell.Lump.Body;

            IForeignFace IForeignLoop.Face
            {
                get { return this.face; }
                set { throw new NotImplementedException(); }
            }

            ICollection<IForeignFin> IForeignLoop.Fins
            {
                get { return new CollectionConverter<Fin, IForeignFin>(Fins); }
                set { throw new NotImplementedException(); }
            }

            /// <summary>
            /// The edges are gathered into a set first, so each appears once even when the loop
            /// passes it twice.
            /// </summary>
            ICollection<IForeignEdge> IForeignLoop.Edges => new CollectionConverter<Edge, IForeignEdge>(Edges);
        }

        public class Fin : IForeignFin
        {
            private readonly Loop loop;
            private readonly Edge edge;
            private readonly bool isReversed;

            public Fin(Loop loop, Edge edge, bool isReversed)
            {
                this.loop = loop;
                this.edge = edge;
                this.isReversed = isReversed;
            }

            public bool Equals(IForeignFin other)
                => ReferenceEquals(other, this);

            public Loop Loop => loop;
            public Edge Edge => edge;

            IForeignBody IForeignFin.Body => this.loop.Face.Shell.Lump.Body;

            IForeignLoop IForeignFin.Loop
            {
                get { return this.loop; }
                set { throw new NotImplementedException(); }
            }

            IForeignFace IForeignFin.Face => this.loop.Face;

            IForeignEdge IForeignFin.Edge
            {
                get { return this.edge; }
                set { throw new NotImplementedException(); }
            }

            IForeignFin IForeignFin.Previous
            {
                // Wraps around the loop: with four fins, the fin at index 0 has the fin at index
                // (0 - 1 + 4) % 4 = 3 as its previous one.
                get { var fins = loop.Fins; return fins[(fins.IndexOf(this) - 1 + fins.Count) % fins.Count]; }
                set { throw new NotImplementedException(); }
            }

            IForeignFin IForeignFin.Next
            {
                // Wraps around the loop the same way: the last fin's next one is the fin at index
                // 0.
                get { var fins = loop.Fins; return fins[(fins.IndexOf(this) + 1) % fins.Count]; }
                set { throw new NotImplementedException(); }
            }

            /// <summary>
            /// Gives the first other fin on the same edge, or null when this fin is the edge's only
            /// one.
            /// </summary>
            IForeignFin IForeignFin.Partner
            {
                get
                {
                    foreach (var fin in this.edge.Fins)
                        if (!ReferenceEquals(fin, this))
                            return fin;
                    return null;
                }
                set { throw new NotImplementedException(); }
            }

            public bool IsReversed
            {
                get { return this.isReversed; }
                set { throw new NotImplementedException(); }
            }

            public ITrimmedCurve Trimmed2dCurve
            {
                get { return null; }
                set { throw new NotImplementedException(); }
            }
        }

        /// <summary>
        /// A vertex's view of an edge: IsStart is true where the vertex is the edge's start.
        /// </summary>
        public struct HalfEdge
        {
            private readonly Edge edge;
            private readonly bool isStart;

            public HalfEdge(Edge edge, bool isStart)
            {
                this.edge = edge;
                this.isStart = isStart;
            }

            public Edge Edge => edge;
            /// <summary>
            /// As a struct it compares by both fields, which lets Vertex.GetNextEdge find a
            /// half-edge with a newly made value.
            /// </summary>
            public bool IsStart => isStart;
        }

        public class Edge : IForeignEdge
        {
            private readonly Shell shell;
            private readonly Vertex start;
            private readonly Vertex end;
            private readonly CurveEdgeTable.ProtoEdge[] protoEdges;
            private readonly List<Fin> fins;

            internal Edge(Shell shell, Vertex start, Vertex end, CurveEdgeTable.ProtoEdge[] protoEdges, List<Fin> fins)
            {
                this.shell = shell;
                this.start = start;
                this.end = end;
                this.protoEdges = protoEdges;
                this.fins = fins;
            }

            public bool IsReversed => false;
            /// <summary>
            /// This is the list the Shell constructor adds fins to, so it is empty for edges of
            /// loops that bound no face.
            /// </summary>
            public ICollection<Fin> Fins => fins.AsReadOnly();
            ICollection<IForeignFin> IForeignEdge.Fins => new CollectionConverter<Fin, IForeignFin>(fins.AsReadOnly());
            /// <summary>
            /// The geometry comes from the first proto edge kept by the edge.
            /// </summary>
            public ITrimmedCurve TrimmedCurve
            {
                get { return protoEdges[0].EdgeTrimmedCurve; }
                set { throw new System.NotImplementedException(); }
            }

            IForeignVertex IForeignEdge.Start
            {
                get { return this.Start; }
                set { throw new NotImplementedException(); }
            }

            IForeignVertex IForeignEdge.End
            {
                get { return this.End; }
                set { throw new NotImplementedException(); }
            }

            public Point3D StartPoint { get { return this.Start.Position; } }
            public Point3D EndPoint { get { return this.End.Position; } }
            public void AddFin(IForeignFin fin) { throw new System.NotImplementedException(); }

            public Vertex Start => start;
            public Vertex End => end;
            internal CurveEdgeTable.ProtoEdge[] ProtoEdges => protoEdges;

            /// <summary>
            /// The Id is the edge's position in the body's Edges list; GetEdge turns it back into
            /// the edge.
            /// </summary>
            string IForeignTopology.Id => shell.Lump.Body.Edges.IndexOf(this).ToString();
            /// <summary>
            /// Two edges are equal when their positions match, which GetEdge's numbering makes
            /// unique within a body.
            /// </summary>
            public bool Equals(IForeignEdge other)
                => ((IForeignTopology) this).Id == other.Id;
            /// <summary>
            /// Each entry pairs a proto edge's source curve with its interval, one for every proto
            /// edge the edge keeps.
            /// </summary>
            public ICollection<Pair<ITrimmedCurve, Interval>> SourceCurves => 
                CollectionHelper.ConvertAll(protoEdges, p=>new Pair<ITrimmedCurve, Interval>(p.SourceCurve, p.Interval));
            public bool IsSoft => false;
        }

        public class Vertex : IForeignVertex
        {
            private readonly Shell shell;
            private readonly Point3D position;
            private readonly List<HalfEdge> halfEdges;

            internal Vertex(Shell shell, Point3D position, List<HalfEdge> halfEdges)
            {
                this.shell = shell;
                this.position = position;
                this.halfEdges = halfEdges;
            }

            public Point3D Position
            {
                get { return position; }
                set { throw new NotImplementedException(); }
            }

            /// <summary>
            /// Holds one entry for every edge end at this vertex, in the order set by
            /// SortEdgesAroundVertex.
            /// </summary>
            public List<HalfEdge> HalfEdges => halfEdges;

            string IForeignTopology.Id => shell.Lump.Body.Vertices.IndexOf(this).ToString();

            public bool Equals(IForeignVertex other)
                => ((IForeignTopology) this).Id == other.Id;

            /// <summary>
            /// Vertices of this body carry no tolerance of their own.
            /// </summary>
            public double Tolerance => 0;

            //Arbitrarily ordered half-edges to sorted form, by angle and then by curvature.
            internal void SortEdgesAroundVertex()
            {
                // Angles are measured in the plane about its normal, with the first half-edge's
                // outgoing tangent as zero.
                var normal = this.shell.Lump.Body.plane.ProjectPointToSurface(position).Normal;
                var list = new List<ICurveEvaluation>();
                foreach (var halfEdge in this.halfEdges)
                {
                    list.Add(EvaluateOutward(halfEdge));
                }
                var dir0 = list[0].Tangent;
                var dir1 = Vector.Cross(normal, dir0).Direction;
                var populatedList = new List<Pair<double, List<Pair<double, HalfEdge>>>>();
                for (int i = 0; i < this.halfEdges.Count; i++)
                {
                    var item = this.halfEdges[i];
                    var evalItem = list[i];
                    // Atan2 of the tangent's components along dir1 and dir0 gives the angle from
                    // the first half-edge, which is then brought into 0 to 2 pi.
                    double angle = Math.Atan2(Vector.Dot(dir1, evalItem.Tangent), Vector.Dot(dir0, evalItem.Tangent));
                    if (angle < 0) angle = Math.PI * 2 + angle;
                    // Negating the angle makes the ascending sort run clockwise about the normal.
                    // Example: tangents at 0, 90 and 180 degrees give 0, -pi/2 and -pi, which sort
                    // as 180, 90, 0.
                    angle = -angle;
                    var dir2 = Vector.Cross(normal, evalItem.Tangent).Direction;
                    // Half-edges that leave at the same angle are ordered by how they bend: the
                    // second derivative's part along normal x tangent (the left side) makes the
                    // value negative for curves turning left, so these sort first.
                    var curvature = -evalItem.Curvature * Vector.Dot(evalItem.Derivative2.Direction, dir2);
                    var found = false;
                    // Each half-edge joins the first group whose angle matches its own, compared
                    // to the angle that started the group.
                    foreach (var pair in populatedList)
                    {
                        if (AngleHelper.EqualClampedAngles(pair.First, angle))
                        {
                            pair.Second.Add(new Pair<double, HalfEdge>(curvature, item));
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                        populatedList.Add(new Pair<double, List<Pair<double, HalfEdge>>>(angle, new List<Pair<double, HalfEdge>>()
                        { new Pair<double, HalfEdge>(curvature, item) }));
                }
                //sort primary by angle
                populatedList.Sort(Pair<double, List<Pair<double, HalfEdge>>>.CompareOnFirst);
                //sort secondary by curvature
                this.halfEdges.Clear();
                // Groups go out in angle order, and within a group by the bending value, to form
                // the new half-edge order.
                foreach (var pair in populatedList)
                {
                    pair.Second.Sort(Pair<double, HalfEdge>.CompareOnFirst);
                    foreach (var tuple in pair.Second)
                    {
                        this.halfEdges.Add(tuple.Second);
                    }
                }
            }

            /// <summary>
            /// Gives the half-edge that follows the given one in clockwise order round this vertex,
            /// which is the turn GetLoop takes. When the half-edge is not found, a default HalfEdge
            /// with no edge is returned.
            /// </summary>
            public HalfEdge GetNextEdge(Edge edge, bool isStart)
            {
                int index = halfEdges.IndexOf(new HalfEdge(edge, isStart));
                // Example: with three half-edges, the one at index 2 is followed by (2 + 1) % 3 =
                // 0.
                if (index == -1) return new HalfEdge();
                return halfEdges[(index + 1) % halfEdges.Count];
            }

            /// <summary>
            /// Gives the curve's evaluation at the end where the half-edge sits, with its tangent
            /// pointing away from the vertex along the curve.
            /// </summary>
            public static ICurveEvaluation EvaluateOutward(HalfEdge edge)
            {
                var curve = edge.Edge.ProtoEdges[0].EdgeTrimmedCurve;
                var parameter = edge.IsStart ? curve.Interval.Start : curve.Interval.End;
                var evaluation = curve.Evaluate(parameter);
                // At the end of the curve the first derivative is negated so it points back along
                // the curve; the second derivative loses its part along the tangent, so only the
                // bending across the curve is left for the sort.
                if (!edge.IsStart)
                    return new CurveEvaluation(evaluation.Param, evaluation.Point, -evaluation.Derivative, evaluation.Derivative2 - evaluation.Derivative2.GetComponent(evaluation.Tangent));
                return evaluation;
            }
        }
    }

}
