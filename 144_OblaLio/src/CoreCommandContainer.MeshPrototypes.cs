/*
 * Adds selection-driven mesh and body commands to the command container: stitching bodies across
 * shared faces, morphing, contracting, smoothing and dumping meshes, showing imprecise vertices,
 * projecting sketch curves onto a body, running the FPQ wrapper stages, and test builds of a
 * height-field surface and tetrahedral lattices. Every method reads ActiveWindow.RootContext,
 * checks what it needs, and passes its model edits as a Task to Session.Current.ExecuteCommand
 * under a command name. Each body sits in a while(true) loop that ends in break, so it runs once
 * and break also serves as an early exit. Several commands add their result as a new mesh or body
 * and name it through CaptionHelper.SetName.
 */
namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;
    using SRNominal;
    using Win32;
    using Application = System.Windows.Application;

    public partial class CoreCommandContainer : Component
    {
        /// <summary>
        /// Stitches bodies of the current part along their shared-topology face groups. It reads
        /// the part's ISharedTopologyFaceGroup children rather than the selection. Every group face
        /// is deleted from its body, and the pieces that separate are collected. All other bodies
        /// and pieces are then sewn onto the first body met.
        /// </summary>
        private void WolfSharedFacesInSelection()
        {
            while (true)
            {
                IInteractionContext rootContext = ActiveWindow.RootContext;

                // A HashSet keeps a face listed in more than one group from being collected twice.
                HashSet<INominalFace> faces = new HashSet<INominalFace>();

                foreach (ISharedTopologyFaceGroup group in CurrentPartHelper.GetCurrentPart(ActiveWindow).GetChildren<ISharedTopologyFaceGroup>())
                {
                    faces.AddRange(group.Faces);
                }

                // With no shared faces no command is executed.
                if (faces.Count > 0)
                {
                    Session.Current.ExecuteCommand("Stitch coincident faces", new Task(() =>
                    {
                        // rootBody becomes the first body in dictionary order, and every other
                        // body and split-off piece is sewn onto it.
                        OblaLio.Modeler.ISolidBody rootBody = null;
                        INominalBody rootOccBody = null;

                        HashSet<OblaLio.Modeler.ISolidBody> bodiesToStitch = new HashSet<OblaLio.Modeler.ISolidBody>();

                        // Holds the nominal bodies other than the root, so the final tracker can
                        // relate the sewn result to them as well as to rootOccBody.
                        HashSet<INominalBody> bodies = new HashSet<INominalBody>();
                        // Groups the modeler faces by owning nominal body, so DeleteFaces runs
                        // once per body with all its shared faces. Example: faces A1 and A2 on
                        // body A and B1 on body B give A→{A1, A2} and B→{B1}.
                        Dictionary<INominalBody, HashSet<OblaLio.Modeler.IFace>> dictionary = new Dictionary<INominalBody, HashSet<OblaLio.Modeler.IFace>>();

                        foreach (INominalFace face in faces)
                        {
                            // The cast requires every shared face's parent to be an INominalBody;
                            // any other parent type throws InvalidCastException.
                            INominalBody body = (INominalBody)face.Parent;

                            HashSet<OblaLio.Modeler.IFace> set = null;
                            if (!dictionary.TryGetValue(body, out set))
                            {
                                set = new HashSet<OblaLio.Modeler.IFace>();
                                dictionary[body] = set;
                            }
                            // Same requirement for IDesignFace; the modeler face, not the nominal
                            // face, is what DeleteFaces takes.
                            set.Add(((IDesignFace)face).ModelerFace);
                        }

                        foreach (KeyValuePair<INominalBody, HashSet<OblaLio.Modeler.IFace>> pair in dictionary)
                        {
                            INominalBody nomBody = pair.Key;
                            OblaLio.Modeler.ISolidBody body = nomBody.Form.Body;

                            ITracker tracker = new BodyTracker(nomBody);
                            // Faces are deleted before separation and sewing, so the sew works on
                            // bodies that already have the shared faces removed.
                            body.DeleteFaces(pair.Value, tracker);

                            // Deleting faces can leave a body in disjoint lumps. The pieces
                            // SeparateDisjoint returns are added to the sewing set, so none is
                            // left out.
                            ICollection<OblaLio.Modeler.ISolidBody> separations = body.SeparateDisjoint(false);

                            if (rootBody == null)
                            {
                                rootOccBody = nomBody;
                                rootBody = body;
                            }
                            else if (rootBody != body)
                            {
                                if (bodiesToStitch.Contains(body) == false)
                                {
                                    bodiesToStitch.Add(body);
                                    bodies.Add(nomBody);
                                }
                            }

                            // separations may be null or empty when nothing split off, and both
                            // cases are passed over.
                            if (separations != null && separations.Count > 0)
                            {
                                foreach (OblaLio.Modeler.ISolidBody separation in separations)
                                {
                                    if (rootBody != separation && bodiesToStitch.Contains(separation) == false)
                                    {
                                        bodiesToStitch.Add(separation);
                                    }
                                }
                            }
                        }

                        double tolerance = 0.0001;

                        ITracker newTracker = new BodyTracker(rootOccBody, bodies, (INominalBodyTracker) null);

                        // faces.Count > 0 guarantees at least one dictionary entry, so rootBody
                        // and rootOccBody are set by the time SewNew runs. The tolerance above and
                        // the false flag are passed through unchanged.
                        rootBody.SewNew(bodiesToStitch, tolerance, false, newTracker, null);

                    }));
                }

                break;
            }
        }

        /// <summary>
        /// With exactly two items selected, builds a copy of the first mesh whose vertices are
        /// moved to the closest similar points on the second mesh. Vertex positions and normals of
        /// the first mesh go through a matrix built from both meshes' master transforms before the
        /// search. The copy is added under the first mesh's parent as "Morphed mesh".
        /// </summary>
        private void WolfMeshComparison()
        {
            while (true)
            {
                IInteractionContext rootContext = ActiveWindow.RootContext;

                ICollection<IEvaluation> primarySelection = rootContext.Selection;
                // Exactly two members are required; one or three selected items issue no command.
                if (primarySelection != null && primarySelection.Count == 2)
                {
                    Session.Current.ExecuteCommand("Similar Positions", new Task(() =>
                    {
                        IMesh rootMesh = null;
                        IMesh otherMesh = null;

                        // Selection order decides roles: the first IMesh becomes the mesh that is
                        // copied and moved, the next the target. Non-mesh members are ignored.
                        foreach (IEvaluation mem in primarySelection)
                        {
                            IMesh mesh = mem as IMesh;

                            if (mesh != null)
                            {
                                if (rootMesh == null)
                                {
                                    rootMesh = mesh;
                                }
                                else
                                {
                                    otherMesh = mesh;
                                }
                            }
                        }

                        // When either member is not a mesh, the task returns before touching
                        // anything.
                        if (rootMesh == null || otherMesh == null)
                        {
                            return;
                        }

                        MeshDisplay first = GraphicsSceneContext.GetMeshDisplay(rootMesh);
                        MeshDisplay second = GraphicsSceneContext.GetMeshDisplay(otherMesh);

                        ConnectedMesh firstConnected = first.ConnectedMesh;
                        ConnectedMesh secondConnected = second.ConnectedMesh;

                        if (firstConnected != null && secondConnected != null)
                        {
                            // The root's inverse master transform times the other's master
                            // transform is applied to every vertex position and normal of the
                            // first mesh before querying the second.
                            Matrix translation = rootMesh.MasterTransform.Inverse * otherMesh.MasterTransform;
                            // The three arrays share one index, so slot i holds vertex i's
                            // transformed position, transformed normal and index.
                            Point3D[] points = new Point3D[firstConnected.VertexCount()];
                            Vector[] normals = new Vector[firstConnected.VertexCount()];
                            int[] indices = new int[firstConnected.VertexCount()];

                            for (int i = 0; i < firstConnected.VertexCount(); ++i)
                            {
                                points[i] = translation * firstConnected.Vertices[i].Position;
                                normals[i] = translation * firstConnected.VertexNormal(i);
                                // indices becomes the list 0..n-1, so ReplaceVertices replaces
                                // every vertex. Four vertices give {0, 1, 2, 3}, each matched to
                                // closest[i].
                                indices[i] = i;
                            }

                            Point3D[] closest = new Point3D[firstConnected.VertexCount()];

                            // The search runs under a pop-up progress tracker, and the using block
                            // disposes it as soon as the search returns.
                            using (ProgressTrackerTask tracker = new ProgressTrackerTask("Find similar positions", 20, ProgressTrackerTask.Options.PopupNoDelay))
                            {
                                secondConnected.ComputeClosestSimilarPoint(points, ref closest, normals, tracker);
                            }

                            ConnectedMesh similarMesh = firstConnected.ReplaceVertices(indices, closest, false);

                            CaptionHelper.SetName(GraphicsSceneContext.CreateMesh(rootMesh.Parent, similarMesh, null), "Morphed mesh", false, true);
                        }
                    }));
                }

                break;
            }
        }

        /// <summary>
        /// Contracts the first selected mesh with ContractMesh and adds the result beside it as
        /// "Contracted mesh". The original mesh is passed as the third CreateMesh argument and is
        /// left in place.
        /// </summary>
        private void WolfContractMesh()
        {
            while (true)
            {
                IInteractionContext rootContext = ActiveWindow.RootContext;

                ICollection<IEvaluation> primarySelection = rootContext.Selection;
                if (primarySelection != null && primarySelection.Count > 0)
                {
                    Session.Current.ExecuteCommand("Wolf contract mesh", new Task(() =>
                    {
                        // Only the first selected member is used; if it is not a mesh the task
                        // changes nothing.
                        IMesh mesh = primarySelection.GetFirstMember() as IMesh;
                        if (mesh != null)
                        {
                            MeshDisplay display = GraphicsSceneContext.GetMeshDisplay(mesh);

                            ConnectedMesh shrinked = display.ConnectedMesh.ContractMesh();

                            CaptionHelper.SetName(GraphicsSceneContext.CreateMesh(mesh.Parent, shrinked, mesh), "Contracted mesh", false, true);
                        }
                    }));
                }

                break;
            }
        }

        /// <summary>
        /// Calls DebugInfillDump on the connected mesh of the first selected mesh. The model is not
        /// changed; a first member that is not a mesh does nothing.
        /// </summary>
        private void WolfTriangleDebug()
        {
            while (true)
            {
                IInteractionContext rootContext = ActiveWindow.RootContext;

                ICollection<IEvaluation> primarySelection = rootContext.Selection;
                if (primarySelection != null && primarySelection.Count > 0)
                {
                    Session.Current.ExecuteCommand("Wolf mesh write debug file", new Task(() =>
                    {
                        IMesh mesh = primarySelection.GetFirstMember() as IMesh;
                        if (mesh != null)
                        {
                            MeshDisplay display = GraphicsSceneContext.GetMeshDisplay(mesh);

                            ConnectedMesh connectedMesh = display.ConnectedMesh;
                            connectedMesh.DebugInfillDump();
                        }
                    }));
                }

                break;
            }
        }

        /// <summary>
        /// Marks in red every vertex of the first selected body whose stored precision is larger
        /// than Accuracy.FitTolerance. The points are shown through a VisualBreakpoint.
        /// </summary>
        private void WolfShowLargeTolerantVertices()
        {
            while (true)
            {
                IInteractionContext rootContext = ActiveWindow.RootContext;

                ICollection<IEvaluation> primarySelection = rootContext.Selection;
                if (primarySelection != null && primarySelection.Count > 0)
                {
                    Session.Current.ExecuteCommand("Wolf show TVertices", new Task(() =>
                    {
                        INominalBody body = primarySelection.GetFirstMember() as INominalBody;
                        if (body != null)
                        {
                            // For an occurrence, vertices are read from the master body and mapped
                            // by TransformFromMaster. A plain body keeps the identity, so
                            // positions are used as stored.
                            Matrix occTransform = Matrix.Identity;

                            INominalBodyOcc occBody = body as INominalBodyOcc;
                            if (occBody != null)
                            {
                                occTransform = occBody.TransformFromMaster;
                            }

                            List<Vector4f> points = new List<Vector4f>();
                            INominalBody mBody = body.GetMaster();

                            double maxSize = 0.01;

                            foreach (OblaLio.Modeler.IVertex vertex in mBody.Form.Body.Vertices)
                            {
                                // Vertices without precision are skipped before Precision is read,
                                // so only measured tolerances are compared.
                                if (vertex.HasPrecision && vertex.Precision > Accuracy.FitTolerance)
                                {
                                    Point3D point = occTransform * vertex.Position;

                                    double size = (vertex.Precision > maxSize) ? maxSize : vertex.Precision;
                                    size = -5;
                                    points.Add(new Vector4f(point.X, point.Y, point.Z, size));
                                }
                            }

                            // When no vertex qualifies no VisualBreakpoint is created.
                            if (points.Count > 0)
                            {
                                using (VisualBreakpoint breakpoint = new VisualBreakpoint(true))
                                {
                                    breakpoint.AddPoints(points.ToArray(), -5,
                                                         Color.Red);
                                }
                            }
                        }
                    }));
                }

                break;
            }
        }

        /// <summary>
        /// Smooths the first selected mesh by guided normal-field filtering, adds the result as
        /// "Smoothed" and hides the original. A selected mesh point also works: its parent mesh is
        /// used, and a face point limits the work to that point's facets.
        /// </summary>
        private void WolfGuidedSmoothing()
        {
            while (true)
            {
                IInteractionContext rootContext = ActiveWindow.RootContext;

                ICollection<IEvaluation> primarySelection = rootContext.Selection;
                if (primarySelection != null && primarySelection.Count > 0)
                {
                    Session.Current.ExecuteCommand("Wolf mesh smoothing", new Task(() =>
                    {
                        IMesh mesh = primarySelection.GetFirstMember() as IMesh;
                        // Stays null when a whole mesh is selected, or when the selected mesh
                        // point is not a face point.
                        ICollection<int> faceSubset = null;

                        if (mesh == null)
                        {
                            IMeshPoint meshPoint = primarySelection.GetFirstMember() as IMeshPoint;
                            if (meshPoint != null)
                            {
                                mesh = meshPoint.Parent;

                                // An edge or vertex point still picks its parent mesh but leaves
                                // faceSubset null.
                                if (meshPoint.Code == MeshPointCode.Face)
                                {
                                    faceSubset = meshPoint.Facets;
                                }
                            }
                        }

                        if (mesh != null)
                        {
                            MeshDisplay display = GraphicsSceneContext.GetMeshDisplay(mesh);

                            ConnectedMesh originalMesh = display.ConnectedMesh;

                            ConnectedMesh smoothedMesh = null;

                            // π/3 is 60 degrees, the largest guide rotation allowed across one
                            // edge.
                            double maximumGuideRotationPerEdge = Math.PI / 3;

                            // The tracker is given 111 as its step value, and the seven stage
                            // names below go to the smoothing call along with it.
                            using (ProgressTrackerTask tracker = new ProgressTrackerTask("Smoothing mesh",
                                                                                         111,
                                                                                         ProgressTrackerTask.Options.PopupNoDelay))
                            {
                                smoothedMesh =
                                    originalMesh.GuidedNormalFieldSmoothing(maximumGuideRotationPerEdge,
                                                                            faceSubset, null, tracker,
                                                                            "Get Face Neighbors",
                                                                            "Get Vertex Neighbors",
                                                                            "Calculate Face Centers",
                                                                            "Calculate Face Areas",
                                                                            "Calculate Guidance Normals",
                                                                            "Filter Normals",
                                                                            "Adjust Vertices");
                            }

                            // Only a non-null result is added and the original hidden, so a null
                            // result leaves the scene as it was.
                            if (smoothedMesh != null)
                            {
                                CaptionHelper.SetName(GraphicsSceneContext.CreateMesh(mesh.Parent, smoothedMesh, mesh), "Smoothed", false, true);
                                // The source mesh is hidden, not deleted, so it stays in the part
                                // next to the smoothed copy.
                                mesh.SetVisible(false);
                            }
                        }
                    }));
                }

                break;
            }
        }

        /// <summary>
        /// Projects the selected sketch curves along −Z onto the selected body and turns each
        /// projected edge into a new sketch curve. The creation info is taken from the last
        /// selected sketch curve. All curves are created inside one Transaction that is committed
        /// at the end, and the elapsed time is reported on the status queue.
        /// </summary>
        private void WolfProjectWires()
        {
            while (true)
            {
                IInteractionContext rootContext = ActiveWindow.RootContext;

                ICollection<IEvaluation> primarySelection = rootContext.Selection;

                // The start time is read before ExecuteCommand and subtracted after it returns, so
                // the reported duration spans the whole ExecuteCommand call. The message reports
                // it in seconds.
                double time = SwissClock.SecondsTick;

                if (primarySelection != null && primarySelection.Count > 0)
                {
                    Session.Current.ExecuteCommand("Wolf project wires", new Task(() =>
                    {
                        ICollection<ITrimmedCurve> trimmedCurves = new List<ITrimmedCurve>();
                        INominalBody nominalBody = null;

                        ISketchCurve sketchCurve = null;

                        // Every sketch curve adds its trimmed curve. A later body replaces an
                        // earlier one, so only the last selected body and the last sketch curve
                        // are used.
                        foreach (IEvaluation selection in primarySelection)
                        {
                            ISketchCurve curve = selection as ISketchCurve;
                            if (curve != null)
                            {
                                trimmedCurves.Add(curve.TrimmedCurve);
                                sketchCurve = curve;
                            }
                            else
                            {
                                INominalBody body = selection as INominalBody;
                                if (body != null)
                                {
                                    nominalBody = body;
                                }
                            }
                        }

                        // Without a body the task returns before any transaction is opened.
                        if (nominalBody == null)
                        {
                            return;
                        }

                        using (Transaction transaction = new Transaction())
                        {
                            double accuracy = 0.01;

                            // The projection direction is fixed at (0, 0, −1), whatever the view
                            // or curves.
                            OblaLio.Geometry.Direction dir = new Direction(0, 0, -1);

                            // The cast assumes the body's form is a solid body, and 0.01 is passed
                            // as the projection accuracy.
                            ICollection<Pair<OblaLio.Modeler.IEdge, OblaLio.Modeler.IFace>> edges =
                                DefaultModeler.Modeler.ProjectLinesOnBody(trimmedCurves, dir, accuracy,
                                                                          (OblaLio.Modeler.ISolidBody)nominalBody.Form.Body);

                            // Only the edge (First) of each edge/face pair is used; the face it
                            // lies on is not read.
                            foreach (var containment in edges)
                            {
                                ITrimmedCurve tc = TrimmedCurve.Create(containment.First);

                                SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketchCurve), tc);
                            }

                            // Commit is reached only after every projected curve has been created.
                            transaction.Commit();
                        }
                    }));

                    time = SwissClock.SecondsTick - time;

                    Session.Current.StatusQueue.ReportStatus("Project wire took "+time+" second.", StatusMessageType.Information);
                }

                break;
            }
        }

        /// <summary>
        /// Collects the distinct modeler bodies behind the selected bodies and faces, gives each a
        /// tracker bound to its nominal body, and makes their edges conformal. It then runs the FPQ
        /// wrapper stages in a fixed order. Each stage is announced on a progress tracker before it
        /// runs.
        /// </summary>
        private void WolfFPQWrapper()
        {
            while (true)
            {
                IInteractionContext rootContext = ActiveWindow.RootContext;

                ICollection<IEvaluation> primarySelection = rootContext.Selection;

                if (primarySelection != null && primarySelection.Count > 0)
                {
                    Session.Current.ExecuteCommand("FPQ wrapper", new Task(() =>
                    {
                        // extract the list of bodies
                        List<OblaLio.Modeler.ISolidBody> bodies = new List<OblaLio.Modeler.ISolidBody>();
                        INominalBody rootNomBody = null;
                        List<INominalBody> occBodies = new List<INominalBody>();

                        Dictionary<OblaLio.Modeler.IBody, INominalBody> bodyLookup = new Dictionary<OblaLio.Modeler.IBody, INominalBody>();

                        foreach (IEvaluation selection in primarySelection)
                        {
                            // A selected face is resolved to its parent body; other selection
                            // types are ignored.
                            INominalBody nomBody = selection as INominalBody;
                            if (nomBody == null)
                            {
                                INominalFace nomFace = selection as INominalFace;
                                if (nomFace != null)
                                {
                                    nomBody = nomFace.Parent;
                                }
                            }
                            if (nomBody != null)
                            {
                                INominalBody getBody = null;
                                // bodyLookup, keyed by modeler body, removes duplicates. Selecting
                                // a body and one of its faces, or two faces of one body, adds that
                                // body once. The first distinct body becomes rootNomBody and the
                                // others go to occBodies.
                                if (!bodyLookup.TryGetValue(nomBody.Form.Body, out getBody))
                                {
                                    bodies.Add(nomBody.Form.Body);
                                    if (rootNomBody == null)
                                    {
                                        rootNomBody = nomBody;
                                    }
                                    else
                                    {
                                        occBodies.Add(nomBody);
                                    }

                                    bodyLookup[nomBody.Form.Body] = nomBody;
                                }
                            }
                        }

                        if (bodies.Count > 0)
                        {
                            // The maximum local side length is tied to the fit tolerance, at 250
                            // times Accuracy.FitTolerance.
                            double localMaxSide = 250 * Accuracy.FitTolerance;

                            ITracker rootTracker = new BodyTracker(rootNomBody, occBodies.ToArray());

                            // Every body in bodies was stored in bodyLookup, so each lookup finds
                            // its nominal body and every tracker is bound to a real one.
                            IDictionary<Modeler.ISolidBody, Modeler.ITracker> dictionary = new Dictionary<Modeler.ISolidBody, Modeler.ITracker>(bodies.Count);
                            foreach (OblaLio.Modeler.ISolidBody body in bodies)
                            {
                                INominalBody nom = null;
                                bodyLookup.TryGetValue(body, out nom);
                                Modeler.ITracker tracker = new BodyTracker(nom);
                                dictionary[body] = tracker;
                            }

                            // Edges are made conformal on the same body/tracker map before the
                            // wrapper is built from it.
                            FPQWrapper.MakeBodyEdgesConformal(dictionary, localMaxSide);

                            using (ProgressTrackerTask tracker = new ProgressTrackerTask("FPQ compute", 7, ProgressTrackerTask.Options.PopupNoDelay))
                            {
                                // The stage methods take no arguments and return nothing, so the
                                // wrapper instance carries the results from one stage to the next.
                                // They run in the order below.
                                FPQWrapper wrapper = new FPQWrapper(dictionary, localMaxSide);

                                tracker.Step("Generate global meshes");
                                wrapper.GenerateGlobalMeshesFromBodies();

                                tracker.Step("Clash facets");
                                wrapper.ClashMeshes(false);

                                tracker.Step("Find T-junctions");
                                wrapper.FindTJunctions();

                                tracker.Step("Project T-junctions");
                                wrapper.ProjectTJunctions();

                                tracker.Step("Find X-junctions");
                                wrapper.FindXJunctions();

                                // NumberOfWiresToEmbed is read before EmbedWires, so the step
                                // message shows the count at that point.
                                tracker.Step("Embedding " + wrapper.NumberOfWiresToEmbed() + " wires");
                                wrapper.EmbedWires();
                            }
                        }
                    }));
                }

                break;
            }
        }

        #region "Test"

        /// <summary>
        /// Fits a B-spline surface body through the vertices of the first selected mesh, treating
        /// them as a grid. The points are sorted with MyPointComparer, and the row length is the
        /// number of leading points that share the first point's X. The mesh and the current part
        /// are read before the command runs, and the body is added to that part as "HeighField".
        /// </summary>
        private void WolfTestHeightfield()
        {
            while (true)
            {
                IInteractionContext rootContext = ActiveWindow.RootContext;

                ICollection<IEvaluation> primarySelection = rootContext.Selection;
                if (primarySelection != null && primarySelection.Count > 0)
                {
                    // LINQ First() takes the first member; if it is not a mesh, no command is
                    // issued.
                    IMesh meshRoot = primarySelection.First() as IMesh;
                    if (meshRoot != null)
                    {
                        IPart part = CurrentPartHelper.GetCurrentPart(ActiveWindow);
                        Session.Current.ExecuteCommand("Create Heighfield from mesh", new Task(() =>
                        {
                            MeshDisplay display = GraphicsSceneContext.GetMeshDisplay(meshRoot);

                            ConnectedMesh connectedMesh = display.ConnectedMesh;
                            if (connectedMesh != null)
                            {
                                ConnectedMesh.VertexList vertices = connectedMesh.Vertices;

                                Point3D[] pnts = new Point3D[vertices.Count];
                                for (int i = 0; i < vertices.Count; ++i)
                                {
                                    pnts[i] = vertices[i].Position;
                                }

                                MyPointComparer comp = new MyPointComparer();
                                Array.Sort(pnts, comp);

                                // stride counts how many points from the start have an X within
                                // FitTolerance of pnts[0].X, stopping at the first one that
                                // differs. Example: 12 points whose first four share X give stride
                                // 4.
                                int stride = 1;
                                for (int i = 1; i < vertices.Count; ++i)
                                {
                                    if (Math.Abs(pnts[0].X - pnts[i].X) >= Accuracy.FitTolerance)
                                    {
                                        break;
                                    }

                                    stride++;
                                }

                                // Integer division gives the number of rows. With 12 points and
                                // stride 4, count is 3; with 13 points it is still 3, and the
                                // leftover point is not counted in either dimension.
                                int count = vertices.Count / stride;

                                // The fitting tolerance passed in is 100 times
                                // Accuracy.FitTolerance.
                                double eps = 100 * Accuracy.FitTolerance;

                                OblaLio.Modeler.ISolidBody body = DefaultModeler.Modeler.FitBSplineSurfaceAndCreateBody(count, stride, pnts, eps);

                                CaptionHelper.SetName(NominalBody.Create(part, body), "HeighField", false, true);
                            }
                        }));
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Builds a tetrahedral lattice inside a shelled body. The body of the selected faces is
        /// shelled in place, the space the shell removed is isolated as a void body, and that void
        /// is shrinkwrapped into a volume mesh. The volume mesh is then tetrahedralised, and every
        /// tet edge becomes a cylinder. The first cylinder body is added to the part as "Lattice",
        /// and the temporary volume mesh is deleted.
        /// </summary>
        private void WolfTestCreateTetMeshInfillForShelledModel()
        {
            while (true)
            {
                IInteractionContext rootContext = ActiveWindow.RootContext;

                ICollection<IEvaluation> primarySelection = rootContext.Selection;
                if (primarySelection != null && primarySelection.Count > 0)
                {
                    HashSet<INominalFace> nomFaces = new HashSet<INominalFace>();
                    INominalBody nomBody = null;

                    // Only faces are collected; other selected items are ignored.
                    foreach (IEvaluation selection in primarySelection)
                    {
                        INominalFace face = selection as INominalFace;
                        if (face != null)
                        {
                            nomFaces.Add(face);
                        }
                    }

                    // With no faces selected, break leaves the loop and no command runs.
                    if (nomFaces.Count == 0)
                    {
                        break;
                    }

                    // The body is the parent of the first face in the set, and every face in faces
                    // is passed to Shell on that body.
                    nomBody = nomFaces.GetFirstMember().Parent;

                    // This negative offset is passed to Shell.
                    double offset = -0.001;

                    //make a list of the modeler faces
                    ICollection<OblaLio.Modeler.IFace> faces = new List<OblaLio.Modeler.IFace>();
                    // The modeler faces are gathered before ExecuteCommand, and the task uses this
                    // list.
                    foreach (INominalFace face in nomFaces)
                    {
                        faces.Add(face.ModelerFace);
                    }

                    Session.Current.ExecuteCommand("Create Shelled body with lattice", new Task(() =>
                    {
                        using (ProgressTrackerTask tracker = new ProgressTrackerTask("Body optimize", 20, ProgressTrackerTask.Options.PopupNoDelay))
                        {
                            ITracker itracker = new BodyTracker(nomBody);
                            OblaLio.Modeler.IModelerStatus modelerStatus = null;
                            OblaLio.Modeler.ISolidBody shellBody = nomBody.Form.Body;

                            // The copy is taken before shelling, so void_body keeps the original,
                            // unshelled shape.
                            OblaLio.Modeler.ISolidBody void_body = shellBody.Copy(null);

                            tracker.SetMessage("Creating shelled body");

                            // Shell changes nomBody's own modeler body in place, reported through
                            // itracker.
                            shellBody.Shell(offset, faces, itracker, modelerStatus);

                            tracker.Step();

                            OblaLio.Modeler.BooleanOptions booleanOptions = new OblaLio.Modeler.BooleanOptions();

                            tracker.SetMessage("Creating void body");

                            // Subtracting a copy of the shelled body from the unshelled copy
                            // leaves the part of the original the shell no longer fills, which is
                            // the void.
                            OblaLio.Modeler.ISolidBody inner_body = shellBody.Copy(null);

                            void_body.Boolean(inner_body, OblaLio.Modeler.BooleanOperation.Subtraction, booleanOptions, null, modelerStatus);

                            tracker.Step();

                            //create shell geometry
                            IPart part = CurrentPartHelper.GetCurrentPart(ActiveWindow);
                            ICollection<IEvaluation> gotoBodies = new List<IEvaluation>();

                            // The void is wrapped as a nominal body so it can go into the
                            // IEvaluation list the shrinkwrap helper takes.
                            INominalBody voidOccBody = NominalBody.CreateComplete(nomBody, void_body);

                            gotoBodies.Add(voidOccBody);

                            tracker.SetMessage("Shrinkwrap void");

                            // This value serves as both angle deviations for the shrinkwrap and as
                            // the size passed to CreateTetMesh.
                            double angle_deviation = 0.003;

                            ICollection<IMesh> volumeMeshes = new List<IMesh>();

                            // 40 * (π/180) is 40 degrees in radians, about 0.698.
                            MeshBodyHelper.MeshShrinkwrapTGlib(part, gotoBodies, null, angle_deviation, angle_deviation, -1, true, 40 * (Math.PI / 180), 0, false, tracker, out volumeMeshes);

                            tracker.Step();

                            // LINQ First() throws InvalidOperationException if the shrinkwrap
                            // returned no mesh.
                            IMesh volume = volumeMeshes.First();
                            MeshDisplay display = GraphicsSceneContext.GetMeshDisplay(volume);

                            ConnectedMesh voidConnected = display.ConnectedMesh;
                            if(voidConnected != null)
                            {
                                tracker.SetMessage("Create tet mesh");

                                int inside = 0;

                                ConnectedMesh tetMesh = voidConnected.CreateTetMesh(angle_deviation, false, ref inside);

                                tracker.Step();

                                // Six floats per tet edge: the start x, y, z, then the end x, y,
                                // z. With 100 edges the array holds 600 floats, and count finishes
                                // at 600.
                                float[] points = new float[tetMesh.Edges.Count * 6];
                                int count = 0;

                                for (int ix = 0; ix < tetMesh.Edges.Count; ++ix)
                                {
                                    Point3D start = tetMesh.Vertices[tetMesh.Edges[ix].Start].Position;
                                    Point3D end = tetMesh.Vertices[tetMesh.Edges[ix].End].Position;

                                    points[count++] = (float) start.X;
                                    points[count++] = (float)start.Y;
                                    points[count++] = (float)start.Z;
                                    points[count++] = (float)end.X;
                                    points[count++] = (float)end.Y;
                                    points[count++] = (float)end.Z;
                                }

                                double size = 0.0001;

                                tracker.SetMessage("Create cylinders");

                                // Only the first body returned from the cylinder call is added to
                                // the part.
                                ICollection<OblaLio.Modeler.ISolidBody> shellBodies = DefaultModeler.Modeler.CreateCylindersFromPoints(points, size);

                                tracker.Step();

                                OblaLio.Modeler.ISolidBody createdBody = shellBodies.GetFirstMember();
                                
                                CaptionHelper.SetName(NominalBody.Create(part, createdBody), "Lattice", false, true);

                                tracker.SetMessage("faceting");
                            }

                            // The shrinkwrap volume mesh is deleted whether or not a lattice was
                            // built, so the part keeps only the void body and the lattice.
                            volume.Delete();
                        }
                    }));
                }

                break;
            }
        }

        /// <summary>
        /// Tetrahedralises the first mesh in the selection at a fixed size of 0.002. Every tet edge
        /// becomes a cylinder through the same six-floats-per-edge layout, and the first body
        /// returned is added to the current part as "Lattice".
        /// </summary>
        private void WolfTestCreateTestMesh()
        {
            while (true)
            {
                IInteractionContext rootContext = ActiveWindow.RootContext;

                ICollection<IEvaluation> primarySelection = rootContext.Selection;
                if (primarySelection != null && primarySelection.Count > 0)
                {
                    IMesh meshRoot = null;
                    // This break ends only the foreach and keeps the first IMesh found. The break
                    // below leaves the outer loop when none was found.
                    foreach (IEvaluation selection in primarySelection)
                    {
                        meshRoot = selection as IMesh;
                        if(meshRoot != null)
                        {
                            break;
                        }
                    }

                    if (meshRoot == null)
                    {
                        break;
                    }

                    // The display and connected mesh are read before ExecuteCommand, and the task
                    // captures them.
                    MeshDisplay display = GraphicsSceneContext.GetMeshDisplay(meshRoot);
                    ConnectedMesh mesh = display.ConnectedMesh;
                    double size = 0.002;

                    
                    // When the display has no connected mesh, no command is issued.
                    if (mesh != null)
                    {
                        Session.Current.ExecuteCommand("Create Tets for mesh", new Task(() =>
                        {
                            int inside = 0;
                            ConnectedMesh tetMesh = mesh.CreateTetMesh(size,  false, ref inside);

                            float[] points = new float[tetMesh.Edges.Count * 6];
                            int count = 0;

                            for (int ix = 0; ix < tetMesh.Edges.Count; ++ix)
                            {
                                Point3D start = tetMesh.Vertices[tetMesh.Edges[ix].Start].Position;
                                Point3D end = tetMesh.Vertices[tetMesh.Edges[ix].End].Position;

                                points[count++] = (float)start.X;
                                points[count++] = (float)start.Y;
                                points[count++] = (float)start.Z;
                                points[count++] = (float)end.X;
                                points[count++] = (float)end.Y;
                                points[count++] = (float)end.Z;
                            }

                            double cylinderSize = 0.0001;

                            ICollection<OblaLio.Modeler.ISolidBody> shellBodies = DefaultModeler.Modeler.CreateCylindersFromPoints(points, cylinderSize);

                            OblaLio.Modeler.ISolidBody createdBody = shellBodies.GetFirstMember();
                            // Unlike the height-field command, the current part is looked up
                            // inside the task, at the time it runs.
                            CaptionHelper.SetName(NominalBody.Create(CurrentPartHelper.GetCurrentPart(ActiveWindow), createdBody), "Lattice", false, true);
                        }));
                    }
                    
                }
                break;
            }
        }

        #endregion
    }
}
