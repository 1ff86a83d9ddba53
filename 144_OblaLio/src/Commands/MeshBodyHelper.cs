using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The options of the facet (mesh) body tools: how holes are filled and which sharp edges and vertices are
    /// found and fixed.
    /// </summary>
    public static class MeshBodyHelper
    {
        /// <summary>
        /// How a hole is filled: patched with new facets or capped flat. Default is Patch, the choice the
        /// scripting options fall back to; LargeAreaOnly is the earlier scripting spelling of the default.
        /// </summary>
        public enum FillOption1
        {
            Patch,
            Cap,
            Default = Patch,
            LargeAreaOnly = Default,
        }

        /// <summary>
        /// Whether the holes are filled together or each separately. Default is Together, the choice the
        /// scripting options fall back to; Fill is the earlier scripting spelling of the default.
        /// </summary>
        public enum FillOption2
        {
            Together,
            Separately,
            Default = Together,
            Fill = Default,
        }

        /// <summary>
        /// Which sharp edges are found: convex, concave or both. Default keeps both kinds; FindConvex
        /// is the earlier scripting spelling of the default.
        /// </summary>
        public enum FixSharpsFindConvexConcaveOption
        {
            Both,
            Convex,
            Concave,
            Default = Both,
            FindConvex = Default,
        }

        /// <summary>
        /// Whether sharp edges, sharp vertices or both are found. FindVertices is the earlier
        /// scripting spelling of the default, Both (as the scripting options fall back to);
        /// JustEdges is the find-sharps tool's spelling of Edges.
        /// </summary>
        public enum FixSharpsFindVerticesEdgesOption
        {
            Both,
            Edges,
            Vertices,
            FindVertices = Both,
            JustEdges = Edges,
        }

        /// <summary>
        /// The boundary loops through the picked mesh edges (a facet side, Edge0 to Edge2), each as one
        /// edge-loop mesh point on the picked mesh. Picks that are not on a boundary edge add nothing;
        /// a loop picked through several of its edges is given once. False when no loop is found.
        /// </summary>
        public static bool GetBoundaryLoopFromSelection(ICollection<IMeshPoint> meshPoints, out ICollection<IMeshPoint> boundaryLoops)
        {
            List<IMeshPoint> loops = new List<IMeshPoint>();
            List<Pair<IMesh, HashSet<int>>> foundLoops = new List<Pair<IMesh, HashSet<int>>>();
            foreach (IMeshPoint meshPoint in meshPoints)
            {
                int edgeIndex;
                switch (meshPoint.Code)
                {
                    case MeshPointCode.Edge0: edgeIndex = 0; break;
                    case MeshPointCode.Edge1: edgeIndex = 1; break;
                    case MeshPointCode.Edge2: edgeIndex = 2; break;
                    default: continue;
                }

                IMesh mesh = meshPoint.Parent;
                MeshDisplay display = mesh == null ? null : GraphicsSceneContext.GetMeshDisplay(mesh);
                if (display == null || display.ConnectedMesh == null)
                    continue;

                Pair<int[], Point3D[]> loop;
                if (!display.ConnectedMesh.SelectBoundaryEdgeLoop(meshPoint.FacetIndex, edgeIndex, out loop) || loop.First == null || loop.First.Length == 0)
                    continue;

                IMesh master = mesh.GetMaster();
                HashSet<int> edges = new HashSet<int>(loop.First);
                bool known = false;
                foreach (Pair<IMesh, HashSet<int>> found in foundLoops)
                {
                    if (found.First == master && found.Second.SetEquals(edges))
                    {
                        known = true;
                        break;
                    }
                }
                if (known)
                    continue;
                foundLoops.Add(new Pair<IMesh, HashSet<int>>(master, edges));

                IMeshPoint loopPoint = MeshPoint.Create(mesh, loop.First, loop.Second);
                loops.Add(Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, loopPoint));
            }

            boundaryLoops = loops;
            return loops.Count > 0;
        }

        /// <summary>
        /// Every boundary loop of the mesh (the open edges of its facets, loop by loop), each as its
        /// edge indices and its points, in the mesh's own space. False when the mesh has no facets
        /// shown or no boundary.
        /// </summary>
        public static bool GetAllBoundaryLoops(IMesh mesh, out ICollection<Pair<int[], Point3D[]>> boundaryLoops)
        {
            List<Pair<int[], Point3D[]>> loops = new List<Pair<int[], Point3D[]>>();
            boundaryLoops = loops;
            ConnectedMesh connectedMesh = GetConnectedMesh(mesh);
            if (connectedMesh == null)
                return false;

            HashSet<int> loopEdges = new HashSet<int>();
            int facetCount = connectedMesh.FaceCount();
            for (int facet = 0; facet < facetCount; facet++)
            {
                if (connectedMesh.IsBoundaryTriangle(facet) == 0)
                    continue;
                for (int edgeIndex = 0; edgeIndex < 3; edgeIndex++)
                {
                    if (loopEdges.Contains(connectedMesh.FacetBodyFaceEdge(facet, edgeIndex)))
                        continue;
                    Pair<int[], Point3D[]> loop;
                    if (!connectedMesh.SelectBoundaryEdgeLoop(facet, edgeIndex, out loop) || loop.First == null || loop.First.Length == 0)
                        continue;
                    if (loopEdges.Overlaps(loop.First))
                        continue;
                    loopEdges.UnionWith(loop.First);
                    loops.Add(loop);
                }
            }
            return loops.Count > 0;
        }

        /// <summary>
        /// A mesh body in the mesh model holding the facets of the mesh as its display holds them,
        /// placed by the transform. Null when the mesh has no facets shown.
        /// </summary>
        public static IMeshBody CreateMeshBody(IMeshModel meshModel, IMesh mesh, Matrix transform)
        {
            MeshDisplay display = mesh == null ? null : GraphicsSceneContext.GetMeshDisplay(mesh);
            if (display == null || display.ConnectedMesh == null)
                return null;
            return CreateMeshBodyFromConnectedMesh(meshModel, display.ConnectedMesh, transform);
        }

        /// <summary>
        /// A mesh body in the mesh model holding the facets of the connected mesh, its vertices moved
        /// by the transform. With a selection (facet indices) the body is made with those facets
        /// selected.
        /// </summary>
        public static IMeshBody CreateMeshBodyFromConnectedMesh(IMeshModel meshModel, ConnectedMesh connectedMesh, Matrix transform, int[] selection = null)
        {
            double[] points;
            int[] triangles;
            connectedMesh.IndexedMeshData(out points, out triangles);

            float[] vertices = new float[points.Length];
            for (int i = 0; i + 2 < points.Length; i += 3)
            {
                Point3D point = transform * new Point3D(points[i], points[i + 1], points[i + 2]);
                vertices[i] = (float)point.X;
                vertices[i + 1] = (float)point.Y;
                vertices[i + 2] = (float)point.Z;
            }
            return selection == null
                ? meshModel.CreateSolidFromIndexMesh(triangles, vertices)
                : meshModel.CreateSolidFromIndexMesh(triangles, vertices, selection);
        }

        /// <summary>
        /// How the two meshes, each where it stands in the world, lie to each other within the
        /// tolerance: apart (None), touching, overlapping in volume, or one inside the other. None
        /// also when the mesh modeler can't clash them.
        /// </summary>
        public static CollisionType ClashMeshes(IMesh meshA, IMesh meshB, double tolerance)
        {
            using (IMeshModel meshModel = DefaultModeler.MeshModeler.CreateModel())
            using (IMeshBody bodyA = CreateMeshBody(meshModel, meshA, GetMasterToGlobal(meshA)))
            using (IMeshBody bodyB = CreateMeshBody(meshModel, meshB, GetMasterToGlobal(meshB)))
            {
                if (bodyA == null || bodyB == null)
                    return CollisionType.None;

                CollisionType collisionType;
                IMeshModelerError error = bodyA.ClashBodies(bodyB, tolerance, out collisionType);
                if (error != null && error.Type != MeshModelerErrorType.None)
                    return CollisionType.None;
                return collisionType;
            }
        }

        /// <summary>
        /// A new mesh beside the mesh that compensates the deformation given by deformedX, deformedY
        /// and deformedZ: expressions in the vertex coordinates x, y and z for where a vertex goes.
        /// Each vertex is moved against its displacement, scaled by percentage (0 to 1) and
        /// spread over the vertices near it within epsilon (-1: the mesh's own choice). Null when
        /// there is no mesh or no deformation (an expression missing or not readable).
        /// </summary>
        public static IMesh DisplacementCompensationMesh(IMesh mesh, string deformedX, string deformedY, string deformedZ, double percentage, double epsilon)
        {
            if (mesh == null || string.IsNullOrEmpty(deformedX) || string.IsNullOrEmpty(deformedY) || string.IsNullOrEmpty(deformedZ))
                return null;

            MeshDisplay display = GraphicsSceneContext.GetMeshDisplay(mesh);
            if (display == null || display.ConnectedMesh == null)
                return null;
            ConnectedMesh connectedMesh = display.ConnectedMesh;

            double[] coordinates;
            int[] triangles;
            connectedMesh.IndexedMeshData(out coordinates, out triangles);

            int count = coordinates.Length / 3;
            Point3D[] points = new Point3D[count];
            Vector[] compensations = new Vector[count];
            try
            {
                for (int i = 0; i < count; i++)
                {
                    points[i] = new Point3D(coordinates[3 * i], coordinates[3 * i + 1], coordinates[3 * i + 2]);
                    VariableExpressionParser parser = new VariableExpressionParser(new[]
                    {
                        new KeyValuePair<string, double>("x", points[i].X),
                        new KeyValuePair<string, double>("y", points[i].Y),
                        new KeyValuePair<string, double>("z", points[i].Z),
                    });
                    Point3D deformed = new Point3D(parser.Parse(deformedX).Value, parser.Parse(deformedY).Value, parser.Parse(deformedZ).Value);
                    compensations[i] = points[i] - deformed;
                }
            }
            catch (ExpressionException)
            {
                return null;
            }

            Point3D[] warped = new Point3D[count];
            connectedMesh.WarpPoints(compensations, points, warped, percentage, epsilon);

            ConnectedMesh compensated = connectedMesh.Clone(true);
            compensated.SetFromIndexedMesh(warped, triangles);
            return GraphicsSceneContext.CreateMesh(mesh.Parent, compensated, mesh);
        }

        /// <summary>
        /// A new mesh beside the original mesh at a stage between it and its deformed shape: each
        /// vertex moved by percentage (0 to 1) of the way to the same vertex of the deformed mesh
        /// (placed where it stands to the original). Null when a mesh has no facets or the two
        /// meshes differ in their vertices.
        /// </summary>
        public static IMesh AnimateMesh(IMesh originalMesh, IMesh deformedMesh, double percentage)
        {
            ConnectedMesh original = GetConnectedMesh(originalMesh);
            ConnectedMesh deformed = GetConnectedMesh(deformedMesh);
            if (original == null || deformed == null)
                return null;

            double[] coordinates, deformedCoordinates;
            int[] triangles, deformedTriangles;
            original.IndexedMeshData(out coordinates, out triangles);
            deformed.IndexedMeshData(out deformedCoordinates, out deformedTriangles);
            if (coordinates.Length != deformedCoordinates.Length)
                return null;

            Matrix deformedToOriginal = GetMasterToGlobal(originalMesh).Inverse * GetMasterToGlobal(deformedMesh);
            int count = coordinates.Length / 3;
            Point3D[] points = new Point3D[count];
            for (int i = 0; i < count; i++)
            {
                Point3D start = new Point3D(coordinates[3 * i], coordinates[3 * i + 1], coordinates[3 * i + 2]);
                Point3D end = deformedToOriginal * new Point3D(deformedCoordinates[3 * i], deformedCoordinates[3 * i + 1], deformedCoordinates[3 * i + 2]);
                points[i] = start + percentage * (end - start);
            }

            ConnectedMesh animated = original.Clone(true);
            animated.SetFromIndexedMesh(points, triangles);
            return GraphicsSceneContext.CreateMesh(originalMesh.Parent, animated, originalMesh);
        }

        /// <summary>
        /// The CAD body warped onto the mesh: the mesh is the body's deformed shape. Each mesh vertex
        /// is taken back to the nearest point of the body; the body then follows the displacement
        /// of those points to the vertices (reversed with negateDeformation), fitted within fitTol
        /// (-1: the modeler's own). The warped bodies are new bodies beside the CAD body; faceMap
        /// maps each face of the CAD body to its warped face.
        /// </summary>
        public static IList<INominalBody> WarpBodyNew(INominalBody cadBody, IMesh mesh, bool negateDeformation, double fitTol, out IDictionary<IFace, IFace> faceMap)
        {
            faceMap = null;
            INominalBody master = Occurrence.GetMaster(cadBody);
            ISolidBody body = master.Form.Body;
            MeshDisplay display = GraphicsSceneContext.GetMeshDisplay(mesh);
            if (display == null || display.ConnectedMesh == null)
                return new List<INominalBody>();
            ConnectedMesh deformed = display.ConnectedMesh;

            double[] coordinates;
            int[] triangles;
            deformed.IndexedMeshData(out coordinates, out triangles);

            int count = coordinates.Length / 3;
            Point3D[] onBody = new Point3D[count];
            List<Vector> displacements = new List<Vector>(count);
            for (int i = 0; i < count; i++)
            {
                Point3D vertex = new Point3D(coordinates[3 * i], coordinates[3 * i + 1], coordinates[3 * i + 2]);
                ITopology topology;
                onBody[i] = body.ProjectPoint(vertex, out topology);
                displacements.Add(vertex - onBody[i]);
            }

            ConnectedMesh original = deformed.Clone(true);
            original.SetFromIndexedMesh(onBody, triangles);

            ICollection<ISolidBody> warped = DefaultModeler.Modeler.Warp(body, original, displacements, negateDeformation, fitTol, out faceMap, null, null, null);
            return CreateBodies(master.Parent, warped);
        }

        /// <summary>
        /// The CAD body warped by the deformation of the original mesh into the deformed mesh (the
        /// same facets, moved), reversed with negateDeformation and fitted within fitTol (-1: the
        /// modeler's own). The warped bodies are new bodies beside the CAD body; faceMap maps each
        /// face of the CAD body to its warped face.
        /// </summary>
        public static IList<INominalBody> WarpBodyNew(INominalBody cadBody, IMesh originalMesh, IMesh deformedMesh, bool negateDeformation, double fitTol, out IDictionary<IFace, IFace> faceMap)
        {
            faceMap = null;
            INominalBody master = Occurrence.GetMaster(cadBody);
            MeshDisplay originalDisplay = GraphicsSceneContext.GetMeshDisplay(originalMesh);
            MeshDisplay deformedDisplay = GraphicsSceneContext.GetMeshDisplay(deformedMesh);
            if (originalDisplay == null || originalDisplay.ConnectedMesh == null || deformedDisplay == null || deformedDisplay.ConnectedMesh == null)
                return new List<INominalBody>();

            ICollection<ISolidBody> warped = DefaultModeler.Modeler.Warp(master.Form.Body, originalDisplay.ConnectedMesh, deformedDisplay.ConnectedMesh,
                negateDeformation, fitTol, out faceMap, null, null, null);
            return CreateBodies(master.Parent, warped);
        }

        /// <summary>
        /// The connected mesh of the mesh's display (in the mesh's master space), null when the mesh
        /// has none.
        /// </summary>
        internal static ConnectedMesh GetConnectedMesh(IMesh mesh)
        {
            MeshDisplay display = mesh == null ? null : GraphicsSceneContext.GetMeshDisplay(mesh);
            return display == null ? null : display.ConnectedMesh;
        }

        /// <summary>
        /// The singularities of the mesh's cross field, as the mesher's cross-field service finds
        /// them: a new mesh beside the mesh (see AddMesh) made of the facets around each singular
        /// vertex. Null when the mesh has no facets, no cross field is computed or it has no
        /// singularity.
        /// </summary>
        public static IMesh GetFieldSingularities(IMesh mesh)
        {
            ConnectedMesh connectedMesh = GetConnectedMesh(mesh);
            if (connectedMesh == null)
                return null;

            double[] coordinates;
            int[] triangles;
            connectedMesh.IndexedMeshData(out coordinates, out triangles);
            int numNodes = coordinates.Length / 3;
            int numFaces = triangles.Length / 3;
            if (numFaces == 0)
                return null;

            var crossField = (Melmedex.Common.Interop.DSMesher.ICrossFieldService)new Melmedex.Common.Interop.DSMesher._MeshServiceClass();
            uint[] faces = new uint[triangles.Length];
            for (int i = 0; i < triangles.Length; i++)
                faces[i] = (uint)triangles[i];
            crossField.Initialize(numNodes, ref coordinates[0], numFaces, ref faces[0]);
            Melmedex.Common.Interop.DSMesher.CROSSFIELDRETURN_TYPE result = Melmedex.Common.Interop.DSMesher.CROSSFIELDRETURN_TYPE.CROSSFIELDOK;
            crossField.Execute(ref result);
            if (result != Melmedex.Common.Interop.DSMesher.CROSSFIELDRETURN_TYPE.CROSSFIELDOK)
                return null;

            // The service writes into memory sized by the caller: at most one singularity a node.
            int count = numNodes;
            int[] singularNodes;
            System.IntPtr indices = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(int) * numNodes);
            System.IntPtr types = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(int) * numNodes);
            try
            {
                crossField.GetSingularities(ref count, indices, types);
                singularNodes = new int[count];
                System.Runtime.InteropServices.Marshal.Copy(indices, singularNodes, 0, count);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(indices);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(types);
            }
            if (count == 0)
                return null;

            var singular = new HashSet<int>(singularNodes);
            var nodeMap = new Dictionary<int, int>();
            var vertices = new List<float>();
            var patternTriangles = new List<int>();
            for (int face = 0; face < numFaces; face++)
            {
                if (!singular.Contains(triangles[3 * face]) && !singular.Contains(triangles[3 * face + 1]) && !singular.Contains(triangles[3 * face + 2]))
                    continue;
                for (int corner = 0; corner < 3; corner++)
                {
                    int node = triangles[3 * face + corner];
                    int index;
                    if (!nodeMap.TryGetValue(node, out index))
                    {
                        index = nodeMap.Count;
                        nodeMap[node] = index;
                        vertices.Add((float)coordinates[3 * node]);
                        vertices.Add((float)coordinates[3 * node + 1]);
                        vertices.Add((float)coordinates[3 * node + 2]);
                    }
                    patternTriangles.Add(index);
                }
            }
            return AddMesh(mesh, ConnectedMesh.Create(vertices.ToArray(), patternTriangles.ToArray()));
        }

        /// <summary>
        /// A new mesh made of the connected mesh (in the master space of the mesh) beside the mesh:
        /// in its part, at its placement, with its name and material. Gives the new mesh as seen
        /// where the mesh is (the occurrence for an occurrence).
        /// </summary>
        internal static IMesh AddMesh(IMesh mesh, ConnectedMesh connectedMesh)
        {
            IMesh master = mesh.GetMaster();
            IMesh created = GraphicsSceneContext.CreateMesh(master.Parent, connectedMesh.GetCopy(master.MasterTransform), master);
            string name;
            if (master.TryGetName(out name))
                CaptionHelper.SetName(created, name);
            return Occurrence.GetEquivalentOccurrence<IMesh>(mesh, created);
        }

        /// <summary>
        /// As AddMesh, and the mesh is deleted: the new mesh takes its place.
        /// </summary>
        internal static IMesh ReplaceMesh(IMesh mesh, ConnectedMesh connectedMesh)
        {
            IMesh created = AddMesh(mesh, connectedMesh);
            mesh.GetMaster().Delete();
            return created;
        }

        /// <summary>
        /// The mesh modeler's boolean of the target mesh with the tool meshes in turn, each tool
        /// placed where it stands to the target, glued within tolerance; in the master space of the
        /// target. Null when a mesh has no facets, the modeler fails or leaves no facets.
        /// </summary>
        internal static ConnectedMesh BooleanMeshes(IMesh target, IEnumerable<IMesh> tools, BooleanOperation operation, double tolerance)
        {
            Matrix worldToTarget = GetMasterToGlobal(target).Inverse;
            using (IMeshModel meshModel = DefaultModeler.MeshModeler.CreateModel())
            using (IMeshBody meshBody = CreateMeshBody(meshModel, target, Matrix.Identity))
            {
                if (meshBody == null)
                    return null;
                foreach (IMesh tool in tools)
                {
                    using (IMeshBody toolBody = CreateMeshBody(meshModel, tool, worldToTarget * GetMasterToGlobal(tool)))
                    {
                        if (toolBody == null || Failed(meshBody.Boolean(toolBody, operation, tolerance, null)))
                            return null;
                    }
                }
                return CreateConnectedMesh(meshBody);
            }
        }

        /// <summary>
        /// A connected mesh holding the facets of the mesh body; null when the mesh modeler gives
        /// none.
        /// </summary>
        internal static ConnectedMesh CreateConnectedMesh(IMeshBody meshBody)
        {
            float[] vertices;
            int[] facets;
            if (Failed(meshBody.GetMesh(out vertices, out facets)) || vertices == null || facets == null || facets.Length == 0)
                return null;

            Point3D[] corners = new Point3D[facets.Length];
            for (int i = 0; i < facets.Length; i++)
            {
                int vertex = 3 * facets[i];
                corners[i] = new Point3D(vertices[vertex], vertices[vertex + 1], vertices[vertex + 2]);
            }
            return ConnectedMesh.Create(corners);
        }

        /// <summary>
        /// A new mesh in the part, made by the mesh modeler from the point cloud (the points in the
        /// part's space). Null when there are no points or the modeler makes no facets of them.
        /// </summary>
        public static IMesh CreateMeshFromPointCloud(IPart part, Point3D[] points)
        {
            if (part == null || points == null || points.Length == 0)
                return null;

            using (IMeshModel meshModel = DefaultModeler.MeshModeler.CreateModel())
            using (IMeshBody meshBody = meshModel.CreateSolid())
            {
                if (meshBody == null || !meshBody.AddPointCloud(points))
                    return null;
                meshModel.CompleteSolid(meshBody);

                ConnectedMesh connectedMesh = CreateConnectedMesh(meshBody);
                return connectedMesh == null ? null : GraphicsSceneContext.CreateMesh(part, connectedMesh);
            }
        }

        /// <summary>
        /// Skins the mesh back into CAD as the auto skin command does: the modeler fits CAD bodies
        /// to its facets (its curves smoothed with smoothCurves); the bodies go into the mesh's part,
        /// where the mesh stands, with its name, and are given in createdCADs; numBadQuads and
        /// numMissingBsplines are the modeler's counts. The mesh stays. When the modeler can't skin
        /// it the result is false and the mesh's display, with its colour, is given in
        /// modifiedAppearances to show. The tolerances (-1: the modeler's own), showSurfacePatches,
        /// firstCADFromMesh, convertSegmentationFaceBoundaryToEdge and transferGroups have no place
        /// in the modeler's call and pass no further; no edge meshes are made.
        /// </summary>
        public static bool CreateCADFromMesh(IMesh mesh, double fitTol, double stitchTol, int showSurfacePatches, bool smoothCurves, bool firstCADFromMesh,
            bool convertSegmentationFaceBoundaryToEdge, bool transferGroups, out ICollection<IEvaluation> createdCADs,
            out ICollection<Pair<BodyDisplay, System.Drawing.Color>> modifiedAppearances, out int numBadQuads, out int numMissingBsplines, out List<IMesh> edgeMeshes)
        {
            List<IEvaluation> created = new List<IEvaluation>();
            List<Pair<BodyDisplay, System.Drawing.Color>> appearances = new List<Pair<BodyDisplay, System.Drawing.Color>>();
            createdCADs = created;
            modifiedAppearances = appearances;
            edgeMeshes = new List<IMesh>();
            numBadQuads = 0;
            numMissingBsplines = 0;
            if (mesh == null || mesh.IsDeleted)
                return false;

            MeshDisplay display = GraphicsSceneContext.GetMeshDisplay(mesh);
            ConnectedMesh connectedMesh = display == null ? null : display.ConnectedMesh;
            ISolidBody[] cadBodies = null;
            int patches;
            if (connectedMesh == null
                || !DefaultModeler.Modeler.CreateCADFromMesh(connectedMesh, smoothCurves, false, null, new string[0], null, null, null, new List<IEdge>(),
                    out cadBodies, out numBadQuads, out numMissingBsplines, out patches)
                || cadBodies == null || cadBodies.Length == 0)
            {
                if (display != null)
                    appearances.Add(new Pair<BodyDisplay, System.Drawing.Color>(display, AppearanceHelper.GetColor(mesh)));
                return false;
            }

            IMesh master = mesh.GetMaster();
            string name;
            bool named = master.TryGetName(out name);
            foreach (ISolidBody cadBody in cadBodies)
            {
                if (cadBody == null)
                    continue;
                cadBody.Transform(master.MasterTransform);
                INominalBody body = NominalBody.Create(master.Parent, cadBody);
                if (named)
                    CaptionHelper.SetName(body, name);
                created.Add(Occurrence.GetEquivalentOccurrence<INominalBody>(mesh, body));
            }
            return true;
        }

        /// <summary>
        /// A new mesh beside the original mesh with its facets (the same topology) laid onto the
        /// deformed mesh: each vertex moved to the point of the deformed mesh nearest to it (the
        /// deformed mesh placed where it stands to the original). False when a mesh has no facets
        /// or the nearest points are not found.
        /// </summary>
        public static bool CreateMeshWithSameTopology(IMesh originalMesh, IMesh deformedMesh)
        {
            ConnectedMesh original = GetConnectedMesh(originalMesh);
            ConnectedMesh deformed = GetConnectedMesh(deformedMesh);
            if (original == null || deformed == null)
                return false;

            double[] coordinates;
            int[] triangles;
            original.IndexedMeshData(out coordinates, out triangles);
            int count = coordinates.Length / 3;
            if (count == 0)
                return false;

            Matrix originalToDeformed = GetMasterToGlobal(deformedMesh).Inverse * GetMasterToGlobal(originalMesh);
            Matrix deformedToOriginal = originalToDeformed.Inverse;
            Point3D[] points = new Point3D[count];
            for (int i = 0; i < count; i++)
                points[i] = originalToDeformed * new Point3D(coordinates[3 * i], coordinates[3 * i + 1], coordinates[3 * i + 2]);

            Point3D[] nearest = new Point3D[count];
            double[] distances = new double[count];
            if (!deformed.ComputeClosestPointsBVH(points, nearest, distances))
                return false;
            for (int i = 0; i < count; i++)
                nearest[i] = deformedToOriginal * nearest[i];

            ConnectedMesh laid = original.Clone(true);
            laid.SetFromIndexedMesh(nearest, triangles);
            return AddMesh(originalMesh, laid) != null;
        }

        /// <summary>
        /// The gap between the CAD body and the mesh, each where it stands: the largest distance
        /// from a vertex of the mesh to the body. False, with the gap -1, when there is no body or
        /// the mesh has no facets.
        /// </summary>
        public static bool BodyMeshGap(INominalBody body, IMesh mesh, out double gap)
        {
            gap = -1.0;
            ConnectedMesh connectedMesh = GetConnectedMesh(mesh);
            if (body == null || connectedMesh == null)
                return false;

            double[] coordinates;
            int[] triangles;
            connectedMesh.IndexedMeshData(out coordinates, out triangles);
            if (coordinates.Length < 3)
                return false;

            ISolidBody solid = Occurrence.GetMaster(body).Form.Body;
            INominalBodyOcc bodyOcc = body as INominalBodyOcc;
            Matrix bodyToGlobal = bodyOcc == null ? Matrix.Identity : bodyOcc.TransformFromMaster;
            Matrix meshToBody = bodyToGlobal.Inverse * GetMasterToGlobal(mesh);

            double largest = 0.0;
            for (int i = 0; i + 2 < coordinates.Length; i += 3)
            {
                Point3D vertex = meshToBody * new Point3D(coordinates[i], coordinates[i + 1], coordinates[i + 2]);
                ITopology topology;
                double distance = (vertex - solid.ProjectPoint(vertex, out topology)).Magnitude;
                if (distance > largest)
                    largest = distance;
            }
            gap = largest;
            return true;
        }

        /// <summary>
        /// The points (in the mesh's space) moved by the displacement the mesh carries (its vertex
        /// displacement aspect: one displacement a vertex): each point takes the displacements of
        /// the vertices near it within epsilon (-1: the mesh's own choice), scaled by percentage (0
        /// to 1). Null when the mesh has no facets or carries no displacement for each vertex.
        /// </summary>
        public static Point3D[] WarpPoints(IMesh mesh, Point3D[] points, double epsilon, double percentage)
        {
            ConnectedMesh connectedMesh = GetConnectedMesh(mesh);
            if (connectedMesh == null || points == null)
                return null;

            IVertexDisplacementAspect aspect = VertexDisplacementAspect.GetDisplacementAspect(mesh);
            Vector[] displacements = aspect == null ? null : aspect.DisplacementArray;
            if (displacements == null || displacements.Length != connectedMesh.VertexCount())
                return null;

            Point3D[] warped = new Point3D[points.Length];
            connectedMesh.WarpPoints(displacements, points, warped, percentage, epsilon);
            return warped;
        }

        /// <summary>
        /// Runs the operation on a mesh body of the mesh modeler holding the facets of the mesh (in
        /// its master space) and puts a mesh of the result in place of the mesh. Null when the mesh
        /// has no facets, the operation fails (gives false) or leaves no facets.
        /// </summary>
        internal static IMesh ApplyToMeshBody(IMesh mesh, System.Func<IMeshBody, bool> operation)
        {
            using (IMeshModel meshModel = DefaultModeler.MeshModeler.CreateModel())
            using (IMeshBody meshBody = CreateMeshBody(meshModel, mesh, Matrix.Identity))
            {
                if (meshBody == null || !operation(meshBody))
                    return null;
                ConnectedMesh result = CreateConnectedMesh(meshBody);
                return result == null ? null : ReplaceMesh(mesh, result);
            }
        }

        /// <summary>
        /// The polylines (in world space) imprinted on the mesh by the mesh modeler, the facets outside
        /// them deleted when deleteOutside; a mesh of the result takes the place of the mesh (as
        /// ApplyToMeshBody). Null when that fails.
        /// </summary>
        internal static IMesh ImprintPolyLineOnMesh(IMesh mesh, ICollection<ICollection<Point3D>> polyLines, bool deleteOutside)
        {
            Matrix worldToMesh = GetMasterToGlobal(mesh).Inverse;
            ICollection<ICollection<Point3D>> curvePoints = new List<ICollection<Point3D>>();
            foreach (ICollection<Point3D> polyLine in polyLines)
            {
                List<Point3D> points = new List<Point3D>();
                foreach (Point3D point in polyLine)
                    points.Add(worldToMesh * point);
                curvePoints.Add(points);
            }
            return ApplyToMeshBody(mesh, meshBody => !Failed(meshBody.ImprintCurves(curvePoints, null, deleteOutside)));
        }

        /// <summary>
        /// The mesh modeler's fold-over fix on the mesh; a mesh of the result takes the place of the
        /// mesh (as ApplyToMeshBody). False when that fails.
        /// </summary>
        internal static bool MeshFixFoldOvers(IMesh mesh)
        {
            return ApplyToMeshBody(mesh, meshBody => !Failed(meshBody.FixFoldOvers())) != null;
        }

        /// <summary>
        /// As ApplyToMeshBody(mesh, operation), on a mesh body whose facets given are selected (all
        /// when null): the operation works on the selection. selectedFacets is the facets of the new
        /// mesh the selection became (null without facets given).
        /// </summary>
        internal static IMesh ApplyToMeshBody(IMesh mesh, int[] facets, System.Func<IMeshBody, bool> operation, out int[] selectedFacets)
        {
            selectedFacets = null;
            ConnectedMesh connectedMesh = GetConnectedMesh(mesh);
            if (connectedMesh == null)
                return null;

            using (IMeshModel meshModel = DefaultModeler.MeshModeler.CreateModel())
            using (IMeshBody meshBody = CreateMeshBodyFromConnectedMesh(meshModel, connectedMesh, Matrix.Identity, facets))
            {
                if (meshBody == null || !operation(meshBody))
                    return null;

                float[] vertices;
                int[] triangles;
                int[] selection;
                if (Failed(meshBody.GetMeshWithSelection(out vertices, out triangles, out selection, facets != null, false))
                    || vertices == null || triangles == null || triangles.Length == 0)
                    return null;

                Point3D[] corners = new Point3D[triangles.Length];
                for (int i = 0; i < triangles.Length; i++)
                {
                    int vertex = 3 * triangles[i];
                    corners[i] = new Point3D(vertices[vertex], vertices[vertex + 1], vertices[vertex + 2]);
                }
                if (facets != null && selection != null)
                {
                    List<int> selected = new List<int>();
                    for (int i = 0; i < selection.Length; i++)
                    {
                        if (selection[i] != 0)
                            selected.Add(i);
                    }
                    selectedFacets = selected.ToArray();
                }
                return ReplaceMesh(mesh, ConnectedMesh.Create(corners));
            }
        }

        /// <summary>
        /// The mesh modeler's earlier remesh of the target: a mesh remeshed whole, a mesh point's
        /// facets remeshed within their mesh (up to the target face count, -1: none; the target
        /// scale the largest error, the grid scale the longest edge, -1: none; the accuracy the
        /// angle), its boundary and sharp edges kept when asked. A mesh of the result takes the
        /// place of the mesh (as ApplyToMeshBody); newMesh is that mesh, or for a mesh point the
        /// remeshed facets on it. False when that fails.
        /// </summary>
        internal static bool MeshRemeshOld(IEvaluation target, int targetFaceCount, double targetScale, double gridScale, double accuracy,
            bool keepExistingBoundary, bool keepSharpEdges, IProgressTrackerTask progressTracker, out IEvaluation newMesh)
        {
            newMesh = null;
            IMeshPoint meshPoint = target as IMeshPoint;
            IMesh mesh = meshPoint != null ? meshPoint.Parent : target as IMesh;
            if (mesh == null)
                return false;

            int[] facets = meshPoint == null ? null : meshPoint.GetAllFacets();
            int[] remeshedFacets;
            IMesh result = ApplyToMeshBody(mesh, facets, meshBody => !Failed(meshBody.RemeshOld(targetFaceCount, targetScale, gridScale,
                facets != null, keepExistingBoundary, accuracy, keepSharpEdges, false, false, progressTracker)), out remeshedFacets);
            if (result == null)
                return false;

            newMesh = result;
            if (meshPoint != null && remeshedFacets != null)
            {
                IMeshPoint resultPoint = MeshPoint.Create(result, remeshedFacets);
                if (resultPoint != null)
                    newMesh = Occurrence.GetEquivalentOccurrence<IMeshPoint>(result, resultPoint);
            }
            return true;
        }

        /// <summary>
        /// The shortest path over the mesh (where it stands) from one point to the other, found by
        /// the mesh modeler, as a polyline through its points (points nearer than the tolerance to
        /// the one before are left out). Null when the modeler finds no path.
        /// </summary>
        internal static ITrimmedCurve CreateGeodesic(Point3D start, Point3D end, IMesh mesh, double tolerance)
        {
            Point3D[] pathPoints;
            using (IMeshModel meshModel = DefaultModeler.MeshModeler.CreateModel())
            using (IMeshBody meshBody = CreateMeshBody(meshModel, mesh, GetMasterToGlobal(mesh)))
            {
                if (meshBody == null || !meshBody.MakeGeodesic(start, end, out pathPoints, true) || pathPoints == null)
                    return null;
            }

            List<Point3D> points = new List<Point3D>();
            foreach (Point3D point in pathPoints)
            {
                if (points.Count == 0 || (point - points[points.Count - 1]).Magnitude > tolerance)
                    points.Add(point);
            }
            if (points.Count < 2)
                return null;
            return TrimmedCurve.Create(SplineCurve.CreatePolyLine(points));
        }

        /// <summary>
        /// Offsets each item by its own distance: a mesh whole (a closed mesh as a solid, an open
        /// one thickened, to both sides when its flag says so), a mesh point's facets within their
        /// mesh. A mesh of the result takes the place of each mesh (as ApplyToMeshBody). The offset
        /// and flag given are those of the items that give none.
        /// </summary>
        internal static void CreateSelectiveOffset(IDictionary<IEvaluation, System.Tuple<double, bool>> selected, double offset, bool offsetBoth)
        {
            var pointsByMesh = new Dictionary<IMesh, List<System.Tuple<IMeshPoint, double>>>();
            foreach (KeyValuePair<IEvaluation, System.Tuple<double, bool>> item in selected)
            {
                double itemOffset = item.Value != null ? item.Value.Item1 : offset;
                bool itemBoth = item.Value != null ? item.Value.Item2 : offsetBoth;
                IMeshPoint meshPoint = item.Key as IMeshPoint;
                IMesh mesh = item.Key as IMesh;
                if (meshPoint != null && meshPoint.Parent != null && !meshPoint.IsDeleted)
                {
                    List<System.Tuple<IMeshPoint, double>> points;
                    if (!pointsByMesh.TryGetValue(meshPoint.Parent, out points))
                        pointsByMesh[meshPoint.Parent] = points = new List<System.Tuple<IMeshPoint, double>>();
                    points.Add(System.Tuple.Create(meshPoint, itemOffset));
                }
                else if (mesh != null && !mesh.IsDeleted)
                {
                    ConnectedMesh connectedMesh = GetConnectedMesh(mesh);
                    bool closed = connectedMesh != null && connectedMesh.Closed();
                    ApplyToMeshBody(mesh, meshBody => !Failed(closed
                        ? meshBody.OffsetSolid(itemOffset, Accuracy.FitTolerance)
                        : meshBody.ThickenSheet(itemOffset, itemBoth, Accuracy.FitTolerance)));
                }
            }

            foreach (KeyValuePair<IMesh, List<System.Tuple<IMeshPoint, double>>> group in pointsByMesh)
            {
                ConnectedMesh connectedMesh = GetConnectedMesh(group.Key);
                if (connectedMesh == null)
                    continue;
                foreach (System.Tuple<IMeshPoint, double> point in group.Value)
                {
                    HashSet<int> facets = new HashSet<int>(point.Item1.GetAllFacets());
                    HashSet<int> vertices = new HashSet<int>();
                    foreach (int facet in facets)
                    {
                        for (int corner = 0; corner < 3; corner++)
                            vertices.Add(connectedMesh.GetVertexIndex(facet, corner));
                    }
                    connectedMesh = connectedMesh.Offset(System.Linq.Enumerable.ToArray(vertices), point.Item2, facets);
                    if (connectedMesh == null)
                        break;
                }
                if (connectedMesh != null)
                    ReplaceMesh(group.Key, connectedMesh);
            }
        }

        /// <summary>
        /// The preview of a selective offset (as CreateSelectiveOffset would make it), made without
        /// changing the model: for each picked face or mesh point region, its facets offset by the
        /// item's distance, gathered per body or mesh they lie on (the key), one sub item each,
        /// all visible. Items that give no facets are left out.
        /// </summary>
        internal static Dictionary<IEvaluation, TopOptPreviewItem> CreateSelectiveOffsetConnectedMeshes(IDictionary<IEvaluation, System.Tuple<double, bool>> selected)
        {
            var piecesByParent = new Dictionary<IEvaluation, List<TopoOptPreviewSubItem>>();
            foreach (KeyValuePair<IEvaluation, System.Tuple<double, bool>> item in selected)
            {
                double itemOffset = item.Value != null ? item.Value.Item1 : 0;
                ConnectedMesh piece = null;
                IEvaluation parent = null;
                IMeshPoint meshPoint = item.Key as IMeshPoint;
                INominalFace face = item.Key as INominalFace;
                if (meshPoint != null && meshPoint.Parent != null && !meshPoint.IsDeleted)
                {
                    parent = meshPoint.Parent;
                    ConnectedMesh connectedMesh = GetConnectedMesh(meshPoint.Parent);
                    if (connectedMesh != null)
                        piece = connectedMesh.CopyFacets(meshPoint.GetAllFacets());
                }
                else if (face != null && face.Parent != null && !face.IsDeleted)
                {
                    parent = face.Parent;
                    piece = ConnectedMeshHelper.ConvertSolidBody(new List<INominalFace> { face }, Matrix.Identity, false, null);
                }

                if (piece == null)
                    continue;
                piece.Offset(itemOffset);

                List<TopoOptPreviewSubItem> pieces;
                if (!piecesByParent.TryGetValue(parent, out pieces))
                    piecesByParent[parent] = pieces = new List<TopoOptPreviewSubItem>();
                pieces.Add(new TopoOptPreviewSubItem { Preview = piece, Visible = true });
            }

            var preview = new Dictionary<IEvaluation, TopOptPreviewItem>();
            foreach (KeyValuePair<IEvaluation, List<TopoOptPreviewSubItem>> group in piecesByParent)
                preview.Add(group.Key, new TopOptPreviewItem { SubItems = group.Value.ToArray(), Visible = true });
            return preview;
        }

        /// <summary>
        /// The feature kernel's shrinkwrap of the targets (as the shrinkwrap tool makes it: see
        /// MeshShrinkwrapCommand), run in the active window; meshes is the wrap made, in the part of
        /// the first target. False when no wrap is made.
        /// </summary>
        internal static bool MeshShrinkwrapTGlib(IPart part, ICollection<IEvaluation> targets, ICollection<IEvaluation> conformingFaces,
            double minSize, double maxSize, double secondaryGapSize, bool useFeatureAngle, double featureAngle, double curvatureNormalAngle,
            bool keepOriginal, IProgressTrackerTask progressTracker, out ICollection<IMesh> meshes)
        {
            var command = new MeshShrinkwrapCommand(InteractionWindow.ActiveWindow, targets, conformingFaces ?? new List<IEvaluation>(),
                minSize, maxSize, secondaryGapSize, useFeatureAngle, featureAngle, curvatureNormalAngle, keepOriginal);
            command.Apply();
            meshes = command.ResultMeshes;
            return meshes.Count > 0;
        }

        /// <summary>Whether the mesh modeler's answer is an error.</summary>
        internal static bool Failed(IMeshModelerError error)
        {
            return error != null && error.Type != MeshModelerErrorType.None;
        }

        private static IList<INominalBody> CreateBodies(IPart parent, ICollection<ISolidBody> bodies)
        {
            List<INominalBody> created = new List<INominalBody>();
            if (bodies != null)
            {
                foreach (ISolidBody body in bodies)
                    created.Add(NominalBody.Create(parent, body));
            }
            return created;
        }

        /// <summary>
        /// The transform from the mesh's master space to the world: its master transform, and for
        /// an occurrence the occurrence's placement as well.
        /// </summary>
        internal static Matrix GetMasterToGlobal(IMesh mesh)
        {
            Matrix masterToGlobal = mesh.MasterTransform;
            IMeshOcc meshOcc = mesh as IMeshOcc;
            if (meshOcc != null)
                masterToGlobal = meshOcc.TransformFromMaster * masterToGlobal;
            return masterToGlobal;
        }
    

        /// <summary>
        /// A new mesh in the part of the lattice of struts given as pairs of points (each
        /// consecutive pair one strut), every strut a tube of the radius. Null when there is no
        /// strut or no tube is made.
        /// </summary>
        public static IMesh CreateMeshFromLattice(IPart part, Point3D[] points, double radius)
        {
            if (points == null)
                return null;
            List<Pair<Point3D, Point3D>> struts = new List<Pair<Point3D, Point3D>>();
            List<double> radii = new List<double>();
            for (int i = 0; i + 1 < points.Length; i += 2)
            {
                struts.Add(new Pair<Point3D, Point3D>(points[i], points[i + 1]));
                radii.Add(radius);
            }
            return CreateMeshFromStruts(part, struts, radii);
        }

        /// <summary>
        /// A new mesh in the part of the lattice of struts between the points, edgeIndices holding
        /// a pair of point indices for each strut and radii a radius for each point: a strut is a
        /// tube of the mean radius of its two ends. Null when there is no strut or no tube is made.
        /// </summary>
        public static IMesh CreateMeshFromLattice(IPart part, Point3D[] points, int[] edgeIndices, double[] radii)
        {
            if (points == null || edgeIndices == null || radii == null)
                return null;
            List<Pair<Point3D, Point3D>> struts = new List<Pair<Point3D, Point3D>>();
            List<double> strutRadii = new List<double>();
            for (int i = 0; i + 1 < edgeIndices.Length; i += 2)
            {
                int start = edgeIndices[i];
                int end = edgeIndices[i + 1];
                struts.Add(new Pair<Point3D, Point3D>(points[start], points[end]));
                strutRadii.Add((radii[start] + radii[end]) / 2.0);
            }
            return CreateMeshFromStruts(part, struts, strutRadii);
        }

        /// <summary>
        /// Meshes the zero set of an implicit function (inside where it is below zero) within the box
        /// from minimum to maximum: the box is sampled on a grid of facetCount cells a side, each
        /// cell split into six tetrahedra, each tetrahedron cut where the function crosses zero (by
        /// linear interpolation), the triangles turned to face away from the inside. The mesh goes
        /// in the part. The tracker steps after the sampling, the triangles and the mesh. False when
        /// nothing crosses zero or no mesh is made.
        /// </summary>
        public static bool MeshImplicitSurface(IPart part, System.Func<float, float, float, float> field, Point3D minimum, Point3D maximum,
            double facetCount, IProgressTrackerTask tracker)
        {
            int n = System.Math.Max(1, (int)facetCount);
            if (part == null || field == null)
                return false;
            double dx = (maximum.X - minimum.X) / n, dy = (maximum.Y - minimum.Y) / n, dz = (maximum.Z - minimum.Z) / n;
            var values = new float[n + 1, n + 1, n + 1];
            for (int i = 0; i <= n; i++)
                for (int j = 0; j <= n; j++)
                    for (int k = 0; k <= n; k++)
                        values[i, j, k] = field((float)(minimum.X + i * dx), (float)(minimum.Y + j * dy), (float)(minimum.Z + k * dz));
            if (tracker != null)
                tracker.Step();

            // The six tetrahedra of a cell around its diagonal from corner 0 to corner 7; corner c
            // is at (c & 1, (c >> 1) & 1, (c >> 2) & 1).
            int[][] tetrahedra =
            {
                new[] { 0, 1, 3, 7 }, new[] { 0, 3, 2, 7 }, new[] { 0, 2, 6, 7 },
                new[] { 0, 6, 4, 7 }, new[] { 0, 4, 5, 7 }, new[] { 0, 5, 1, 7 },
            };
            var corners = new List<Point3D>();
            var cellPoints = new Point3D[8];
            var cellValues = new float[8];
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    for (int k = 0; k < n; k++)
                    {
                        for (int c = 0; c < 8; c++)
                        {
                            int ci = i + (c & 1), cj = j + ((c >> 1) & 1), ck = k + ((c >> 2) & 1);
                            cellPoints[c] = new Point3D(minimum.X + ci * dx, minimum.Y + cj * dy, minimum.Z + ck * dz);
                            cellValues[c] = values[ci, cj, ck];
                        }
                        foreach (int[] tetrahedron in tetrahedra)
                            AddImplicitTriangles(tetrahedron, cellPoints, cellValues, corners);
                    }
            if (tracker != null)
                tracker.Step();
            if (corners.Count == 0)
                return false;

            IMesh mesh = GraphicsSceneContext.CreateMesh(part, ConnectedMesh.Create(corners.ToArray()));
            if (tracker != null)
                tracker.Step();
            return mesh != null;
        }

        /// <summary>The triangles where the function crosses zero in one tetrahedron, facing away from its inside corners.</summary>
        private static void AddImplicitTriangles(int[] tetrahedron, Point3D[] points, float[] values, List<Point3D> corners)
        {
            var inside = new List<int>();
            var outside = new List<int>();
            foreach (int c in tetrahedron)
                (values[c] < 0 ? inside : outside).Add(c);
            if (inside.Count == 0 || outside.Count == 0)
                return;

            var cut = new List<Point3D>();
            foreach (int a in inside)
                foreach (int b in outside)
                {
                    double t = values[a] / (double)(values[a] - values[b]);
                    cut.Add(points[a] + (points[b] - points[a]) * t);
                }
            Vector insideSum = Vector.Zero;
            foreach (int a in inside)
                insideSum += points[a] - Point3D.Origin;
            Point3D insideCentre = Point3D.Origin + insideSum / inside.Count;

            // One or three corners inside cut three edges (one triangle); two cut four (a quad,
            // whose cut points come in the order a0b0, a0b1, a1b0, a1b1).
            if (cut.Count == 3)
                AddFacingTriangle(cut[0], cut[1], cut[2], insideCentre, corners);
            else if (cut.Count == 4)
            {
                AddFacingTriangle(cut[0], cut[1], cut[3], insideCentre, corners);
                AddFacingTriangle(cut[0], cut[3], cut[2], insideCentre, corners);
            }
        }

        private static void AddFacingTriangle(Point3D a, Point3D b, Point3D c, Point3D insideCentre, List<Point3D> corners)
        {
            Vector normal = Vector.Cross(b - a, c - a);
            if (normal.Magnitude <= 0)
                return;
            Point3D centre = Point3D.Origin + ((a - Point3D.Origin) + (b - Point3D.Origin) + (c - Point3D.Origin)) / 3;
            corners.Add(a);
            if (Vector.Dot(normal, centre - insideCentre) >= 0)
            {
                corners.Add(b);
                corners.Add(c);
            }
            else
            {
                corners.Add(c);
                corners.Add(b);
            }
        }

        /// <summary>
        /// A new mesh in the part holding a tube (the mesh kernel's straight lattice strut) for each
        /// strut of non-zero length, of the strut's radius.
        /// </summary>
        private static IMesh CreateMeshFromStruts(IPart part, IList<Pair<Point3D, Point3D>> struts, IList<double> radii)
        {
            List<Point3D> corners = new List<Point3D>();
            for (int i = 0; i < struts.Count; i++)
            {
                if ((struts[i].Second - struts[i].First).Magnitude <= Accuracy.LinearResolution)
                    continue;
                ConnectedMesh tube = ConnectedMesh.CreateLatticeStructure(struts[i].First, struts[i].Second, 0.0, radii[i], true);
                if (tube == null)
                    continue;
                double[] tubePoints;
                int[] triangles;
                tube.IndexedMeshData(out tubePoints, out triangles);
                if (tubePoints == null || triangles == null)
                    continue;
                foreach (int index in triangles)
                    corners.Add(new Point3D(tubePoints[3 * index], tubePoints[3 * index + 1], tubePoints[3 * index + 2]));
            }
            if (part == null || corners.Count == 0)
                return null;
            return GraphicsSceneContext.CreateMesh(part, ConnectedMesh.Create(corners.ToArray()));
        }

        /// <summary>
        /// The sharps of the mesh the mesh finds (ConnectedMesh.FindSpikes, with the vertex and edge
        /// angle limits; the convexity passed is the option's place: both 0, convex 1, concave 2):
        /// each sharp vertex as a vertex point and each sharp edge as an edge point (its two ends),
        /// as the option asks. Null when the mesh has no facets or none is found.
        /// </summary>
        public static ICollection<IMeshPoint> MeshFindSharps(IMesh mesh, FixSharpsFindVerticesEdgesOption geometryOption,
            FixSharpsFindConvexConcaveOption concavityOption, double maxAngle, double maxEdgeAngle)
        {
            ConnectedMesh connectedMesh = GetConnectedMesh(mesh);
            if (connectedMesh == null)
                return null;
            int[] spikingVertices = null;
            int[] spikingEdges = null;
            if (!connectedMesh.FindSpikes(maxAngle, maxEdgeAngle, (int)concavityOption, ref spikingVertices, ref spikingEdges))
                return null;

            List<IMeshPoint> sharps = new List<IMeshPoint>();
            if (geometryOption != FixSharpsFindVerticesEdgesOption.Edges && spikingVertices != null && spikingVertices.Length > 0)
            {
                double[] points;
                int[] triangles;
                connectedMesh.IndexedMeshData(out points, out triangles);
                Dictionary<int, int> corners = new Dictionary<int, int>();
                for (int i = 0; i < triangles.Length; i++)
                {
                    if (!corners.ContainsKey(triangles[i]))
                        corners.Add(triangles[i], i);
                }
                foreach (int vertex in spikingVertices)
                {
                    int corner;
                    if (!corners.TryGetValue(vertex, out corner))
                        continue;
                    Point3D position = new Point3D(points[3 * vertex], points[3 * vertex + 1], points[3 * vertex + 2]);
                    sharps.Add(Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, MeshPoint.Create(mesh, corner / 3, corner % 3, position)));
                }
            }
            if (geometryOption != FixSharpsFindVerticesEdgesOption.Vertices && spikingEdges != null)
            {
                foreach (int edge in spikingEdges)
                {
                    Point3D start = connectedMesh.Vertices[connectedMesh.FacetBodyEdgeStartVertexIndex(edge)].Position;
                    Point3D end = connectedMesh.Vertices[connectedMesh.FacetBodyEdgeEndVertexIndex(edge)].Position;
                    IMeshPoint edgePoint = MeshPoint.Create(mesh, new[] { edge }, new[] { start, end });
                    if (edgePoint != null)
                        sharps.Add(Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, edgePoint));
                }
            }
            return sharps.Count > 0 ? sharps : null;
        }

        /// <summary>
        /// The largest turn of the guide normal per edge that the smoothing of the topology
        /// optimisation results uses when the caller gives none (the value the results module passes).
        /// </summary>
        private const double DefaultApolloSmoothing = 0.001;

        /// <summary>
        /// Brings the result of a topology optimisation (the facets of the solver's grid, x, y, z of
        /// each triangle corner one after the other, or a mesh) into the part, in world space: the
        /// facets are made one mesh, smoothed (guided normal field smoothing, turning the guide at
        /// most smoothing per edge; the default when smoothing is not above 0) when asked, and given
        /// as a mesh, or, back to CAD, as the solid bodies the modeler makes of them, or, to SubD, as a
        /// SubD body whose control cage is the mesh. Each body or mesh made is added to
        /// createdBodies; each boundary condition object is mapped in referenceMap to what stands for
        /// it in the result (the nearest face of the bodies made, or the mesh). Gives the first body
        /// made, or the mesh; null when there are no facets or nothing could be made.
        /// </summary>
        public static IEvaluation CreateMeshFromApolloData(IPart part, ProgressTrackerTask progress, float[] facets, IMesh mesh,
            ICollection<IEvaluation> createdBodies, IDictionary<IEvaluation, System.Tuple<double, bool>> boundaryConditions,
            IDictionary<IEvaluation, IEvaluation> referenceMap, bool smooth, double smoothing = -1, bool backToCad = false,
            string name = null, bool toSubD = false)
        {
            if (part == null)
                return null;
            ConnectedMesh connectedMesh = null;
            if (facets != null && facets.Length >= 9)
            {
                Point3D[] corners = new Point3D[facets.Length / 9 * 3];
                for (int i = 0; i < corners.Length; i++)
                    corners[i] = new Point3D(facets[3 * i], facets[3 * i + 1], facets[3 * i + 2]);
                connectedMesh = ConnectedMesh.Create(corners, 1.0, progress);
            }
            else if (mesh != null)
            {
                ConnectedMesh source = GetConnectedMesh(mesh.GetMaster());
                connectedMesh = source == null ? null : source.GetCopy(GetMasterToGlobal(mesh));
            }
            if (progress != null)
                progress.Step();
            if (connectedMesh == null)
                return null;

            if (smooth)
            {
                ConnectedMesh smoothed = connectedMesh.GuidedNormalFieldSmoothing(smoothing > 0 ? smoothing : DefaultApolloSmoothing, null, null, progress);
                if (smoothed != null)
                    connectedMesh = smoothed;
            }

            var made = new List<IEvaluation>();
            IMesh resultMesh = GraphicsSceneContext.CreateMesh(part, connectedMesh);
            if (resultMesh != null && name != null)
                CaptionHelper.SetName(resultMesh, name);

            if (toSubD && resultMesh != null)
            {
                INominalBody subD = SubDivHelper.CreateSubDivBodyFromMesh(resultMesh);
                resultMesh.Delete();
                resultMesh = null;
                if (subD != null)
                    made.Add(subD);
            }
            else if (backToCad && resultMesh != null)
            {
                double[] points;
                int[] triangles;
                connectedMesh.IndexedMeshData(out points, out triangles);
                resultMesh.Delete();
                resultMesh = null;
                if (points != null && triangles != null)
                {
                    Point3D[] corners = new Point3D[triangles.Length];
                    for (int i = 0; i < triangles.Length; i++)
                        corners[i] = new Point3D(points[3 * triangles[i]], points[3 * triangles[i] + 1], points[3 * triangles[i] + 2]);
                    IBodyRendering[] renderings;
                    ISolidBody[] solids = DefaultModeler.Modeler.CreateSolidFromFacets(corners, 1.0, true, progress, out renderings);
                    if (solids != null)
                    {
                        foreach (ISolidBody solid in solids)
                        {
                            if (solid != null)
                                made.Add(NominalBody.Create(part, solid));
                        }
                    }
                }
            }
            else if (resultMesh != null)
            {
                made.Add(resultMesh);
            }
            if (progress != null)
                progress.Step();
            if (made.Count == 0)
                return null;

            foreach (IEvaluation eval in made)
            {
                if (name != null && eval is INominalBody)
                    CaptionHelper.SetName(eval, name);
                if (createdBodies != null)
                    createdBodies.Add(eval);
            }
            if (boundaryConditions != null && referenceMap != null)
            {
                foreach (IEvaluation reference in boundaryConditions.Keys)
                {
                    IEvaluation replacement = NearestFace(reference, made) ?? made[0];
                    referenceMap[reference] = replacement;
                }
            }
            return made[0];
        }

        /// <summary>
        /// Turns the smoothed result mesh of a topology optimization back into CAD, as the auto skin
        /// does (CreateCADFromMesh): the modeler fits solid bodies to its facets (curves smoothed),
        /// placed where the mesh stands, made in the part. Each boundary condition reference of the
        /// map then points at the face of the new bodies nearest what it pointed at on the mesh (or
        /// the first body when no face is found). Gives the first body made; null when the mesh has
        /// no facets or the modeler makes nothing (the map is left as it was).
        /// </summary>
        public static IEvaluation CreateCADFromSmoothMeshAndBCs(IPart part, ProgressTrackerTask progress, IMesh mesh, IDictionary<IEvaluation, IEvaluation> bcRefToNewRefsMap)
        {
            ConnectedMesh connectedMesh = mesh == null || mesh.IsDeleted ? null : GetConnectedMesh(mesh);
            ISolidBody[] cadBodies = null;
            int numBadQuads, numMissingBsplines, patches;
            var made = new List<IEvaluation>();
            if (connectedMesh != null
                && DefaultModeler.Modeler.CreateCADFromMesh(connectedMesh, true, false, null, new string[0], null, null, null, new List<IEdge>(),
                    out cadBodies, out numBadQuads, out numMissingBsplines, out patches)
                && cadBodies != null)
            {
                Matrix toPlace = mesh.GetMaster().MasterTransform;
                foreach (ISolidBody cadBody in cadBodies)
                {
                    if (cadBody == null)
                        continue;
                    cadBody.Transform(toPlace);
                    made.Add(NominalBody.Create(part, cadBody));
                }
            }
            if (progress != null)
                progress.Step();
            if (made.Count == 0)
                return null;

            if (bcRefToNewRefsMap != null)
            {
                foreach (IEvaluation reference in new List<IEvaluation>(bcRefToNewRefsMap.Keys))
                {
                    IEvaluation onMesh = bcRefToNewRefsMap[reference] ?? reference;
                    bcRefToNewRefsMap[reference] = NearestFace(onMesh, made) ?? made[0];
                }
            }
            return made[0];
        }

        /// <summary>
        /// The face of the bodies nearest the middle of the object (null for an object with no box
        /// or bodies with no faces).
        /// </summary>
        private static IEvaluation NearestFace(IEvaluation reference, ICollection<IEvaluation> bodies)
        {
            IBounded bounded = reference as IBounded;
            if (bounded == null)
                return null;
            Point3D middle = bounded.GetBoundingBox(Matrix.Identity).Center;
            INominalFace nearest = null;
            double best = double.MaxValue;
            foreach (IEvaluation eval in bodies)
            {
                INominalBody body = eval as INominalBody;
                if (body == null || body.Form.Body == null)
                    continue;
                foreach (IFace face in body.Form.Body.Faces)
                {
                    double distance = (face.ProjectPoint(middle).Point - middle).Magnitude;
                    if (distance < best)
                    {
                        INominalFace designFace = body.Form.GetDesignFace(face);
                        if (designFace == null)
                            continue;
                        best = distance;
                        nearest = designFace;
                    }
                }
            }
            return nearest;
        }

        /// <summary>
        /// True when the mesh check (MeshCheckCommand, no warnings) finds an error in the mesh;
        /// error then tells the first fault. A mesh that can't be checked has no error found.
        /// </summary>
        public static bool MeshHasErrors(IMesh mesh, out string error)
        {
            error = null;
            var messages = new Dictionary<IMesh, IList<CheckMessage>>();
            MeshCheckCommand.Execute(new[] { mesh }, ModelerCheckLevel.ModelerDefault, false, messages);
            IList<CheckMessage> found;
            if (messages.TryGetValue(mesh, out found) && found.Count > 0)
            {
                error = found[0].ModelerMessage;
                return true;
            }
            return false;
        }
    }
}
