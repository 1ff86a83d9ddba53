/*
 * Provides scripting helpers that drive subdivision and mesh operations: snapping subdivision
 * edges to a sketch curve, reading a subdivision cage vertex position, remeshing a mesh around
 * protected regions, reading mesh mass properties, building strut lattices from mesh edges, and
 * sweeping a profile along a path derived from iso edge loops. Each method first unwraps its API
 * wrapper arguments into the underlying document objects. Methods that change the document do
 * their work inside a named command passed to the current session. Occurrences are handled by
 * converting between master and occurrence space with TransformFromMaster, so results land in the
 * right place inside parts and assemblies.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;

using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal
{

    public static partial class CustomMethods
    {
        /// <summary>
        /// Returns true when the snap inside the command reports success for at least one body;
        /// otherwise the default stays false, including when no edges qualify or the curve does not
        /// unwrap. Edges whose master modeler edge is not a subdivision edge are skipped.
        /// </summary>
        public static bool SnapSubDEdgesToCurve(IList<IDesignEdge> designEdges, IDesignCurve designCurve, bool pointPerp = false)
        {
            bool success = false;
            // Selected edges are grouped by their parent body so each body gets one tracker and
            // one snap call, however many of its edges were picked.
            Dictionary<OblaLio.INominalBody, HashSet<OblaLio.INominalEdge>> nominalBodyWithSelectedEdges = new Dictionary<OblaLio.INominalBody, HashSet<OblaLio.INominalEdge>>();

            foreach (IDesignEdge dEdge in designEdges)
            {
                OblaLio.INominalEdge nEdge = OblaLio.Api.V23.DesignEdgeGeneral.Unwrap("designEdge", dEdge);

                // A null unwrap result and edges of non-subdivision bodies are both dropped here,
                // so mixed selections are filtered rather than rejected.
                if (nEdge != null && OblaLio.Occurrence.GetMaster(nEdge).ModelerEdge is OblaLio.Modeler.ISubDivEdge)
                {
                    HashSet<OblaLio.INominalEdge> nominalEdges = null;
                    // The first edge seen for a body creates its set; later edges of the same body
                    // join that set, and the HashSet ignores an edge passed twice.
                    if (!nominalBodyWithSelectedEdges.TryGetValue(nEdge.Parent, out nominalEdges))
                    {
                        nominalEdges = new HashSet<OblaLio.INominalEdge>();
                        nominalBodyWithSelectedEdges.Add(nEdge.Parent, nominalEdges);
                    }
                    nominalEdges.Add(nEdge);
                }
            }

            OblaLio.Sketch.ISketchCurve sketchCurve = DesignCurveGeneral.Unwrap(nameof(designCurve), designCurve);

            // The command is issued only when there is a curve and at least one qualifying edge;
            // otherwise nothing runs and false is returned.
            if (sketchCurve != null && nominalBodyWithSelectedEdges.Count > 0)
            {
                OblaLio.UserInterface.Session.Current.ExecuteCommand("Snap to Curve", new OblaLio.Task(() =>
                {
                    foreach (KeyValuePair<OblaLio.INominalBody, HashSet<OblaLio.INominalEdge>> kv in nominalBodyWithSelectedEdges)
                    {
                        // The tracker is built on the master body, so the change is made to the
                        // shared master geometry rather than to one occurrence.
                        OblaLio.INominalBody masterNc = OblaLio.Occurrence.GetMaster(kv.Key);
                        OblaLio.Modeler.ITracker tracker = new OblaLio.BodyTracker(masterNc, Array.Empty<OblaLio.INominalBody>());

                        // Both end vertices of every selected edge are collected; the set removes
                        // shared ones, so adjacent edges A-B and B-C give three vertices, not
                        // four.
                        HashSet<OblaLio.Modeler.IVertex> vertices = new HashSet<OblaLio.Modeler.IVertex>();
                        foreach (OblaLio.INominalEdge e in kv.Value)
                        {
                            vertices.Add(e.DesignEdge.ModelerEdge.Start);
                            vertices.Add(e.DesignEdge.ModelerEdge.End);
                        }

                        //We are generating the sketch inside context of some Part/Assy.. That means we need to convert the sketch curve from global space to local space.
                        //Therefore we will need to apply the transform 'inverse' to the curve.
                        OblaLio.Geometry.ICurve sketchCurveGeom = sketchCurve.TrimmedCurve.Curve;
                        // The transformed copy is made only for an occurrence whose transform is
                        // not the identity; masters and untransformed occurrences use the curve
                        // geometry as it is.
                        if (kv.Key is OblaLio.INominalBodyOcc mNbo && !mNbo.TransformFromMaster.IsIdentity)
                        {
                            sketchCurveGeom = sketchCurveGeom.CreateTransformedCopy(mNbo.TransformFromMaster.Inverse);
                        }

                        // Any single body that snaps successfully makes the overall result true,
                        // even if other bodies fail.
                        if (OblaLio.Commands.SubDivHelper.SnapVerticesToCurve(vertices, sketchCurveGeom, pointPerp, tracker))
                        {
                            success = true;
                        }
                    }
                }));
            }
            return success;
        }

        #region SubdD - Cage vertex position related.

        /// <summary>
        /// Returns the default point when the body does not unwrap, its form is not a subdivision
        /// body, or the index does not give a subdivision vertex, so callers cannot tell those
        /// cases from a real vertex at that position.
        /// </summary>
        public static global::OblaLio.Api.V23.Geometry.Point SubDCagePointPosition(IDesignBody designBody, int vertexIndex)
        {
            global::OblaLio.Api.V23.Geometry.Point cagePosition = default(global::OblaLio.Api.V23.Geometry.Point);
            OblaLio.INominalBody nBody = OblaLio.Api.V23.DesignBodyGeneral.Unwrap(nameof(designBody), designBody);

            if (nBody != null)
            {
                // The cast to IBodyForm is direct, so a body whose form is not an IBodyForm throws
                // here instead of falling through to the default.
                if (((OblaLio.IBodyForm)nBody.Form).Body is OblaLio.Modeler.ISubDivBody subDBody && subDBody.GetIVertexFromIndex(vertexIndex) is OblaLio.Modeler.ISubDivVertex subDVertex)
                {
                    OblaLio.Geometry.Point3D cagePoint = subDVertex.CageVertexPosition;
                    // The cage position is read from the master geometry; for a transformed
                    // occurrence it is mapped through TransformFromMaster so the returned point is
                    // in the occurrence's space.
                    if (nBody is OblaLio.INominalBodyOcc nBodyOcc && !nBodyOcc.TransformFromMaster.IsIdentity)
                    {
                        cagePoint = nBodyOcc.TransformFromMaster * cagePoint;
                    }
                    cagePosition = global::OblaLio.Api.V23.Geometry.Point.Create(cagePoint.X, cagePoint.Y, cagePoint.Z);
                }
            }
            return cagePosition;
        }

        #endregion

        #region Mesh related.

        /// <summary>
        /// Builds temporary mesh bodies in a private mesh model, merges the protected regions into
        /// the target, remeshes, optionally offsets and repairs, then writes the result as a new
        /// mesh. The out arrays hold the final vertices, triangle indices and, per protected
        /// region, the facet indices it maps to in the result.
        /// </summary>
        public static void RemeshWithProtectedRegions(IDesignMesh tagetMesh, IList<IDesignMesh> protectedRegions, double maxEdgeLength, bool curvatureDepRemesh, double offset, bool undoOffsetAsPostOp, bool fixNonManifoldEdges, out float[] vertices, out int[] indices, out int[][] newSelections)
        {
            // The outputs start as null so they have a value on every path before GetMesh fills
            // them.
            vertices = null;
            indices = null;
            newSelections = null;

            // The using block disposes the mesh model and every body created in it once the result
            // has been copied out into arrays and a connected mesh.
            using (OblaLio.Modeler.IMeshModel meshModel = OblaLio.Modeler.DefaultModeler.MeshModeler.CreateModel())
            {
                OblaLio.IMesh sMesh = OblaLio.Api.V23.DocObjectGeneral.Unwrap("designMesh", tagetMesh) as OblaLio.IMesh;
                OblaLio.Geometry.Matrix meshMasterToGlobal = sMesh.MasterTransform;
                OblaLio.Modeler.IMeshBody MeshBodyTobeRemeshed = null;
                IList<OblaLio.Modeler.IMeshSelection> meshSelectionInput = new List<OblaLio.Modeler.IMeshSelection>();
                OblaLio.Modeler.IMeshSelection selAllCurrentBody = null;

                // For an occurrence the master transform is combined with TransformFromMaster so
                // the temporary body is built in the same global space as the protected regions.
                if (sMesh is OblaLio.IOccurrence sOcc)
                {
                    OblaLio.IMeshOcc meshOcc = sMesh as OblaLio.IMeshOcc;
                    meshMasterToGlobal = meshMasterToGlobal * meshOcc.TransformFromMaster;
                }

                OblaLio.ConnectedMesh connectedMesh = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(sMesh).ConnectedMesh;
                MeshBodyTobeRemeshed = OblaLio.Commands.MeshBodyHelper.CreateMeshBodyFromConnectedMesh(meshModel, connectedMesh, meshMasterToGlobal);
                selAllCurrentBody = meshModel.CreateSelection(MeshBodyTobeRemeshed);

                IList<OblaLio.Modeler.IMeshBody> protectedBodies = new List<OblaLio.Modeler.IMeshBody>();
                // Each protected region is placed in global space, added as a body, and its
                // selection appended; each region's remesh is passed every selection collected so
                // far, including those of earlier regions.
                for (int i = 0; i < protectedRegions.Count(); ++i)
                {
                    OblaLio.IMesh protecteddMesh = OblaLio.Api.V23.DocObjectGeneral.Unwrap("designMesh", protectedRegions[i]) as OblaLio.IMesh;
                    OblaLio.Geometry.Matrix protectedMeshMasterToGlobal = protecteddMesh.MasterTransform;

                    if (protecteddMesh is OblaLio.IOccurrence protectedSoccu)
                    {
                        OblaLio.IMeshOcc protectedmeshOcc = protecteddMesh as OblaLio.IMeshOcc;
                        protectedMeshMasterToGlobal = protectedMeshMasterToGlobal * protectedmeshOcc.TransformFromMaster;
                    }
                    OblaLio.ConnectedMesh protectedConnectedMesh = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(protecteddMesh).ConnectedMesh;
                    protectedBodies.Add(OblaLio.Commands.MeshBodyHelper.CreateMeshBodyFromConnectedMesh(meshModel, protectedConnectedMesh, protectedMeshMasterToGlobal));

                    OblaLio.Modeler.IMeshBody protectedBodyMeshBody = protectedBodies.Last();
                    meshSelectionInput.Add(meshModel.CreateSelection(protectedBodyMeshBody));
                    protectedBodyMeshBody.Remesh(-1, -1, maxEdgeLength, meshSelectionInput, false, -1, false, false, curvatureDepRemesh);
                    // With a positive offset the region is offset by the last selection, which is
                    // the one just added for this region; zero or negative offsets skip this step.
                    if (offset > 0)
                        protectedBodyMeshBody.OffsetSolid(offset, 1e-09, meshSelectionInput.Last());
                }
                // All protected bodies are united into the target so the single remesh below sees
                // them as one body.
                for (int i = 0; i < protectedBodies.Count(); ++i)
                {
                    MeshBodyTobeRemeshed.Boolean(protectedBodies[i], OblaLio.Modeler.BooleanOperation.Unite);
                }
                // The whole-body selection is appended only for this remesh; the list is then
                // trimmed with RemoveTail before it is used as the protected-region selections
                // below.
                meshSelectionInput.Add(selAllCurrentBody);
                MeshBodyTobeRemeshed.Remesh(-1, -1, maxEdgeLength, meshSelectionInput, false, -1, false, false, curvatureDepRemesh);
                OblaLio.Collections.ListHelper.RemoveTail(meshSelectionInput);
                // Unless the offset is to be undone after mapping, the inward offset is applied
                // here to the union of all protected-region selections on the merged body.
                if (!undoOffsetAsPostOp && offset > 0 && meshSelectionInput.Count > 0)
                {
                    // This indexes the first element, so it runs only when there is at least one
                    // protected region.
                    OblaLio.Modeler.IMeshSelection protectedRegionSel = meshSelectionInput[0];
                    for (int i = 1; i < meshSelectionInput.Count(); ++i)
                    {
                        protectedRegionSel = protectedRegionSel.Unite(meshSelectionInput[i]);
                    }
                    MeshBodyTobeRemeshed.OffsetSolid(-offset, 1e-09, protectedRegionSel);
                }
                // Non-manifold repair is followed by shell removal on the merged body when
                // requested.
                if (fixNonManifoldEdges)
                {
                    MeshBodyTobeRemeshed.FixNonManifoldEdges();
                    MeshBodyTobeRemeshed.RemoveShells();
                }

                // The mesh is read out before mapping, and the mapped selections list facet
                // indices in this same output, one array per protected region.
                MeshBodyTobeRemeshed.GetMesh(out vertices, out indices);
                MeshBodyTobeRemeshed.MapSelections(meshSelectionInput, out newSelections);

                OblaLio.ConnectedMesh finalConnectedMesh = OblaLio.ConnectedMesh.Create(vertices, indices);

                // In post-op mode the offset is undone on the final mesh: every facet of every
                // mapped region is gathered, and the three vertex indices of each such facet are
                // collected, despite the set's name, so the offset moves those vertices by
                // -offset.
                if (undoOffsetAsPostOp && offset > 0)
                {
                    HashSet<int> protectedRegionFacets = new HashSet<int>();
                    HashSet<int> protectedRegionEdges = new HashSet<int>();
                    // For example, a mapped facet 5 whose corners are vertices 2, 9 and 11 adds 5
                    // to the facet set and 2, 9 and 11 to the vertex set; shared corners are
                    // stored once.
                    for (int i = 0; i < newSelections.Count(); ++i)
                    {
                        for (int j = 0; j < newSelections[i].Count(); ++j)
                        {
                            protectedRegionFacets.Add(newSelections[i][j]);
                            int cfi = newSelections[i][j];
                            protectedRegionEdges.Add(finalConnectedMesh.GetVertexIndex(cfi, 0));
                            protectedRegionEdges.Add(finalConnectedMesh.GetVertexIndex(cfi, 1));
                            protectedRegionEdges.Add(finalConnectedMesh.GetVertexIndex(cfi, 2));
                        }
                    }
                    finalConnectedMesh = finalConnectedMesh.Offset(protectedRegionEdges.ToArray(), -offset, protectedRegionFacets);

                    // The offset mesh is rebuilt with the identity transform because its vertices
                    // already come from the merged body's output.
                    OblaLio.Geometry.Matrix noTransform = OblaLio.Geometry.Matrix.Identity;
                    OblaLio.Modeler.IMeshBody offsetResultTobeFixed = OblaLio.Commands.MeshBodyHelper.CreateMeshBodyFromConnectedMesh(meshModel, finalConnectedMesh, noTransform);
                    // The selection list is rebuilt against the new body from the mapped facet
                    // arrays so the repairs below can be mapped back to regions again.
                    meshSelectionInput.Clear();
                    for (int i = 0; i < newSelections.Count(); ++i)
                    {
                        meshSelectionInput.Add(meshModel.CreateSelection(offsetResultTobeFixed, newSelections[i]));
                    }
                    // Self-intersections left by the offset are repaired first, then the optional
                    // non-manifold repair runs as in the non-post-op path.
                    offsetResultTobeFixed.FixSelfIntersections(null, true);
                    if (fixNonManifoldEdges)
                    {
                        offsetResultTobeFixed.FixNonManifoldEdges();
                        offsetResultTobeFixed.RemoveShells();
                    }
                    offsetResultTobeFixed.GetMesh(out vertices, out indices);
                    offsetResultTobeFixed.MapSelections(meshSelectionInput, out newSelections);

                    finalConnectedMesh = OblaLio.ConnectedMesh.Create(vertices, indices);
                }
                
                // The new mesh is created under the master's parent with the global transform; for
                // an occurrence source it is then replaced by its equivalent occurrence so it
                // appears where the source was.
                OblaLio.IMesh newMesh = OblaLio.UserInterface.GraphicsSceneContext.CreateMesh(OblaLio.Occurrence.GetMaster(sMesh).Parent, finalConnectedMesh, meshMasterToGlobal);

                if (sMesh is OblaLio.IOccurrence destSOcc)
                {
                    newMesh = OblaLio.Occurrence.GetEquivalentOccurrence(destSOcc, newMesh);
                }
                OblaLio.Api.V23.DesignMeshGeneral.Wrap(newMesh);
            }
        }
        /// <summary>
        /// Fills mp from the master mesh's connected mesh; when there is no display or no connected
        /// mesh the array is left as the caller passed it.
        /// </summary>
        public static void GetMeshMassPropertiesV2(IDesignMesh designMesh, [System.Runtime.InteropServices.Out] double[] mp)
        {
            OblaLio.UserInterface.MeshDisplay display = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(OblaLio.Occurrence.GetMaster(OblaLio.Api.V23.DocObjectGeneral.Unwrap(nameof(designMesh), designMesh) as OblaLio.IMesh));
            if (display != null && display.ConnectedMesh != null)
            {
                display.ConnectedMesh.TryGetMassProperties(mp, false, false);
            }
        }

        /// <summary>
        /// Creates a lattice/strut structure based on an input mesh. Each edge of the mesh generates a separate strut.
        /// </summary>
        /// <param name="designMesh">Mesh</param>
        /// <param name="voronoi">True if voronoi lattice should be created</param>
        /// <param name="radius">Radius of the lattice</param>
        public static void Stringer(IDesignMesh designMesh, bool voronoi, double radius)
        {
            // Returns without creating anything when the mesh has no display or the display has no
            // connected mesh.
            OblaLio.IMesh mesh = OblaLio.Api.V23.DocObjectGeneral.Unwrap(nameof(designMesh), designMesh) as OblaLio.IMesh;
            OblaLio.UserInterface.MeshDisplay meshDis = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(mesh);
            if (meshDis == null)
                return;
            OblaLio.ConnectedMesh cm = meshDis.ConnectedMesh;
            if (cm == null)
                return;

            OblaLio.ConnectedLattice connectedLattice = null;
            // In Voronoi mode the struts join face centroids across each edge instead of following
            // the mesh edges.
            if (voronoi)
            {
                //Get centroid for each face
                OblaLio.Geometry.Point3D[] centroids = new OblaLio.Geometry.Point3D[cm.FaceCount()];
                // Each centroid is the centroid of the face's three vertex positions, stored at
                // the face's index so edges can look it up by face index.
                for (int i = 0; i < centroids.Length; i++)
                {
                    OblaLio.ConnectedMeshFace meshFace = cm.Faces[i];
                    centroids[i] = OblaLio.Geometry.Point3D.GetCentroid(new OblaLio.Geometry.Point3D[]{
                        cm.Vertices[meshFace.V0].Position,
                        cm.Vertices[meshFace.V1].Position,
                        cm.Vertices[meshFace.V2].Position,
                    });
                }

                List<OblaLio.Geometry.Point3D> segments = new List<OblaLio.Geometry.Point3D>();
                int edgeCnt = cm.EdgeCount();
                for (int i = 0; i < edgeCnt; i++)
                {
                    OblaLio.ConnectedMeshEdge edge = cm.Edges[i];
                    int[] faces = edge.Faces;
                    // An edge with one face lies on an open boundary; it adds three segments: two
                    // halves of the edge and a strut from its midpoint to the face centroid.
                    if (faces.Length == 1)
                    {
                        //Edge of only 1 element, i.e. an open edge
                        //Create a dummy centroid in the middle of this edge
                        OblaLio.Geometry.Point3D startPt = cm.Vertices[edge.Start].Position;
                        OblaLio.Geometry.Point3D endPt = cm.Vertices[edge.End].Position;
                        OblaLio.Geometry.Point3D dummyCentroid = OblaLio.Geometry.Point3D.GetMidPoint(startPt, endPt);

                        //Add both halves of the open edge
                        segments.Add(startPt);
                        segments.Add(dummyCentroid);

                        segments.Add(dummyCentroid);
                        segments.Add(endPt);

                        //Add edges from midpt to centroid
                        segments.Add(dummyCentroid);
                        segments.Add(centroids[faces[0]]);
                    }
                    else
                    {
                        //Add edges from centroid to centroid
                        segments.Add(centroids[faces[0]]);
                        segments.Add(centroids[faces[1]]);
                    }
                }
                //Create lattice from line segments
                connectedLattice = OblaLio.ConnectedLattice.CreateLatticeFromLineSegments(segments.ToArray(), OblaLio.Geometry.Accuracy.LengthAccuracy);
            }

            // Without a lattice the vertex array is sized to the mesh and filled from mesh
            // positions below; with a lattice the lattice's own vertices are used.
            OblaLio.Geometry.Point3D[] vertices = (connectedLattice == null) ? new OblaLio.Geometry.Point3D[cm.VertexCount()] : connectedLattice.Vertices();
            double[] radii = new double[vertices.Length];
            for (int i = 0; i < vertices.Length; i++)
            {
                if (connectedLattice == null)
                    vertices[i] = cm.Vertices[i].Position;
                // Every node gets the same radius, so struts have uniform thickness.
                radii[i] = radius;
            }
            int[] lines = null;
            // Lines are stored flat with pair i at positions 2i and 2i+1; for example, mesh edge 4
            // from vertex 10 to vertex 12 gives lines[8] = 10 and lines[9] = 12.
            if (connectedLattice == null)
            {
                lines = new int[cm.EdgeCount() * 2];
                for (int i = 0; i < cm.EdgeCount(); i++)
                {
                    lines[2 * i] = cm.Edges[i].Start;
                    lines[2 * i + 1] = cm.Edges[i].End;
                }
            }
            else
            {
                OblaLio.Collections.Pair<int, int>[] edges = connectedLattice.EdgePairIndices();
                lines = new int[edges.Length * 2];
                for (int i = 0; i < edges.Length; i++)
                {
                    lines[2 * i] = edges[i].First;
                    lines[2 * i + 1] = edges[i].Second;
                }
            }
            // The lattice mesh is created under the input mesh's parent, so the source mesh itself
            // stays unchanged.
            OblaLio.Commands.MeshBodyHelper.CreateMeshFromLattice(mesh.Parent, vertices, lines, radii);

        }

        /// <summary>
        /// A helper method that creates a sweep from the iso edge loop.
        /// The parameters are mesh point inputs.
        /// It creates an iso edge loop using the first mesh point to be swept along the path created by the the second and third point.
        /// </summary>
        /// <param name="design_mesh">Mesh</param>
        /// <param name="mp1">Mesh point 1 - the edge loop from this point will be swept along the path created by point 2 and 3.</param>
        /// <param name="mp2">Mesh point 2</param>
        /// <param name="mp3">Mesh point 3</param>
        /// <param name="profileCurve">Curve for profile.</param>
        public static void CreateSweepFromIso(IDesignMesh design_mesh, Modeler.IMeshPoint mp1, Modeler.IMeshPoint mp2, Modeler.IMeshPoint mp3, IDesignCurve profileCurve)
        {
            // All arguments are unwrapped before the command runs, so argument problems surface
            // outside the command.
            OblaLio.IMesh mesh = OblaLio.Api.V23.DocObjectGeneral.Unwrap(nameof(design_mesh), design_mesh) as OblaLio.IMesh;

            OblaLio.Sketch.ISketchCurve profile = OblaLio.Api.V23.DesignCurveGeneral.Unwrap(nameof(profileCurve), profileCurve);
            
            OblaLio.IMeshPoint mp1_ = Internal.MeshPointGeneral.Unwrap(nameof(mp1), mp1);
            OblaLio.IMeshPoint mp2_ = Internal.MeshPointGeneral.Unwrap(nameof(mp2), mp2);
            OblaLio.IMeshPoint mp3_ = Internal.MeshPointGeneral.Unwrap(nameof(mp3), mp3);

            OblaLio.UserInterface.Session.Current.ExecuteCommand("Create sweep from iso", new OblaLio.Task(() =>
            {
                OblaLio.UserInterface.MeshDisplay display = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(mesh);
                if (display != null && display.ConnectedMesh != null)
                {
                    OblaLio.ConnectedMesh cm = display.ConnectedMesh;

                    // The same iso loop threshold is used for all three points so their loops are
                    // selected by one rule.
                    double threshold = 0.984;
                    // A mesh point code of Edge0 picks facet edge 0, Edge1 picks edge 1, and any
                    // other code picks edge 2.
                    int mp1EdgeIdx = mp1_.Code == OblaLio.MeshPointCode.Edge0 ? 0 : (mp1_.Code == OblaLio.MeshPointCode.Edge1 ? 1 : 2);
                    int mp1_eIdx = cm.GetEdgeIndexFromFacetAndFacetEdge(mp1_.FacetIndex, mp1EdgeIdx);
                    cm.SelectIsoEdgeLoop(mp1_eIdx, threshold, out OblaLio.Collections.Pair<int[], OblaLio.Geometry.Point3D[]> mp1Edgeloop);

                    int mp2EdgeIdx = mp2_.Code == OblaLio.MeshPointCode.Edge0 ? 0 : (mp2_.Code == OblaLio.MeshPointCode.Edge1 ? 1 : 2);
                    int mp2_eIdx = cm.GetEdgeIndexFromFacetAndFacetEdge(mp2_.FacetIndex, mp2EdgeIdx);
                    cm.SelectIsoEdgeLoop(mp2_eIdx, threshold, out OblaLio.Collections.Pair<int[], OblaLio.Geometry.Point3D[]> mp2EdgeLoop);

                    int mp3EdgeIdx = mp3_.Code == OblaLio.MeshPointCode.Edge0 ? 0 : (mp3_.Code == OblaLio.MeshPointCode.Edge1 ? 1 : 2);
                    int mp3_eIdx = cm.GetEdgeIndexFromFacetAndFacetEdge(mp3_.FacetIndex, mp3EdgeIdx);
                    cm.SelectIsoEdgeLoop(mp3_eIdx, threshold, out OblaLio.Collections.Pair<int[], OblaLio.Geometry.Point3D[]> mp3EdgeLoop);

                    // The path is built only when all three loops have the same point count, so
                    // the points can be paired by index; otherwise nothing is created.
                    if (((mp1Edgeloop.Second.Length == mp2EdgeLoop.Second.Length) && (mp1Edgeloop.Second.Length == mp3EdgeLoop.Second.Length)))
                    {
                        int len = mp1Edgeloop.Second.Length;
                        OblaLio.Geometry.Point3D[] pts = new OblaLio.Geometry.Point3D[len];
                        // Point i of each loop gives three points for a circle, and its center
                        // becomes path point i, so a path of len points follows the centers of the
                        // loops.
                        for (int i = 0; i < len; i++)
                        {
                            OblaLio.Geometry.ICircle circle = OblaLio.Geometry.CircleFactory.CreateCircle(mp1Edgeloop.Second[i], mp2EdgeLoop.Second[i], mp3EdgeLoop.Second[i]);
                            pts[i] = circle.Origin;
                        }

                        // The spline is fitted through the centers with zero end tangents and the
                        // fit tolerance.
                        var trimmedCurveInputGeom = OblaLio.Modeler.DefaultModeler.Modeler.CreateSplineByFittingPts(pts, OblaLio.Geometry.Vector.Zero, OblaLio.Geometry.Vector.Zero, OblaLio.Geometry.Accuracy.FitTolerance, false, out double t);
                        // The fitted path is shown in red in a visual breakpoint before the sweep
                        // is attempted.
                        using (OblaLio.VisualBreakpoint breakpoint = new OblaLio.VisualBreakpoint(true))
                        {
                            breakpoint.Add(trimmedCurveInputGeom, System.Drawing.Color.Red);
                        }

                        // For a circular profile, the path is reversed when its start is farther
                        // than the fit tolerance from the circle's center, so the sweep starts at
                        // the profile.
                        if (profile.TrimmedCurve.Curve is OblaLio.Geometry.ICircle circleTcProfile)
                        {
                            if (OblaLio.Geometry.Point3D.GetDistanceOfTwoPoints(circleTcProfile.Origin, trimmedCurveInputGeom.StartPoint) > OblaLio.Geometry.Accuracy.FitTolerance)
                            {
                                //Need to reverse.
                                trimmedCurveInputGeom = OblaLio.Geometry.TrimmedCurve.ReverseTrimmedCurve(trimmedCurveInputGeom);
                            }
                        }

                        var md = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel();
                        OblaLio.Collections.Set<OblaLio.Geometry.ITrimmedCurve> set1 = new OblaLio.Collections.Set<OblaLio.Geometry.ITrimmedCurve>();
                        set1.Add(trimmedCurveInputGeom);
                        OblaLio.Collections.Set<OblaLio.Geometry.ITrimmedCurve> profileList = new OblaLio.Collections.Set<OblaLio.Geometry.ITrimmedCurve>();
                        profileList.Add(profile.TrimmedCurve);
                        // The path set and the profile set are passed to ExtrudeSketch in a fresh
                        // model to sweep the profile along the path.
                        var extruder = md.ExtrudeSketch(set1, profileList, null, true, true);

                        // A successful sweep becomes a new body named sweep under the mesh's
                        // parent; if the sweep returns null, the fitted path is added instead as a
                        // design curve in the master part.
                        if (extruder != null)
                        {
                            OblaLio.NominalBody.CreateComplete(mesh.Parent, extruder, "sweep");
                        }
                        else
                        {
                            var profileApi = global::OblaLio.Api.V23.Geometry.TrimmedCurve.Wrap(trimmedCurveInputGeom);
                            OblaLio.Api.V23.Part partIn = OblaLio.Api.V23.Part.Wrap(OblaLio.Occurrence.GetMaster(mesh.Parent));
                            global::OblaLio.Api.V23.DesignCurve.Create(partIn, profileApi);
                        }
                    }
                }
            }));
        }
        #endregion Mesh related.
    }
}
