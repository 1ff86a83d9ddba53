/*
 * Converts a polyface mesh into OblaLio geometry in one of two ways. The mesh is read through
 * IPolyFaceMeshDescriptor as faces of up to four one-based vertex indices. ImportAsSketchCurves
 * turns each visible face edge into a line segment and each single-vertex face into a point, skips
 * edges already recorded, and then makes a sketch curve from each. ImportAsSolid maps edges to
 * faces, groups edge-connected faces into shells with NormalFindShellsAndOrientEdges, and walks
 * each shell breadth-first with FindCoedgeLoops so that neighbouring faces run in matching
 * directions. It then builds, imports and saves one body per shell into a temporary file. The maps
 * are thread-static scratch state, allocated on first use and cleared on entry and exit, so the
 * private helpers only work inside ImportAsSolid after its maps are filled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.TranslatorUtilities
{
    /// <summary>
    /// Helper class to import polyface mesh data into OblaLio.
    /// </summary>
    public static class PolyFaceMeshImporter
    {
        // Edges are tested only in one direction for speed reasons.
        // If a shared edge exists in opposing directions this could
        // be considered non-manifold geometry.
        [ThreadStatic()]
        private static MultiValueDictionary<IPolyFaceMeshEdge, int> edgeToFacesMap;
        // oriented edges map. First object is the Edge number, second is the oriented edge
        [ThreadStatic()]
        private static DoubleKeyDictionary<int, IPolyFaceMeshEdge> orientedEdgesMap;
        // vertex map to keep track of added vertices, to reduce the amount of work for SketchCurves
        [ThreadStatic()]
        private static Dictionary<int, bool> vertexMap;
        // Data used in FindShellsAndOrientEdges as scratchpad during algorithm
        // connectedFacesMap[faceId] == shellId
        [ThreadStatic()]
        private static TwoWayDictionary<int, int> connectedFacesMap;
        // faceToEdgesMap[faceId] -> IPolyFaceMeshEdge's
        [ThreadStatic()]
        private static MultiValueDictionary<int, IPolyFaceMeshEdge> faceToEdgesMap;
        // trimmed curves, cached for improved performance
        [ThreadStatic()]
        private static IList<ITrimmedCurve> trimmedCurves;

        /// <summary>
        /// Vertex positions for each edge of a face, indexed as pairing[n - 2, edge, end], where n
        /// + 1 is the face's vertex count. Row 0 serves triangles with edges 0→1, 1→2 and 2→0, plus
        /// a -1 padding entry that the loops never reach. Row 1 serves quads, with edges 0→1
        /// through 3→0. Entry i always starts at vertex i, so edge i doubles as a fin index, which
        /// the Next/Previous linking in ImportAsSolid relies on.
        /// </summary>
        private static readonly int[,,] pairing = { { { 0, 1 }, { 1, 2 }, { 2, 0 }, { -1, -1 } },
                                                    { { 0, 1 }, { 1, 2 }, { 2, 3 }, { 3, 0 } } };

        // buffers used in FindShellsAndOrientEdges
        [ThreadStatic()]
        private static int[] faceidx;

        // index numbers are one based
        [ThreadStatic()]
        private static bool[] visibility;

        /// <summary>
        /// Records the oriented edge loop of one face in faceToEdgesMap and returns the
        /// neighbouring faces reached through its edges, which gives ImportAsSolid the next
        /// frontier of its walk. A face that already has recorded edges yields an empty collection,
        /// which is how visited faces are recognised. A new face with no neighbours also yields an
        /// empty list. Only faces that passed the n &gt;= 2 check are ever put in a shell, so the
        /// pairing row n - 2 is never negative here.
        /// </summary>
        private static ICollection<int> FindCoedgeLoops(int faceId, IPolyFaceMeshDescriptor descriptor)
        {
            if (faceToEdgesMap.ContainsKey(faceId))
            {
                return EmptyCollection<int>.Default;
            }
            // FindShellsAndOrientEdges assumes that the polygons have been
            // oriented so they go round in a consistent direction, so
            // just need to fin edges
            int n;
            // Get the face data
            PolyFaceMeshReader.GetFaceDefinition(descriptor, faceId, ref faceidx, out n);
            List<IPolyFaceMeshEdge> edges = new List<IPolyFaceMeshEdge>();
            // n + 1 edges for n + 1 vertices: 3 for a triangle (n = 2), 4 for a quad (n = 3).
            for (int i = 0; i < n + 1; ++i)
            {
                edges.Add(new PolyFaceMeshEdge(faceidx[pairing[n - 2, i, 0]], faceidx[pairing[n - 2, i, 1]]));
            }
            // Find the first edge that matches an edge already recorded for a visited neighbour.
            // Faces not yet visited have no recorded edges and are passed over, so the first face
            // of a shell finds nothing and keeps its file order.
            IPolyFaceMeshEdge sharedEdge = null;
            foreach (var edge in edges)
            {
                IEnumerable<int> neighbouringFaces = edgeToFacesMap.GetValues(edge);
                foreach (var neighbouringFace in neighbouringFaces)
                {
                    if (neighbouringFace == faceId)
                    { continue; }
                    var otherEdges = faceToEdgesMap.GetValues(neighbouringFace);
                    if (otherEdges.Count > 0)
                    {
                        foreach (var otherEdge in otherEdges)
                        {
                            if (otherEdge.Equals(edge))
                            {
                                sharedEdge = otherEdge;
                                break;
                            }
                        }
                    }
                    if (sharedEdge != null)
                    { break; }
                }
                if (sharedEdge != null)
                { break; }
            }
            // When both faces start the shared edge at the same vertex, they run the same way
            // along it. Each edge is then flipped and the list reversed, so this face walks its
            // loop the other way. Only this first shared edge is compared; other neighbours are
            // not checked.
            if (sharedEdge != null)
            {
                bool isFlipped = false;
                foreach (var edge in edges)
                {
                    if (edge.Equals(sharedEdge) &&
                        edge.V0 == sharedEdge.V0)
                    {
                        isFlipped = true;
                        break;
                    }
                }
                if (isFlipped)
                {
                    foreach (var edge in edges) { edge.Flip(); }
                    edges.Reverse();
                }
            }
            // Recording the edges also marks the face as visited for the check at the top.
            faceToEdgesMap.AddRange(faceId, edges);
            var newLoopFaces = new List<int>();
            // A neighbour that shares several edges is listed once per edge; the caller removes
            // duplicates within each frontier.
            foreach (var edge in edges)
            {
                // Add this face to the neighbouring connected faces
                ICollection<int> connections = edgeToFacesMap.GetValues(edge);
                if (connections.Count != 0)
                {
                    foreach (var connection in connections)
                    {
                        if (connection != faceId)
                        {
                            newLoopFaces.Add(connection);
                        }
                    }
                }
            }
            return newLoopFaces;
        }

        // This routine finds the shells for the given mesh, and also orients the overlayed edges data, so that we know what PolyFace indices they belong to, and in the appropriate order
        private static void NormalFindShellsAndOrientEdges(IPolyFaceMeshDescriptor descriptor, int faceId, ref int lastShellId)
        {
            // A face already in connectedFacesMap keeps the shell it has.
            if (connectedFacesMap.ContainsKey(faceId))
            {
                return;
            }
            int n;
            // Get the face data
            PolyFaceMeshReader.GetFaceDefinition(descriptor, faceId, ref faceidx, out n);
            // Faces with fewer than three vertices get no shell, so no later pass over shells sees
            // them.
            if (n < 2)
            { return; }
            List<IPolyFaceMeshEdge> myEdges = new List<IPolyFaceMeshEdge>();
            // The first time a vertex pair is met, the direction in which this face runs along it
            // is stored in orientedEdgesMap. Later faces reuse that stored edge, and ImportAsSolid
            // compares each face's direction against it to decide whether a fin is reversed.
            for (int i = 0; i < n + 1; ++i)
            {
                int idx0 = faceidx[pairing[n - 2, i, 0]];
                int idx1 = faceidx[pairing[n - 2, i, 1]];
                IPolyFaceMeshEdge orientedEdge = null;
                if (orientedEdgesMap.ContainsKeys(idx0, idx1))
                {
                    orientedEdge = orientedEdgesMap[idx0, idx1];
                }
                else
                {
                    orientedEdge = new PolyFaceMeshEdge(idx0, idx1);
                    orientedEdgesMap[orientedEdge.V0, orientedEdge.V1] = orientedEdge;
                }
                myEdges.Add(orientedEdge);
            }

            // Collect the distinct shells that already hold a face sharing an edge with this one.
            List<int> neighbouringShellIds = new List<int>();
            foreach (var edge in myEdges)
            {
                IEnumerable<int> neighbouringFaces = edgeToFacesMap.GetValues(edge);
                foreach (int neighbourFace in neighbouringFaces)
                {
                    int shellId;
                    if (neighbourFace != faceId && connectedFacesMap.TryGetValue(neighbourFace, out shellId))
                    {
                        if (!neighbouringShellIds.Contains(shellId))
                        {
                            neighbouringShellIds.Add(shellId);
                        }
                    }
                }
            }
            // No neighbour has a shell yet, so this face starts a new shell with the next id.
            if (neighbouringShellIds.Count == 0)
            {
                connectedFacesMap.Add(faceId, lastShellId);
                ++lastShellId;
            }
            else
            {
                // This face bridges all these shells, so they merge into the lowest id. Example:
                // with face 2 in shell 0 and face 7 in shell 1, a face touching both yields [1,
                // 0], which sorts to [0, 1]. Face 7 is re-added under shell 0, the new face joins
                // shell 0, and id 1 is left with no faces.
                neighbouringShellIds.Sort();
                int finalShellId = neighbouringShellIds[0];
                for (int i = 1; i < neighbouringShellIds.Count; ++i)
                {
                    // The keys are copied to a new list first, because the loop adds entries to
                    // the same map it reads them from.
                    foreach (var faceIndex in new List<int>(connectedFacesMap.GetKeys(neighbouringShellIds[i])))
                    {
                        connectedFacesMap.Add(faceIndex, finalShellId);
                    }
                }
                connectedFacesMap.Add(faceId, finalShellId);
            }
        }

        /// <summary>
        /// Adds one line segment between two zero-based vertices to curves and records the edge in
        /// edgeMap, unless an edge under these keys is already recorded. An edge whose endpoints
        /// lie within zero length gets neither a curve nor a record, so a later repeat of it is
        /// measured again and dropped again.
        /// </summary>
        private static void TryAddTrimmedCurve(DoubleKeyDictionary<int, IPolyFaceMeshEdge> edgeMap, int v0, int v1,
                                               IPolyFaceMeshDescriptor descriptor, IList<ITrimmedCurve> curves)
        {
            if (edgeMap.ContainsKeys(v0, v1)) { return; } // Avoid overlaying curves
            // File has one based indexing.
            double[] data = new double[3];
            // One scratch array serves both reads, because each point is built before the next
            // read overwrites it.
            descriptor.GetVertexDef(v0, out data[0], out data[1], out data[2]);
            Point3D p0 = new Point3D(data[0], data[1], data[2]);
            descriptor.GetVertexDef(v1, out data[0], out data[1], out data[2]);
            Point3D p1 = new Point3D(data[0], data[1], data[2]);
            if (!Accuracy.LengthIsZero(Point3D.GetDistanceOfTwoPoints(p0, p1)))
            {
                IPolyFaceMeshEdge e = new PolyFaceMeshEdge(v0, v1);
                edgeMap[e.V0, e.V1] = e;
                curves.Add(new LineSegment(p0, p1));
            }
        }

        /// <summary>
        /// Imports the supplied polyface mesh information into the part as sketch curves.
        /// </summary>
        /// <param name="descriptor">The <see cref="IPolyFaceMeshDescriptor"/>.</param>
        /// <param name="parent">The parent ISketchCurveContainer of the resulting sketch curves.</param>
        /// <param name="currentLayer">The currently active layer of the part.</param>
        /// <param name="overrideColor">Optional overwrite for the curve's color.</param>
        /// <param name="overrideLineStyle">Optional overwrite for the curve's line style.</param>
        /// <param name="overrideLineWeight">Optional overwrite for the curve's line weight.</param>
        public static void ImportAsSketchCurves(IPolyFaceMeshDescriptor descriptor, ISketchCurveContainer parent, ILayer currentLayer, Color? overrideColor, ILineStyle overrideLineStyle, LineWeight overrideLineWeight)
        {
            // Missing input ends the import without creating anything or raising an error.
            if (currentLayer == null || descriptor == null || parent == null) { return; }
            try
            {
                // ThreadStatic field initializers run on only one thread, so each thread allocates
                // its buffers here on first use. The collections are then cleared before this
                // import fills them.
                if (faceidx == null)
                { faceidx = new int[4]; }
                if (visibility == null)
                { visibility = new bool[4]; }
                if (trimmedCurves == null)
                { trimmedCurves = new List<ITrimmedCurve>(); }
                trimmedCurves.Clear();
                if (vertexMap == null)
                { vertexMap = new Dictionary<int, bool>(); }
                vertexMap.Clear();
                if (orientedEdgesMap == null)
                { orientedEdgesMap = new DoubleKeyDictionary<int, IPolyFaceMeshEdge>(); }
                orientedEdgesMap.Clear();

                double[] v = new double[3];
                // Each face gives four signed one-based vertex indices. The sign marks whether the
                // edge leaving that vertex is visible, and 0 marks an unused slot, so a face has
                // between one and four vertices.
                for (int i = 0; i < descriptor.GetNumFaces(); i++)
                {
                    descriptor.GetFaceDef(i, out faceidx[0], out faceidx[1], out faceidx[2], out faceidx[3]);
                    for (int j = 0; j < 4; j++)
                    {
                        visibility[j] = faceidx[j] > 0;
                        faceidx[j] = Math.Abs(faceidx[j]);
                    }
                    // Walk edges j→j+1 up to the first unused slot. Example: indices (1, -2, 3, 0)
                    // give visibility (true, false, true, false) and vertices (1, 2, 3, 0). At j =
                    // 0 zero-based edge 0-1 is added, and j = 1 is hidden. At j = 2 the next slot
                    // is empty, so the visible closing edge 2-0 is added and the loop stops.
                    for (int j = 0; j < 3; j++)
                    {
                        if (faceidx[j] == 0) { break; } // Actually not a 0 index though.
                        // Slot j is the face's last vertex. If its edge is visible, the closing
                        // edge back to vertex 0 is added; for a face of a single vertex, a point
                        // curve is added instead.
                        if (faceidx[j + 1] == 0)
                        {
                            if (!visibility[j]) { break; }
                            if (j > 0)
                            {
                                // File has one based indexing.
                                int v0 = faceidx[j] - 1;
                                int v1 = faceidx[0] - 1;
                                TryAddTrimmedCurve(orientedEdgesMap, v0, v1, descriptor, trimmedCurves);
                                break;
                            }
                            int vertexIndex = faceidx[0] - 1;
                            // vertexMap keeps a vertex shared by several single-vertex faces from
                            // producing more than one point.
                            if (vertexMap.ContainsKey(vertexIndex)) { break; }
                            descriptor.GetVertexDef(vertexIndex, out v[0], out v[1], out v[2]);
                            vertexMap.Add(vertexIndex, true);
                            trimmedCurves.Add(TrimmedCurve.Create(new PointGeometryCurve(new Point3D(v[0], v[1], v[2]))));
                            break;
                        }
                        if (visibility[j])
                        {
                            // File has one based indexing.
                            int v0 = faceidx[j] - 1;
                            int v1 = faceidx[j + 1] - 1;
                            TryAddTrimmedCurve(orientedEdgesMap, v0, v1, descriptor, trimmedCurves);
                        }
                    }
                    // A quad's closing edge, from the fourth vertex back to the first, is handled
                    // here because the loop above stops at j = 2.
                    if ((faceidx[3] != 0) && visibility[3])
                    {
                        int v0 = faceidx[3] - 1;
                        int v1 = faceidx[0] - 1;
                        TryAddTrimmedCurve(orientedEdgesMap, v0, v1, descriptor, trimmedCurves);
                    }
                }

                // Sketch curves are created only after every face has been read, from the
                // collected list.
                var info = new SketchCurveCreationInfo(parent, currentLayer, overrideColor, overrideLineStyle, overrideLineWeight);
                foreach (var curve in trimmedCurves)
                {
                    SketchCurve.CreateComplete(info, curve);
                }
            }
            finally
            {
                // Clearing in finally leaves nothing from this import for the next call on this
                // thread, even when sketch creation throws.
                if (trimmedCurves != null)
                { trimmedCurves.Clear(); }
                if (vertexMap != null)
                { vertexMap.Clear(); }
                if (orientedEdgesMap != null)
                { orientedEdgesMap.Clear(); }
            }
        }

        /// <summary>
        /// Imports the supplied polyface mesh information as solid bodies into the part.
        /// </summary>
        /// <param name="parent">The part where the solids are to be imported.</param>
        /// <param name="descriptor">The <see cref="IPolyFaceMeshDescriptor"/>.</param>
        /// <param name="currentLayer">The currently active layer of the part.</param>
        /// <param name="overrideColor">Optional overwrite for the solid color.</param>
        /// <returns>Temporary Acis file name, if successful.</returns>
        public static string ImportAsSolid(IPart parent, IPolyFaceMeshDescriptor descriptor, ILayer currentLayer, Color? overrideColor)
        {
            // result stays null unless SaveBody succeeds. An out-of-memory failure is logged and
            // not rethrown; other exceptions propagate after the finally block clears the maps.
            string result = null;
            try
            {
                // Read once, before building. It decides whether interior edges of each imported
                // body are merged away.
                bool improveBodies = UserSettings.Default.FileSettings.ImportProcessing.ImproveImportedBodies;
                if (faceidx == null)
                {
                    faceidx = new int[4];
                }

                // Edges are tested only in one direction for speed reasons.
                // If a shared edge exists in opposing directions this could
                // be considered non-manifold geometry.
                if (edgeToFacesMap == null)
                {
                    edgeToFacesMap = new MultiValueDictionary<IPolyFaceMeshEdge, int>();
                }
                edgeToFacesMap.Clear();

                // oriented edges map. First object is the Edge number, second is the oriented edge
                if (orientedEdgesMap == null)
                {
                    orientedEdgesMap = new DoubleKeyDictionary<int, IPolyFaceMeshEdge>();
                }
                orientedEdgesMap.Clear();

                // keeps track of which faces are in which shells
                // key is the face ID, value is the shell ID
                if (connectedFacesMap == null)
                {
                    connectedFacesMap = new TwoWayDictionary<int, int>(TwoWayDictionaryType.OneToMany);
                }
                connectedFacesMap.Clear();

                if (faceToEdgesMap == null)
                {
                    faceToEdgesMap = new MultiValueDictionary<int, IPolyFaceMeshEdge>();
                }
                faceToEdgesMap.Clear();

                int numFaces = descriptor.GetNumFaces();

                // Pass one maps every edge of every face with three or more vertices to the faces
                // that use it. Both helpers depend on this map being complete before they run.
                for (int i = 0; i < numFaces; i++)
                {
                    int n;

                    // Get the face data
                    PolyFaceMeshReader.GetFaceDefinition(descriptor, i, ref faceidx, out n);
                    if (n < 2) { continue; } // Possible that only single rounded vertices exists in file.

                    for (int j = 0; j < n + 1; ++j)
                    {
                        IPolyFaceMeshEdge edge = new PolyFaceMeshEdge(faceidx[pairing[n - 2, j, 0]],
                                                                      faceidx[pairing[n - 2, j, 1]]);
                        // A face is added once per edge, so an edge shared by two faces lists
                        // both.
                        edgeToFacesMap.Add(edge, i);
                    }
                }

                // Pass two assigns each face to a shell of edge-connected faces, with shell ids
                // starting at 0.
                int lastShellId = 0;
                for (int i = 0; i < numFaces; ++i)
                {
                    // Find out all the connectivity of the mesh
                    NormalFindShellsAndOrientEdges(descriptor, i, ref lastShellId);
                }

                // Find coedges from "not connected" shells
                var uniqueShellIds = connectedFacesMap.UniqueValues;
                // Pass three walks each shell breadth-first from one face, so each face is
                // oriented against a face visited earlier. The walk ends when shellCandidatesCount
                // reaches zero or a frontier yields no new faces.
                foreach (var shellId in uniqueShellIds)
                {
                    var currentShellFaceIds = connectedFacesMap.GetKeys(shellId);
                    // A shell id emptied by a merge has no faces and is skipped.
                    if (currentShellFaceIds.Count == 0) { continue; }
                    int firstId = CollectionHelper.GetFirstMember(currentShellFaceIds);
                    // The count drops only when FindCoedgeLoops returns neighbours, not for every
                    // face it records.
                    int shellCandidatesCount = currentShellFaceIds.Count; // -1 when route was found properly
                    ICollection<int> currentLoop = FindCoedgeLoops(firstId, descriptor);
                    if (currentLoop.Count > 0)
                    {
                        shellCandidatesCount--;
                    }
                    while (shellCandidatesCount > 0 && currentLoop.Count > 0)
                    {
                        List<int> nextLoop = new List<int>();
                        foreach (var index in currentLoop)
                        {
                            ICollection<int> newLoop = FindCoedgeLoops(index, descriptor);
                            if (newLoop.Count > 0)
                            {
                                shellCandidatesCount--;
                            }
                            foreach (var newFace in newLoop)
                            {
                                // Duplicates within one frontier are dropped here; faces already
                                // visited return empty from FindCoedgeLoops in the next round.
                                if (!nextLoop.Contains(newFace) && newFace != index)
                                {
                                    nextLoop.Add(newFace);
                                }
                            }
                        }
                        currentLoop = nextLoop;
                    }
                }

                // Corner points of the current face; four covers the largest face, a quad.
                Point3D[] p = new Point3D[4];
                // data from file is one based, SC Geometry classes is zero based
                double[] v = new double[3];

                //key is description of edge
                MultiValueDictionary<IPolyFaceMeshEdge, IForeignFin> foreignfinDictionary = new MultiValueDictionary<IPolyFaceMeshEdge, IForeignFin>();
                // Vertices, edges and fins are kept across all shells of this import. Vertices are
                // keyed by zero-based index, edges by a pair of one-based vertex indices, and fins
                // by mesh edge so that fins meeting at an edge can be partnered later.
                DoubleKeyDictionary<int, IForeignEdge> foreignEdgeDictionary
                    = new DoubleKeyDictionary<int, IForeignEdge>();
                Dictionary<int, IForeignVertex> foreignVertexDictionary = new Dictionary<int, IForeignVertex>();
                LazyList<ISolidBody> allBodies = new LazyList<ISolidBody>();
                try
                {
                // Pass four builds, for each shell id, a foreign body holding one lump and one
                // shell, imports it, and collects the resulting solid.
                foreach (var shellId in uniqueShellIds)
                {
                    IForeignBody foreignBody = new ForeignBody() as IForeignBody;
                    IForeignLump foreignLump = new ForeignLump(foreignBody) as IForeignLump;
                    IForeignShell foreignShell = new ForeignShell(foreignLump) as IForeignShell;
                    List<IForeignFace> foreignFaceList = new List<IForeignFace>();

                    var currentShellFaceIds = connectedFacesMap.GetKeys(shellId);
                    foreach (var faceId in currentShellFaceIds)
                    {
                        int n;

                        // Get the face data
                        PolyFaceMeshReader.GetFaceDefinition(descriptor, faceId, ref faceidx, out n);
                        // Faces with fewer than three vertices were never put in a shell, so this
                        // check does not skip any face here.
                        if (n < 2) { continue; } // Possible that only single rounded vertices exists in file.

                        // The corners come from the edges FindCoedgeLoops recorded, which may be
                        // reversed from the file order, so every face follows the orientation
                        // chosen during the walk. The first edge's start plus the end of each of
                        // the first n edges gives the n + 1 corners.
                        var edges = faceToEdgesMap.GetValues(faceId);
                        List<int> vertices = new List<int>();
                        //Get vertices
                        for (int i = 0; i < n; ++i)
                        {
                            var edge = CollectionHelper.GetMemberByIndex(edges, i);
                            if (i == 0)
                            { vertices.Add(edge.V0); }
                            vertices.Add(edge.V1);
                        }

                        for (int i = 0; i < n + 1; ++i)
                        {
                            // The recorded indices are one-based, while the descriptor takes
                            // zero-based ones.
                            descriptor.GetVertexDef(vertices[i] - 1, out v[0], out v[1], out v[2]);
                            p[i] = new Point3D(v[0], v[1], v[2]);
                        }
                        // The face surface is the plane through the first three corners; when
                        // Plane.Create returns null, the face is left out.
                        IPlane plane = Plane.Create(p[0], p[1], p[2]);
                        if (plane != null)
                        {
                            // A quad is kept only if the plane through its last three corners has
                            // the same normal direction, so quads whose corners are not coplanar
                            // are left out.
                            if (n == 3)
                            {
                                IPlane plane2 = Plane.Create(p[1], p[2], p[3]);
                                if (plane2 == null) { continue; }
                                Direction dirZ = plane2.DirZ;
                                if (!dirZ.IsSameAs(plane.DirZ)) { continue; } // Filter curved triangles
                            }
                            // The face is created under the shell, but it joins the shell's face
                            // list only if all its edges prove valid.
                            IForeignFace foreignFace = new ForeignFace(foreignShell) as IForeignFace;
                            foreignFace.Surface = plane;
                            IForeignLoop foreignLoop = new ForeignLoop(foreignFace);
                            foreignFace.Loops.Add(foreignLoop);
                            List<IForeignFin> tempFinList = new List<IForeignFin>();
                            bool isValidFace = true;
                            // One fin per edge in loop order, so fin i lies on edge i.
                            for (int i = 0; i < n + 1; ++i)
                            {
                                int index0 = pairing[n - 2, i, 0];
                                int index1 = pairing[n - 2, i, 1];

                                int vertexAIndex = vertices[index0];
                                int vertexBIndex = vertices[index1];
                                // trueEdge is the stored edge for this vertex pair; its direction
                                // is the one in which the pair was first met.
                                IPolyFaceMeshEdge trueEdge = orientedEdgesMap[vertexAIndex, vertexBIndex];

                                IForeignEdge foreignEdge = null;
                                // Each vertex pair gets one IForeignEdge, created the first time
                                // it is met and reused after that.
                                if (!foreignEdgeDictionary.TryGetValue(vertexAIndex, vertexBIndex, out foreignEdge))
                                {
                                    //vertex is a foreignedge start/end
                                    IForeignVertex vertexA = null, vertexB = null;

                                    //check whether vertex A has been defined before, if not define it
                                    if (foreignVertexDictionary.ContainsKey(trueEdge.V0 - 1))
                                    {
                                        vertexA = foreignVertexDictionary[trueEdge.V0 - 1];
                                    }
                                    else
                                    {
                                        descriptor.GetVertexDef(trueEdge.V0 - 1, out v[0], out v[1], out v[2]);
                                        vertexA = ((IForeignVertex)new ForeignVertex(new Point3D(v[0], v[1], v[2])));
                                    }

                                    //check whether vertex B has been defined before, if not define it
                                    if (foreignVertexDictionary.ContainsKey(trueEdge.V1 - 1))
                                    {
                                        vertexB = foreignVertexDictionary[trueEdge.V1 - 1];
                                    }
                                    else
                                    {
                                        descriptor.GetVertexDef(trueEdge.V1 - 1, out v[0], out v[1], out v[2]);
                                        vertexB = ((IForeignVertex)new ForeignVertex(new Point3D(v[0], v[1], v[2])));
                                    }

                                    ITrimmedCurve extentCurve = null;
                                    // A zero-length edge makes the whole face invalid: the loop
                                    // stops and the face is not added.
                                    if (!Accuracy.LengthIsZero(Point3D.GetDistanceOfTwoPoints(vertexA.Position, vertexB.Position)))
                                    {
                                        extentCurve = new LineSegment(vertexA.Position, vertexB.Position);
                                    }
                                    else
                                    {
                                        // Avoid creating a foreign face.
                                        isValidFace = false;
                                        break; // Created single vertices is often generated - drop faces created using single vertices
                                    }

                                    // Vertices are stored only after the length check has passed.
                                    foreignVertexDictionary[trueEdge.V0 - 1] = vertexA;
                                    foreignVertexDictionary[trueEdge.V1 - 1] = vertexB;
                                    //create edge between the 2 vertices
                                    foreignEdge = (new ForeignEdge() as IForeignEdge);
                                    foreignEdgeDictionary[vertexAIndex, vertexBIndex] = foreignEdge;
                                    foreignEdge.Start = vertexA;
                                    foreignEdge.End = vertexB;
                                    foreignEdge.TrimmedCurve = extentCurve;
                                }
                                IForeignFin foreignFin = new ForeignFin(foreignLoop);
                                foreignFin.Edge = foreignEdge;
                                // The fin is reversed when this face runs along the edge against
                                // its stored direction. For example, with a stored edge 4→9 and
                                // this face's pair 9→4, IsReversed is set.
                                if (vertexAIndex != trueEdge.V0)
                                {
                                    foreignFin.IsReversed = true;
                                }
                                foreignEdge.AddFin(foreignFin);
                                foreignLoop.Fins.Add(foreignFin);
                                // Each fin is also listed under its mesh edge, so the partner pass
                                // can find the fins that meet there.
                                foreignfinDictionary.Add(new PolyFaceMeshEdge(vertexAIndex, vertexBIndex), foreignFin);
                                tempFinList.Add(foreignFin);
                            }
                            if (isValidFace)
                            {
                                foreignFaceList.Add(foreignFace);
                                //ok, now we need to define the preceding_id and the succeeding_id
                                for (int i = 0; i < n + 1; ++i)
                                {
                                    // Link the fins into a ring using the pairing rows. For a
                                    // triangle the ring runs fin 0 → fin 1 → fin 2 → fin 0, and a
                                    // quad's ring closes from fin 3 back to fin 0.
                                    int previousIndex = pairing[n - 2, i, 0];
                                    int currentIndex = pairing[n - 2, i, 1];
                                    IForeignFin currentFin = tempFinList[previousIndex];
                                    IForeignFin nextFin = tempFinList[currentIndex];
                                    currentFin.Next = nextFin;
                                    nextFin.Previous = currentFin;
                                }
                            }
                        }
                    }

                    // A shell with no valid face produces no body.
                    if (foreignFaceList.Count > 0)
                    {
                        //now add full connectivity information
                        for (int i = 0; i < numFaces; ++i)
                        {
                            // The partner pass visits every face of the mesh, not just this shell.
                            // It pairs the fins of an edge only when exactly two fins lie on it;
                            // edges with one fin, or with three or more, stay unpartnered.
                            int n;
                            // Get the face data
                            PolyFaceMeshReader.GetFaceDefinition(descriptor, i, ref faceidx, out n);
                            if (n < 2) { continue; } // Possible that only single rounded vertices exists in file.

                            var faceEdges = faceToEdgesMap.GetValues(i);
                            List<int> vertices = new List<int>();
                            //Get vertices
                            for (int j = 0; j < n; ++j)
                            {
                                var edge = CollectionHelper.GetMemberByIndex(faceEdges, j);
                                if (j == 0)
                                { vertices.Add(edge.V0); }
                                vertices.Add(edge.V1);
                            }

                            for (int j = 0; j < n + 1; ++j)
                            {
                                int index0 = pairing[n - 2, j, 0];
                                int index1 = pairing[n - 2, j, 1];

                                int vertexAIndex = vertices[index0];
                                int vertexBIndex = vertices[index1];
                                var finCandidates = foreignfinDictionary.GetValues(new PolyFaceMeshEdge(vertexAIndex, vertexBIndex));
                                if (finCandidates.Count == 2)
                                {
                                    IForeignFin fin0 = CollectionHelper.GetMemberByIndex(finCandidates, 0);
                                    IForeignFin fin1 = CollectionHelper.GetMemberByIndex(finCandidates, 1);
                                    // Each edge is visited from both of its faces, so the second
                                    // visit finds both fins partnered and leaves them as they are.
                                    if (fin0.Partner != null && fin1.Partner != null)
                                    {
                                        // Could be touching surfaces, so this edge is partnered to more than one edge - no need to evaulate edge partners
                                    }
                                    else
                                    {
                                        fin0.Partner = fin1;
                                        fin1.Partner = fin0;
                                    }
                                }
                            }
                        }
                        // The shell, lump and body are joined only after all their faces and fins
                        // are complete, just before import.
                        foreignShell.Faces = foreignFaceList;
                        foreignLump.Shells.Add(foreignShell);
                        List<IForeignLump> lumps = new List<IForeignLump>();
                        lumps.Add(foreignLump);
                        foreignBody.Lumps = lumps;

                        //create the solidbody based on the foreignbody specification
                        var solidBody = DefaultModeler.Modeler.CreateModel().ImportBody(foreignBody, null, new ForeignBodyImporterOptions());
                        // A null import result skips this shell without an error.
                        if (solidBody != null)
                        {
                            try
                            {
                                //redo the topology on the new solids to improve them
                                if (improveBodies && solidBody.Faces.Count > 1)
                                {
                                    // Interior edges are collected and handed to
                                    // DeleteMergeableEdges only when the setting is on and the
                                    // body has more than one face.
                                    LazyList<IEdge> internalEdges = new LazyList<IEdge>();
                                    foreach (IEdge e in solidBody.Edges)
                                    {
                                        if (EdgeHelper.EdgeIsInterior(e))
                                        {
                                            internalEdges.Add(e);
                                        }
                                    }
                                    if (internalEdges.Count > 0)
                                    {
                                        solidBody.DeleteMergeableEdges(internalEdges.List, null);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // A body that fails here is not yet in allBodies, so the finally
                                // below would not dispose it; it is disposed before the exception
                                // is rethrown.
                                if (solidBody != null)
                                { solidBody.Dispose(); }
                                throw;
                            }

                            //and yet again add the solid to the list of allbodies
                            allBodies.Add(solidBody);
                        }
                    }
                }

                    if (overrideColor != null)
                    {
                        foreach (var body in allBodies)
                        {
                            // ToArgb packs alpha into the top byte, and the mask keeps only the 24
                            // red, green and blue bits. For example, opaque red 0xFFFF0000 becomes
                            // 0xFF0000.
                            body.RGB = overrideColor.Value.ToArgb() & 0xffffff;
                        }
                    }

                    // All bodies go into one temporary file, whose name is returned.
                    string tmpFile = PathHelper.GetTempAcisFileName();

                    if (DefaultModeler.IsParasolid)
                    {
                        // With Parasolid as the modeler, the extension is stripped before saving
                        // and the options flag is true; otherwise the full name is used and the
                        // flag is false.
                        tmpFile = PathHelper.StripExtension(tmpFile);
                        if (DefaultModeler.Modeler.CreateModel().SaveBody(tmpFile, allBodies.List, new ModelerFileSaveOptions(true)))
                        { result = tmpFile; }
                    }
                    else
                    {
                        if (DefaultModeler.Modeler.CreateModel().SaveBody(tmpFile, allBodies.List, new ModelerFileSaveOptions(false)))
                        { result = tmpFile; }
                    }
                }
                finally
                {
                    // The in-memory bodies are disposed whether or not saving worked; only the
                    // saved file outlasts the call.
                    foreach (var body in allBodies)
                    {
                        body.Dispose();
                    }
                }
            }
            catch (OutOfMemoryException ex)
            {
                try
                {
                    // Dropping the maps lets their memory be reclaimed, and the next call on this
                    // thread allocates them again. Any failure while logging is ignored, so the
                    // method returns result instead of throwing.
                    edgeToFacesMap = null;
                    orientedEdgesMap = null;
                    connectedFacesMap = null;
                    faceToEdgesMap = null;
                    DebugOrTrace.WriteLine(ex.Message + ", in polymesh import, " + NominalBodyToBodyCrossReferenceTable.Instance.ToString());
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // The null checks cover maps dropped after an out-of-memory failure.
                if (edgeToFacesMap != null) { edgeToFacesMap.Clear(); }
                if (orientedEdgesMap != null) { orientedEdgesMap.Clear(); }
                if (connectedFacesMap != null) { connectedFacesMap.Clear(); }
                if (faceToEdgesMap != null) { faceToEdgesMap.Clear(); }
            }
            return result;
        }
    }
}
