/*
 * Developer commands for the core command container read the active window's selection, find the
 * meshes, nominal bodies, faces or sketch curves they need by casting each selected evaluation,
 * and then run geometry work. Most of them wrap that work in a Task passed to
 * Session.Current.ExecuteCommand with a caption, so that the work runs as one named command.
 * Several look up a mesh's ConnectedMesh through GraphicsSceneContext.GetMeshDisplay and hand new
 * ConnectedMesh results back to GraphicsSceneContext.CreateMesh in the current part. Longer steps
 * are wrapped in a ProgressTrackerTask disposed by a using block, and outcomes are reported
 * through the session status queue or Trace.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Diagnostics;

namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    public partial class CoreCommandContainer : Component
    {
        #region commands
        /// <summary>
        /// Marks the triangles of a selected mesh that lie on the selected CAD faces. The primary
        /// selection must hold the mesh and the secondary selection the faces or bodies; the result
        /// replaces the selection with a single MeshPoint.
        /// </summary>
        private void WolfTestMeshSelectionFromCADModel()
        {
            var activeContext = this.ActiveWindow.RootContext;
            var selection = activeContext.Selection; // one mesh is selected
            var secondarySelection = activeContext.SecondarySelection; // then select the CAD model

            // Both selections must be non-empty; otherwise the method does nothing.
            if (selection is not null && selection.Count > 0 && secondarySelection is not null && secondarySelection.Count > 0)
            {
                IMesh mesh = null;

                // The first selected item that is an IMesh is used, and any further meshes are
                // ignored.
                foreach (IEvaluation eval in selection)
                {
                    mesh = eval as IMesh;
                    if (mesh is not null)
                        break;
                }

                if (mesh is null)
                    return;
                // The ConnectedMesh from the mesh display supplies the triangle and vertex data
                // that is compared against the CAD faces.
                BodyDisplay bodyDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
                var connectedmesh = bodyDisplay.ConnectedMesh;

                // A selected face is added as it is, and a selected body adds all its faces, so a
                // face selected both ways is listed twice; the HashSet of triangle indices later
                // removes repeated hits.
                List<INominalFace> nomfaces = new List<INominalFace>();

                foreach (IEvaluation eval in secondarySelection)
                {
                    INominalFace nomface = eval as INominalFace;

                    if (nomface is not null)
                        nomfaces.Add(nomface);
                    else
                    {
                        INominalBody nombody = eval as INominalBody;

                        if (nombody is not null)
                            nomfaces.AddRange(nombody.Faces);
                    }
                }

                // Nothing is executed when no face was collected from the secondary selection.
                if (connectedmesh is not null && nomfaces is not null && nomfaces.Count > 0)
                {
                    Session.Current.ExecuteCommand("Create mesh selection from nominal faces", new Task(() =>
                    {
                        // The same tolerance is used to inflate each face's box and to accept
                        // point distances, so a triangle must pass both tests with one margin.
                        double tol = 10.0 * Accuracy.FitTolerance;

                        // extract the triangles from the mesh
                        Point3D[] points = new Point3D[3 * connectedmesh.Faces.Count];
                        // Triangle i is flattened into points[3i], points[3i+1] and points[3i+2],
                        // and the later loops rely on this fixed stride of three to address a
                        // triangle's corners.
                        for (int i = 0; i < connectedmesh.Faces.Count; i++)
                        {
                            ConnectedMeshFace face = connectedmesh.Faces[i];

                            points[3 * i] = connectedmesh.Vertices[face.V0].Position;
                            points[3 * i + 1] = connectedmesh.Vertices[face.V1].Position;
                            points[3 * i + 2] = connectedmesh.Vertices[face.V2].Position;
                        }

                        // get the faceting of the CAD model
                        var cadNomBodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)nomfaces.First().Parent);

                        // Holds indices of accepted mesh triangles across all faces; a triangle
                        // accepted for two faces is stored once.
                        HashSet<int> facesWithinSelection = new HashSet<int>();

                        foreach (var nomface in nomfaces)
                        {
                            IFaceInfo faceInfo = null;
                            // A face without an entry in its body display's PerFaceInfo is
                            // skipped, because it gives no MeshBox for the coarse test.
                            GraphicsSceneContext.GetBodyDisplay((IDesignBody)nomface.Parent).PerFaceInfo.TryGetValue(nomface.ModelerFace, out faceInfo);

                            if (faceInfo is not null)
                            {
                                Box faceBox = faceInfo.MeshBox;
                                faceBox = faceBox.Inflate(tol);

                                // eval[i] records whether triangle i passed the box test for this
                                // face; the flag is reused later to match compacted distances back
                                // to triangle indices.
                                bool[] eval = new bool[connectedmesh.Faces.Count];
                                int countEvaluatedTrue = 0;

                                for (int i = 0; i < connectedmesh.Faces.Count; i++)
                                {
                                    // A triangle is a candidate only if all three corners lie
                                    // inside the inflated box, which is a cheap filter before the
                                    // exact distance query.
                                    eval[i] = faceBox.Contains(points[i * 3]) && faceBox.Contains(points[i * 3 + 1]) && faceBox.Contains(points[i * 3 + 2]);

                                    if (eval[i])
                                        countEvaluatedTrue++;
                                }

                                if (countEvaluatedTrue > 0)
                                {
                                    // Candidate corners are copied into a compact array in
                                    // triangle order. For example, with five triangles where only
                                    // triangles 1 and 3 pass, evaluatedPoints holds points[3..5]
                                    // followed by points[9..11].
                                    Point3D[] evaluatedPoints = new Point3D[3 * countEvaluatedTrue];
                                    int index = 0;

                                    for (int i = 0; i < connectedmesh.Faces.Count; i++)
                                    {
                                        if (eval[i])
                                        {
                                            for (int j = 0; j < 3; j++)
                                            {
                                                evaluatedPoints[index++] = points[i * 3 + j];
                                            }
                                        }
                                    }

                                    ICollection<IFace> targetEvaluate = new List<IFace>(1);
                                    targetEvaluate.Add(nomface.ModelerFace);

                                    // The face is copied into a temporary body of its own so the
                                    // distance query measures only to this face, and that body is
                                    // disposed right after the query.
                                    ISolidBody body = (nomface.Parent.Form.Body as ISolidBodyInternal).CopyFacesIntoNewBody(targetEvaluate);
                                    IList<double> distances = null;
                                    IList<Point3D> closestPoints = null;
                                    // distances is expected to hold one value per point, in the
                                    // same order as evaluatedPoints.
                                    body.PointDistance(evaluatedPoints, 3 * countEvaluatedTrue, out distances, out closestPoints);
                                    body.Dispose();

                                    // check if points are withint tolerance
                                    index = 0;
                                    for (int i = 0; i < connectedmesh.Faces.Count; i++)
                                    {
                                        if (eval[i])
                                        {
                                            // index counts candidates, not triangles, so candidate
                                            // k reads distances[3k] to distances[3k+2]; in the
                                            // example above index 0 maps to triangle 1 and index 1
                                            // to triangle 3. All three corners must be within
                                            // tolerance of the face.
                                            if (Math.Abs(distances[3 * index]) < tol && Math.Abs(distances[3 * index + 1]) < tol && Math.Abs(distances[3 * index + 2]) < tol)
                                            {
                                                facesWithinSelection.Add(i);
                                            }

                                            index++;
                                        }
                                    }
                                }
                            }
                        }

                        // When no triangle matched, the selection is left unchanged.
                        if (facesWithinSelection.Count > 0)
                        {
                            var meshPoint = MeshPoint.Create(mesh, facesWithinSelection.ToArray());

                            // The new MeshPoint becomes the only primary selection, and the
                            // secondary selection is cleared so the CAD faces are no longer
                            // selected.
                            activeContext.Selection = CollectionHelper.Create<IEvaluation>(new IEvaluation[] { meshPoint });
                            activeContext.SecondarySelection = new List<IEvaluation>();
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Sweeps a selected mesh along a selected sketch curve and replaces the mesh with the
        /// swept result. The mesh is taken from the primary selection and the curve from the
        /// secondary selection.
        /// </summary>
        private void WolfTestTool3DSweep()
        {
            // select one mesh at a first, second select a square (sketch curve in a circle) sketch
            var activeContext = this.ActiveWindow.RootContext;

            var selection = activeContext.Selection;
            var secondarySelection = activeContext.SecondarySelection;

            IMesh mesh = null;

            // Both selections are enumerated without a null check, so they must exist when the
            // command runs.
            foreach (IEvaluation eval in selection)
            {
                mesh = eval as IMesh;
                if (mesh is not null)
                    break;
            }

            ISketchCurve cloop = null;

            foreach (IEvaluation eval in secondarySelection)
            {
                cloop = eval as ISketchCurve;
                if (cloop is not null)
                    break;
            }

            if (mesh is not null && cloop is not null)
            {
                ITrimmedCurve tc = cloop.TrimmedCurve;

                if (tc is not null)
                {
                    // The curve is divided into this many steps, and one transform is built for
                    // each step.
                    int nSteps = 1000;

                    var frames = DefaultModeler.Modeler.CreateTransformsFor3DSweep(tc, nSteps);

                    var bodyDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
                    var connectedmesh = bodyDisplay.ConnectedMesh;

                    Matrix[] transforms = new Matrix[nSteps];
                    for (int i = 0; i < nSteps; i++)
                    {
                        // Each transform maps the first frame onto frame i + 1, so the frames
                        // array must hold nSteps + 1 entries; frames[0] serves as the reference
                        // pose of the mesh.
                        transforms[i] = Matrix.CreateTransformFromFrameToFrame(frames[0], frames[i + 1]);
                    }

                    if (connectedmesh is not null)
                    {
                        Session.Current.ExecuteCommand("Create 3D sweep", new Task(() =>
                        {
                            var part = CurrentPartHelper.GetCurrentPart(this.ActiveWindow);

                            using (ProgressTrackerTask progress = new ProgressTrackerTask("Creating 3D sweep", 10, ProgressTrackerTask.Options.PopupWithDelay))
                            {
                                // The frames are built outside the command task, while the sweep
                                // itself runs inside the task with a progress tracker.
                                ConnectedMesh cm = connectedmesh.Make3DSweep(transforms, 1000.0, progress);

                                if (cm is not null)
                                {
                                    IMesh sweepMesh = GraphicsSceneContext.CreateMesh(part, cm);

                                    if (sweepMesh is not null)
                                    {
                                        // The original mesh is deleted only after a swept mesh has
                                        // been built and added to the part, so a failed sweep
                                        // leaves the input in place.
                                        mesh.Delete();
                                    }
                                }
                            }
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Builds a mesh of the implicit function ImplicitSurfaceTest inside a cube centred on the
        /// origin and adds it to the current part.
        /// </summary>
        private void WolfTestToolImplicitSurface()
        {
            var activeContext = this.ActiveWindow.RootContext;
            var selection = activeContext.Selection;

            Session.Current.ExecuteCommand("Create sample implicit surface", new Task(() =>
            {
                var part = CurrentPartHelper.GetCurrentPart(this.ActiveWindow);

                double halfWidth = 2.0;
                Point3D Min = new Point3D(-halfWidth, -halfWidth, -halfWidth);
                Point3D Max = new Point3D(halfWidth, halfWidth, halfWidth);
                // With halfWidth 2.0 the box spans from -2 to 2 on each axis.
                Box MeshBox = new Box(new Point3D[] { Min, Max });

                // The meshing tolerance is taken from the box size, so it grows or shrinks with
                // halfWidth.
                double tolerance = MeshBox.Diameter / 200.0;

                using (var progress = new ProgressTrackerTask("Generate implicit surface mesh", 4, false))
                {
                    // A false return throws CommandException inside the command task, so the
                    // failure reaches the command's caller.
                    if (!MeshBodyHelper.MeshImplicitSurface(part, ImplicitSurfaceTest, Min, Max, tolerance, progress))
                    {
                        throw CommandException.Create("Failed to make implicit surface mesh");
                    }

                    ActiveWindow.ShowSection = false;
                }
            }));
        }

        /// <summary>
        /// Reads a list of numbers from a text file, builds cylinders from them, facets the result
        /// and adds that faceting to the current part as a mesh.
        /// </summary>
        private void WolfTestTool1()
        {
            var activeContext = this.ActiveWindow.RootContext;
            var selection = activeContext.Selection;

            Session.Current.ExecuteCommand("Create lattice from file", new Task(() =>
            {
                // The first pass only counts lines, so the float array can be sized before the
                // second pass fills it.
                StreamReader objReader = File.OpenText("c:\\temp\\edges.txt");
                int count = 0;
                string line = "";
                while ((line = objReader.ReadLine()) != null)
                {
                    count++;
                }
                objReader.Close();

                // The file is opened again for the second pass, and the finally block closes it
                // even if a line fails to parse.
                objReader = File.OpenText("c:\\temp\\edges.txt");
                float[] ArrayFloatEdges = new float[count];
                int index = 0;
                try
                {
                    while ((line = objReader.ReadLine()) != null)
                    {
                        float x = (float)(Convert.ToDouble(line));
                        ArrayFloatEdges[index] = x;
                        index++;
                    }
                }
                finally
                {
                    objReader.Close();
                }

                // Only the first solid body returned by the modeler is used.
                ISolidBody body = CollectionHelper.GetFirstMember<ISolidBody>(DefaultModeler.Modeler.CreateCylindersFromPoints(ArrayFloatEdges, 0.001));

                var meshSettings = UserSettings.Default.MeshSettings;

                // The tessellation uses fixed values here, while aspect ratio, maximum edge length
                // and multithreading come from the user settings.
                TessellationInfo info = new TessellationInfo(
                            0.001,
                            40.0,
                            meshSettings.AspectRatio,
                            meshSettings.MaxEdgeLength,
                            UserSettings.Default.MultiThreadedFaceting);
                IBodyRendering rend = body.GetFacetRendering(null, info);

                // The first pass counts the regular facets of every face, three points each, so
                // the points array has exactly the size the second pass fills.
                int n = 0;
                foreach (IFaceRendering faceRend in rend.FaceRendering.Values)
                {
                    var verts = faceRend.Vertices;
                    foreach (IFacetStrip fs in faceRend.FacetStrips)
                    {
                        n += fs.GetFacets(FacetStripType.Regular).Count() * 3;
                    }
                }

                Point3D[] points = new Point3D[n];

                count = 0;

                int facecount = 0;
                int dataoffset = 0;
                // faceIdOffset holds one entry per face rendering, in the same enumeration order
                // as the loop below.
                int[] faceIdOffset = new int[rend.FaceRendering.Values.Count];
                foreach (IFaceRendering faceRend in rend.FaceRendering.Values)
                {
                    // Each entry is the running sum of FacetCount of the faces before it. For
                    // example, faces with 4, 6 and 2 facets give offsets 0, 4 and 10.
                    faceIdOffset[facecount++] = dataoffset;
                    dataoffset += faceRend.FacetCount;

                    IList<FacetVertex> verts = faceRend.Vertices;
                    foreach (IFacetStrip fs in faceRend.FacetStrips)
                    {
                        foreach (Facet f in fs.GetFacets(FacetStripType.Regular))
                        {
                            FacetVertex vert0 = verts[f.Vertex0];
                            FacetVertex vert1 = verts[f.Vertex1];
                            FacetVertex vert2 = verts[f.Vertex2];

                            points[count++] = vert0.Position;
                            points[count++] = vert1.Position;
                            points[count++] = vert2.Position;
                        }
                    }
                }

                if (count > 0)
                {
                    using (ProgressTrackerTask progress = new ProgressTrackerTask(3, true))
                    {
                        // The flat point triples and the per-face offsets let the connected mesh
                        // keep track of which CAD face each triangle came from.
                        ConnectedMesh cm2 = ConnectedMesh.Create(points, 1.0, progress, faceIdOffset);

                        GraphicsSceneContext.CreateMesh(CurrentPartHelper.GetCurrentPart(this.ActiveWindow), cm2);

                        ActiveWindow.ShowSection = false;
                    }
                }
                body.Dispose();
            }));
        }

        /// <summary>
        /// Finds an orientation of a selected mesh that keeps overhanging triangles to a minimum
        /// and adds a copy of the mesh in that orientation, leaving the original unchanged.
        /// </summary>
        private void MatthiasCreateSupports()
        {
            var activeContext = ActiveWindow.RootContext;
            ICollection<IEvaluation> primarySelection = activeContext.Selection;

            // Runs only when exactly one item is selected, so the loop below leaves mesh set from
            // that single item, or null if the item is not a mesh.
            if (primarySelection is not null && primarySelection.Count == 1)
            {
                Session.Current.ExecuteCommand("Supports", new Task(() =>
                {
                    IMesh mesh = null;

                    foreach (IEvaluation eval in primarySelection)
                    {
                        mesh = eval as IMesh;
                    }

                    if (mesh is not null)
                    {
                        var bodyDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
                        var connectedmesh = bodyDisplay.ConnectedMesh;

                        if (connectedmesh is not null)
                        {
                            double maxOverHangingAngle = 0.785398; // 45 degrees
                            // The search is limited to triangles steeper than the given maximum
                            // overhang angle.
                            Direction upDir = connectedmesh.FindMinimumOverhangingTrianglesUpDirection(maxOverHangingAngle);
                            upDir = -upDir;

                            // The frame is placed at the centre of the mesh's bounding box, so the
                            // copy is reoriented around that point instead of the origin.
                            Matrix transformToAlignUpDir = Matrix.CreateTransformToFrame(new Frame(bodyDisplay.BoundingBox.Center, upDir));

                            CaptionHelper.SetName(GraphicsSceneContext.CreateMesh(mesh.Parent, connectedmesh, transformToAlignUpDir.Inverse), "Minimal Overhanging Triangle Area", false, true);
                        }
                    }
                }));
            }
        }
        /// <summary>
        /// Finds faces of visible bodies in the current part that touch one another, shows the new
        /// contacts, and forces shared topology on each new pair. At the end it reports how many
        /// pairs were shared.
        /// </summary>
        private void BriansTestTool()
        {
            var part = CurrentPartHelper.GetCurrentPart(this.ActiveWindow);
            // Bodies are kept only if visible in the active window, not a thread, and not in an
            // expansion part; the HashSet keeps each body once.
            ICollection<INominalBody> nominalBodies = new HashSet<INominalBody>(part.WalkUnConcealedBodies.Filter(nomBody =>
            AppearanceHelper.IsVisible(nomBody, ActiveWindow.VisualOverrides) &&
            !NominalThreadHelper.IsThread(nomBody) && nomBody.Parent.Type != PartType.Expansion));

            IList<ISharedTopologyFaceGroup> previousShares = part.GetChildren<ISharedTopologyFaceGroup>();
            // Maps every face already in a shared topology group to its group, and
            // startingFaceCount keeps the total for the final count. A face listed in two groups
            // would make Dictionary.Add throw.
            Dictionary<INominalFace, ISharedTopologyFaceGroup> mFacesInPreviousShareGroup = new Dictionary<INominalFace, ISharedTopologyFaceGroup>();
            int startingFaceCount = 0;
            foreach (ISharedTopologyFaceGroup topoGroup in previousShares)
            {
                foreach (INominalFace face in topoGroup.Faces)
                {
                    mFacesInPreviousShareGroup.Add(face, topoGroup);
                    startingFaceCount++;
                }
            }
            var nomBodyList = new List<IBody>();
            // Maps each modeler body back to its nominal body, so contact faces returned by the
            // modeler can be resolved later.
            var nomBodyDict = new Dictionary<IBody, INominalBody>();

            foreach (INominalBody nomBody in nominalBodies)
            {
                nomBodyList.Add(nomBody.Form.Body);
                nomBodyDict[nomBody.Form.Body] = nomBody;
            }
            double tol = ForceShareTopoHandler.SuggestMaxTol();

            IList<Pair<IFace, IFace>> fpqFaces = null;

            IList<Pair<INominalFace, INominalFace>> foundFaces = new List<Pair<INominalFace, INominalFace>>();
            IList<Pair<INominalFace, INominalFace>> faceWithoutExactCoincidence = new List<Pair<INominalFace, INominalFace>>();

            bool status = true;
            using (ProgressTrackerTask progress = new ProgressTrackerTask("Contact Faces compute", 1, ProgressTrackerTask.Options.PopupNoDelay))
            {
                bool cancelPressed = false;
                // The cancel flag is passed by reference, but the returned status alone decides
                // how the method continues.
                status = DefaultModeler.Modeler.FindContactFacesFPQ(nomBodyList, tol, progress, ref cancelPressed, out fpqFaces);
            }

            var filteredContactFaces = new HashSet<Pair<IFace, IFace>>();
            // fpqFaces is read only when status is true, so it is not touched when the search
            // failed.
            if (status && fpqFaces.Count > 0)
            {
                Dictionary<IFace, INominalFace> nominalFacesFromModelerFaces = new Dictionary<IFace, INominalFace>();
                foreach (INominalBody nomBody in nominalBodies)
                {
                    foreach (INominalFace nomFace in nomBody.Faces)
                    {
                        nominalFacesFromModelerFaces[nomFace.ModelerFace] = nomFace;
                    }
                }

                var coincidentFaces = new HashSet<Pair<IFace, IFace>>();
                // Every pair of faces in an existing share group, including a face paired with
                // itself, is recorded as coincident, so those pairs are not shared again.
                foreach (var face in mFacesInPreviousShareGroup.Keys)
                {
                    foreach (var face2 in mFacesInPreviousShareGroup[face].Faces)
                    {
                        var coincidentFace = new Pair<IFace, IFace>(face.ModelerFace, face2.ModelerFace);
                        coincidentFaces.Add(coincidentFace);

                        // A pair is added to foundFaces only if its reversed form is not already
                        // present, so each unordered pair appears once.
                        if (!foundFaces.Contains(new Pair<INominalFace, INominalFace>(face2, face)))
                        {
                            foundFaces.Add(new Pair<INominalFace, INominalFace>(face, face2));
                        }
                    }
                }

                int foundContacts = 0;
                if (status)
                {
                    foreach (var pair in fpqFaces)
                    {
                        // A contact pair is new only if neither order of it is already coincident.
                        if (!coincidentFaces.Contains(pair) &&
                            !coincidentFaces.Contains(new Pair<IFace, IFace>(pair.Second, pair.First)))
                        {
                            filteredContactFaces.Add(pair);
                            foundContacts++;
                        }
                    }

                    Session.Current.StatusQueue.ReportStatus(foundContacts + " contact faces were found.");

                    // The visual breakpoint colours the edges of the first face red and of the
                    // second face orange for each new contact pair, using the same filter as the
                    // loop above.
                    using (var visualBreakpoint = new VisualBreakpoint(true))
                    {
                        foreach (var pair in fpqFaces)
                        {
                            if (!coincidentFaces.Contains(pair) &&
                                !coincidentFaces.Contains(new Pair<IFace, IFace>(pair.Second, pair.First)))
                            {
                                // Both modeler faces must belong to the collected bodies, or the
                                // dictionary lookup throws.
                                faceWithoutExactCoincidence.Add(new Pair<INominalFace, INominalFace>(
                                nominalFacesFromModelerFaces[pair.First], nominalFacesFromModelerFaces[pair.Second]));
                                foreach (var edge in pair.First.Edges)
                                {
                                    visualBreakpoint.Add(edge, Color.Red);
                                }
                                foreach (var edge in pair.Second.Edges)
                                {
                                    visualBreakpoint.Add(edge, Color.Orange);
                                }
                            }
                        }
                    }
                }
                else
                {
                    Session.Current.StatusQueue.ReportStatus("Error computing coincident faces");
                }
            }
            else if (!status)
            {
                Session.Current.StatusQueue.ReportStatus("Error computing contact faces.");
            }
            else
            {
                Session.Current.StatusQueue.ReportStatus("No contact faces found.");
            }

            int madeShares = 1;
            if (madeShares != 0)
            {
                IInteractionWindow window = this.ActiveWindow;
                if (window is null) {
                    return;
                }

                // Each new contact pair runs its own ForceShareTopologyCommand, so shares are
                // applied one pair at a time.
                foreach (var contactPair in filteredContactFaces)
                {

                    IFace firstContactFace = contactPair.First;
                    IFace secondContactFace = contactPair.Second;
                    INominalBody firstNomBody = nomBodyDict[firstContactFace.Body];
                    INominalBody secondNomBody = nomBodyDict[secondContactFace.Body];
                    INominalFace firstNomFace = null;
                    INominalFace secondNomFace = null;
                    // The nominal face is found by a linear search through its body's faces for
                    // the matching modeler face.
                    foreach (INominalFace face in firstNomBody.Faces)
                    {
                        if (face.ModelerFace == firstContactFace)
                        {
                            firstNomFace = face;
                            break;
                        }
                    }
                    foreach (INominalFace face in secondNomBody.Faces)
                    {
                        if (face.ModelerFace == secondContactFace)
                        {
                            secondNomFace = face;
                            break;
                        }
                    }
                    // Pairs whose faces could not be resolved, or whose faces were deleted by an
                    // earlier share in this loop, are skipped.
                    if (firstNomFace != null && secondNomFace != null && !firstNomFace.IsDeleted && !secondNomFace.IsDeleted)
                    {
                        BodyTracker trackBodies = new BodyTracker(firstNomFace.Parent.GetMaster<INominalBody>(), secondNomFace.Parent.GetMaster<INominalBody>());

                        var command = new OblaLio.Commands.ForceShareTopologyCommand(window, firstNomFace, secondNomFace, tol);
                        // The tolerance suggested for the contact search is also used for the
                        // share.
                        Session.Current.ExecuteCommand(command);
                    }
                }
                IList<ISharedTopologyFaceGroup> topoGroups = part.GetChildren<ISharedTopologyFaceGroup>();
                int faceCount = 0;
                foreach (ISharedTopologyFaceGroup topoGroup in topoGroups)
                {
                    foreach (INominalFace face in topoGroup.Faces)
                    {
                        faceCount++;
                    }
                }

                // Each share is counted as adding two faces to the groups. For example, 6 faces
                // before and 12 after gives 3.
                madeShares = (faceCount - startingFaceCount) / 2;
                Session.Current.StatusQueue.ReportStatus(madeShares + " contact faces were shared.");
            }
        }

        /// <summary>
        /// Warps a solid body so that one selected mesh is moved towards a second selected mesh.
        /// </summary>
        private void WolfTestTool()
        {
            var activeContext = this.ActiveWindow.RootContext;
            ICollection<IEvaluation> primarySelection = activeContext.Selection;

            Session.Current.ExecuteCommand("Warp Surface with Mesh", new Task(() =>
            {
                if (primarySelection.Count == 3)
                {
                    INominalBody nomsolid = null;
                    IMesh mesh1 = null;
                    IMesh mesh2 = null;

                    // The selection is matched in order: items are tried as the body until one is
                    // found, and the following items as the two meshes. With [mesh, body, mesh]
                    // the body is found second and only one mesh remains, so nothing is warped.
                    foreach (IEvaluation eval in primarySelection)
                    {
                        if (nomsolid == null)
                            nomsolid = eval as INominalBody;
                        else if (mesh1 == null)
                            mesh1 = eval as IMesh;
                        else if (mesh2 == null)
                            mesh2 = eval as IMesh;
                    }

                    if (nomsolid != null && mesh1 != null && mesh2 != null)
                    {
                        ISolidBody solidBody = nomsolid.Form.Body;
                        ITracker tracker = new BodyTracker(nomsolid); // here we can add a number of bodies to track

                        ConnectedMesh cmesh = GraphicsSceneContext.GetMeshDisplay(mesh1).ConnectedMesh;
                        // The thickness class is set on the mesh that is moved, before it is
                        // handed to the warp.
                        cmesh.SetThicknessClass();

                        ConnectedMesh cmesh2 = GraphicsSceneContext.GetMeshDisplay(mesh2).ConnectedMesh;

                        // cmesh is the mesh closely spaced to the target shape
                        // cmesh2 is the target shape
                        // cmesh will be warped towards cmesh2

                        using (var progress = new ProgressTrackerTask("Warping CAD face", 21, new ProgressTrackerTask.Options { Delay = false, PopupOptions=ProgressPopupOptions.Popup }))
                        { 
                            // The tracker is created for the nominal body so the modeler can
                            // record changes to it during the warp.
                            DefaultModeler.Modeler.Warp(solidBody, cmesh, cmesh2, tracker, progress);
                        }
                    }
                }
            }));
        }

        private void JeffTestTool()
        {
            SamCloseWhileOpen();
        }

        /// <summary>
        /// Inside a special results command, asks for a file to open from a template, waits for
        /// background loading, and then puts a volume tool on the active window.
        /// </summary>
        private void SamCloseWhileOpen()
        {
            SpecialResultsModifyCommand.Execute(() =>
            {
                // Returns an empty path when the user cancels, which the check below treats as a
                // reason to stop.
                var lPath = MainForm.TemplateOpenFile(null);

                BackgroundLoading.WaitForCompleted();

                // The window is checked after loading because opening a file may change or close
                // the active window.
                if (ActiveWindow == null || string.IsNullOrEmpty(lPath))
                {
                    return;
                }
                SetToolCommand.Execute(ActiveWindow, new CaeVolumeTool(ActiveWindow), "Junk text", SetToolOperation.Unlock);
            }, "Test Close and Open", false, null, null);

        }

        /// <summary>
        /// Creates a subtracted enclosure for each body in the root part that carries an enclosure
        /// aspect, logs each outcome with Trace, runs a topology-reference query on the document
        /// and then completes the live transfer.
        /// </summary>
        private void SamTestTool()
        {
            var window = ActiveWindow;
            if (window is null)
            {
                return;
            }

            // The start tick is taken before the enclosure loop, so the logged time covers
            // enclosure creation as well as the query.
            var tic = SwissClock.SecondsTick;

            var part = CurrentPartHelper.GetRootPart(window);
            if (part is null)
            {
                return;
            }
            // Only bodies with at least one IEnclosureBodyAspect child are processed.
            var bodies = part.WalkAllBodies.Where(b => b.GetChildren<IEnclosureBodyAspect>().Any());

            foreach (var body in bodies)
            {
                var status = FullEmbedding.TryCreateBodiesSubtractedEnclosure(body,out INominalBody enclosureResult);

                // Every case ends with continue, which moves on to the next body; successful
                // outcomes log the new enclosure body and the others log the input body.
                switch (status)
                {
                    //Where the enclosure was succesfully created 
                    // - Success
                    // - MultipleRegionWarning (Which means the result contained multiple enclosures, this is fine for geometry which has multiple components suc as '2 nuts on a single rod'
                    //   Where the two nuts are MFD materials and get_Enclosure returns a merge of the two enclosures. 
                    //   This would only be a major problem is we expected get_Enclosure to only ever return a single body regardless. The assumption when creating the enclosure is its 
                    //   either a multi-part geometry which needs this or a single body with a contained void.
                    // - PartialFailure
                    case FullEmbedding.CreateEnclosureResult.Success:
                    case FullEmbedding.CreateEnclosureResult.PartialFailure:
                    case FullEmbedding.CreateEnclosureResult.MultipleRegionWarning:
                        {
                            Trace.WriteLine(status + ": Enclosure Created: " + enclosureResult);
                            continue;
                        }               
                    default:
                        {
                            Trace.WriteLine(status + ": " + body);
                            continue;
                        }
                }
            }

            // The query and the transfer run once for the whole document, after all bodies have
            // been processed.
            FullEmbedding.TestGetTopologyReferencesFromRhLocations(window.Document);

            Trace.WriteLine($"Solution Items and Locations Query took: Time: {SwissClock.SecondsTick - tic}");

            FullEmbedding.CompleteLiveTransfer();

        }
        /// <summary>
        /// Creates a wrap mesh tool for the active interaction window and makes it the window's
        /// current tool.
        /// </summary>
        private void GOGTestTool()
        {
            var tool = new WrapMeshTool(InteractionWindow.ActiveWindow);

            SetToolCommand.Execute(InteractionWindow.ActiveWindow, tool);

        }
        #endregion // commands
    }
}
