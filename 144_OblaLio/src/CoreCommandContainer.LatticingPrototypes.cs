/*
 * Prototype geometry commands on CoreCommandContainer, mostly read from the active window's
 * selection or from a fixed file path. Every method except WolfSwitchSupports wraps its work in a
 * Task handed to Session.Current.ExecuteCommand under a display label, and the selection is read
 * before the task is built and captured by its closure. Results either become model objects
 * (meshes, bodies, sketch curves, lattice aspects) or are only drawn through a VisualBreakpoint.
 * The methods share no state beyond ActiveWindow and IncubatorOptions and need no call order;
 * several wrap their body in a while loop that always returns on its first pass.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Melmedex.HistoryTracking;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Commands;
using OblaLio.Sketch;
using System.Drawing;




namespace OblaLio
{
    public partial class CoreCommandContainer : System.ComponentModel.Component
    {
        /// <summary>
        /// Finds edge–face interactions among the distinct solid bodies behind the current
        /// selection, inside the "Shared Topology by stitching" command; a null or empty selection
        /// issues no command.
        /// </summary>
        private void WolfFPQ()
        {
            while (true)
            {
                var context = ((IHasRootContext)ActiveWindow).RootContext;
                var selected = ((IHasSelection)context).Selection;
                if (selected != null && selected.Count > 0)
                {
                    Session.Current.ExecuteCommand("Shared Topology by stitching", new Task(() =>
                    {
                        List<ISolidBody> sourceSolidBodies= new List<ISolidBody>();
                        INominalBody firstBody = null;
                        List<INominalBody> otherBodies = new List<INominalBody>();
                        // Keyed by the modeler solid body, so two selected faces of one body, or a
                        // body and one of its faces, contribute that body once; the first distinct
                        // body goes to firstBody and later ones to otherBodies.
                        Dictionary<IBody, INominalBody> sourceBodyMap = new Dictionary<IBody, INominalBody>();
                        INominalBody nominalBody;
                        foreach (IEvaluation obj in selected)
                        {
                            // A selected face stands for its parent body; objects that are neither
                            // bodies nor faces are skipped.
                            nominalBody = obj as INominalBody;
                            if (nominalBody == null)
                            {
                                INominalFace nominalFace = obj as INominalFace;
                                if (nominalFace != null)
                                    nominalBody = nominalFace.Parent;
                            }
                            if (nominalBody != null)
                            {
                                INominalBody foundBody;
                                if (!sourceBodyMap.TryGetValue(nominalBody.Form.Body, out foundBody))
                                {
                                    sourceSolidBodies.Add(nominalBody.Form.Body);
                                    if (firstBody == null)
                                        firstBody = nominalBody;
                                    else
                                        otherBodies.Add(nominalBody);
                                    sourceBodyMap[nominalBody.Form.Body] = nominalBody;
                                }
                            }
                        }
                        if (sourceSolidBodies.Count > 0)
                        {
                            
                            // One BodyTracker per distinct solid body, built from the nominal body
                            // recorded for it and an empty array; the lookup always succeeds
                            // because each entry of sourceSolidBodies was put into sourceBodyMap
                            // in the same step.
                            IDictionary<ISolidBody, ITracker> trackers = (IDictionary<ISolidBody, ITracker>)new Dictionary<ISolidBody, ITracker>(sourceSolidBodies.Count);
                            foreach (ISolidBody key in sourceSolidBodies)
                            {
                                INominalBody source = (INominalBody)null;
                                sourceBodyMap.TryGetValue((IBody)key, out source);
                                BodyTracker bodyTracker = new BodyTracker(source, Array.Empty<INominalBody>());
                                trackers[key] = (ITracker)bodyTracker;
                            }
                            // The interaction tolerance is a hundredfold the fit tolerance, e.g. a
                            // fit tolerance of 1e-8 gives 1e-6.
                            double surfaceIntersectionTolerance = 100.0 * Accuracy.FitTolerance;
                            // The progress task is declared with 6 steps and pops up without
                            // delay; it is disposed as soon as FindEdgeFaceInteractions returns.
                            using (ProgressTrackerTask progressTask = new ProgressTrackerTask("FPQ compute", 6, ProgressTrackerTask.Options.PopupNoDelay))
                            {
                                DefaultModeler.Modeler.FindEdgeFaceInteractions((ICollection<ISolidBody>)sourceSolidBodies, surfaceIntersectionTolerance, trackers, (IProgressTrackerTask)progressTask);
                            }
                        }
                    }));
                }
                return;
            }
        }

        /// <summary>
        /// Builds a closed, Koch-style list of segments from a triangle and hands it to
        /// MeshBodyHelper.CreateMeshFromLattice in the current part, passing 0.001 as its last
        /// argument.
        /// </summary>
        private void WolfCreateLatticeCrazyness()
        {
            
            Session.Current.ExecuteCommand("Create SubD Surface from file", new Task(() =>
            {
                while (true)
                {
                    var part = CurrentPartHelper.GetCurrentPart(ActiveWindow);
                    // latticePoints holds segments as consecutive pairs, point 2k to point 2k+1;
                    // it starts with the three sides of a triangle, so 6 points and 3 segments.
                    var latticePoints = new List<Point3D>();

                    latticePoints.Add(Point3D.Origin); latticePoints.Add(new Point3D(1, 0, 0));
                    latticePoints.Add(new Point3D(1, 0, 0)); latticePoints.Add(new Point3D(0.5, 0.8660254037844386, 0));
                    latticePoints.Add(new Point3D(0.5, 0.8660254037844386, 0)); latticePoints.Add(Point3D.Origin);

                    int iter = 3;
                    // Each pass replaces every segment with four: the first third, two legs up to
                    // and back down from a bump near the midpoint, and the last third. Segment
                    // counts go 3, 12, 48, 192, so 384 points reach CreateMeshFromLattice after 3
                    // passes.
                    for (int j = 0; j < iter; j++)
                    {
                        // s is fixed before the pass, so segments appended during it are not split
                        // again until the next pass.
                        int s = latticePoints.Count;
                        for (int i = 0; i < s / 2; i++)
                        {
                            Point3D point0 = latticePoints[2 * i];
                            Point3D point1 = latticePoints[2 * i + 1];
                            Vector vector = point1 - point0;

                            Point3D newPoint0 = point0 + vector / 3d;
                            Point3D newPoint1 = point0 + vector / 2d;
                            // The bump is the midpoint pushed along the segment turned a quarter
                            // turn clockwise in the XY plane (X, Y becomes Y, -X), scaled by a
                            // third of the length times the constant; for the side from (0,0) to
                            // (1,0), newPoint1 is (0.5, about -0.2887, 0).
                            newPoint1 += new Vector(vector.Y, -vector.X, 0) / 3d * 0.8660254037844386;
                            Point3D newPoint2 = point0 + vector / 3d * 2d;

                            // Overwriting the end of segment i turns it into its own first third
                            // in place, so the pair indices of the original segments still to be
                            // split stay valid while the other three pieces are appended.
                            latticePoints[2 * i + 1] = newPoint0;
                            latticePoints.Add(newPoint0);
                            latticePoints.Add(newPoint1);

                            latticePoints.Add(newPoint1);
                            latticePoints.Add(newPoint2);

                            latticePoints.Add(newPoint2);
                            latticePoints.Add(point1);
                        }
                    }
                    MeshBodyHelper.CreateMeshFromLattice(part, latticePoints.ToArray(), 0.001);
                    return;
                }
            }));
        }

        /// <summary>
        /// Samples the selected curves at evenly spaced points and shows them as markers, the first
        /// red and the rest green. Only sketch curves and model edges count; a non-null selection
        /// without them does nothing inside the command.
        /// </summary>
        private void WolfGetSamplePointsFromCurve()
        {
            while (true)
            {
                var context = ((IHasRootContext)ActiveWindow).RootContext;
                var selected = ((IHasSelection)context).Selection;
                if (selected != null)
                {
                    Session.Current.ExecuteCommand("Curve samples", new Task(() =>
                    {
                        var trimmedCurves = new List<ITrimmedCurve>();
                        foreach (var es in selected)
                        {
                            if (es is ISketchCurve)
                            {
                                trimmedCurves.Add((es as ISketchCurve).TrimmedCurve);
                            }
                            else if (es is INominalEdge)
                            {
                                trimmedCurves.Add((es as INominalEdge).ModelerEdge);
                            }
                        }
                        if (trimmedCurves.Count > 0)
                        {
                            // The spacing is the summed length of all selected curves split into
                            // 20 parts, e.g. curves of 0.06 and 0.04 give a step of 0.005; how
                            // several curves are joined into one polyline is decided by
                            // CreateEvenlySpacedPolyline.
                            double totalLenght = 0;
                            
                            foreach (ITrimmedCurve tc in trimmedCurves) 
                                totalLenght += tc.Length;

                            uint nParts = 20;
                            double sampleStep = totalLenght / nParts;
                            Point3D[] polyline = DefaultModeler.Modeler.CreateEvenlySpacedPolyline(trimmedCurves, sampleStep);
                            if (polyline != null)
                            {
                                // All markers go through one VisualBreakpoint, which is disposed
                                // once the last point has been added.
                                using (VisualBreakpoint visualBreakpoint = new VisualBreakpoint(VisualBreakpoint.EquidistCurvePoints))
                                {
                                    for (int index = 0; index < polyline.Length; ++index)
                                    {
                                        if (index == 0)
                                            visualBreakpoint.Add(polyline[index], -3, Direction.Zero, Color.Red);
                                        else
                                            visualBreakpoint.Add(polyline[index], -3, Direction.Zero, Color.Green);
                                    }
                                }
                            }
                        }
                    }));
                }
                return;
            }
        }

        /// <summary>
        /// Steps the two tree-support options through a cycle, one step per call: neither set, then
        /// CreateTreeSupport only, then CreateTreeSupportBeams only, then neither again. When both
        /// are already true no test matches and nothing changes; no command is issued.
        /// </summary>
        private void WolfSwitchSupports()
        {
            while (true)
            {

                if (!IncubatorOptions.CreateTreeSupport && !IncubatorOptions.CreateTreeSupportBeams)
                {
                    IncubatorOptions.CreateTreeSupport = true;
                    return;
                }

                if (IncubatorOptions.CreateTreeSupport && !IncubatorOptions.CreateTreeSupportBeams)
                {
                    IncubatorOptions.CreateTreeSupport = false;
                    IncubatorOptions.CreateTreeSupportBeams = true;
                    return;
                }

                if (!IncubatorOptions.CreateTreeSupport && IncubatorOptions.CreateTreeSupportBeams)
                {
                    IncubatorOptions.CreateTreeSupportBeams = false;
                }
                return;
            }
        }

        /// <summary>
        /// Creates a geodesic sketch curve between two points picked on a mesh; the command is
        /// issued only when exactly two objects are selected.
        /// </summary>
        private void WolfGeodesic()
        {
            while (true)
            {
                var activeContext = ((IHasRootContext)ActiveWindow).RootContext;
                var selected = ((IHasSelection)activeContext).Selection;
                if (selected != null && selected.Count == 2)
                {
                    Session.Current.ExecuteCommand("Create geodesic", new Task(() =>
                    {
                        // Identify the mesh body and 2 mesh points
                        IMesh parentMeshBody = null;
                        var pointOne = Point3D.Origin;
                        var pointTwo = Point3D.Origin;
                        // The first mesh point fixes the mesh and pointOne, and a later mesh point
                        // sets pointTwo; other objects are ignored, so with only one mesh point
                        // among the two, pointTwo stays at the origin.
                        foreach (IEvaluation evaluation in selected)
                        {
                            if (evaluation is IMeshPoint)
                            {
                                IMeshPoint meshPoint = evaluation as IMeshPoint;
                                if (parentMeshBody == null)
                                {
                                    parentMeshBody = meshPoint.Parent;
                                    pointOne = meshPoint.HitPoint;
                                }
                                else
                                {
                                    pointTwo = meshPoint.HitPoint;
                                }
                            }
                        }

                        if (parentMeshBody != null)
                        {
                            var tolerance = Accuracy.FitTolerance;
                            ITrimmedCurve geo = MeshBodyHelper.CreateGeodesic(pointOne, pointTwo, parentMeshBody, tolerance);

                            // The curve goes into the sketch returned by DemandSketch for the
                            // active context, on its current layer.
                            SketchCurve.CreateComplete(
                                new SketchCurveCreationInfo(
                                    activeContext.DemandSketch(),
                                    activeContext.CurrentLayer
                                ),
                                geo
                            );

                        }

                    }));
                }
                return;
            }
        }

        /// <summary>
        /// Creates a subdivision cube at the origin through SubDivHelper inside the "Create subD
        /// Cube" command, passing the three -1 arguments as they stand.
        /// </summary>
        private void WolfMakeSubDCube()
        {
            Session.Current.ExecuteCommand("Create subD Cube", new Task(() =>
            {
                SubDivHelper.CreateSubDivCube(Point3D.Origin, -1,-1,-1);


            }));

        }

        /// <summary>
        /// Draws the display mesh of a single selected mesh as filled triangles; if that one object
        /// is not a mesh, the command runs but draws nothing.
        /// </summary>
        private void WolfShowTriangles()
        {
            while (true)
            {
                var selection = ((IHasSelection)((IHasRootContext)ActiveWindow).RootContext).Selection;
                if (selection != null && selection.Count == 1)
                {
                    Session.Current.ExecuteCommand("Show mesh", new Task(() =>
                    {
                        var parentMesh = selection.First() as IMesh;
                        if (parentMesh != null)
                        {
                            var cmesh = GraphicsSceneContext.GetMeshDisplay(parentMesh).ConnectedMesh;
                            using (VisualBreakpoint visualBreakpoint = new VisualBreakpoint(true))
                            {
                                // Vertex positions are narrowed to float for drawing, and faces
                                // are flattened into index triples, so face j fills addr[3j],
                                // addr[3j+1] and addr[3j+2]; a mesh of 2 faces gives 6 entries.
                                Vector3f[] v = new Vector3f[cmesh.VertexCount()];
                                int[] addr = new int[cmesh.Faces.Count * 3];
                                int i = 0;

                                for (int j = 0; j < cmesh.VertexCount(); j++)
                                {
                                    Point3D pos = cmesh.Vertices[j].Position;
                                    v[i].X = (float)pos.X;
                                    v[i].Y = (float)pos.Y;
                                    v[i].Z = (float)pos.Z;
                                    i++;
                                }

                                i = 0;
                                for (int j = 0; j < cmesh.Faces.Count; j++)
                                {
                                    addr[i++] = cmesh.Faces[j].V0;
                                    addr[i++] = cmesh.Faces[j].V1;
                                    addr[i++] = cmesh.Faces[j].V2;
                                }

                                visualBreakpoint.AddFacets(v, null, addr, Color.Orange, Color.Black);
                            }
                        }
                    }));
                }
                return;
            }
        }
        
        /// <summary>
        /// Offsets every selected object through MeshBodyHelper.CreateSelectiveOffset with distance
        /// 0.001 and offsetBoth false, stored per object and also passed as the overall values.
        /// </summary>
        private void WolfSelectiveOffset()
        {
            while (true)
            {
                double offset = 0.001;
                bool offsetBoth = false;
                var context = ((IHasRootContext)ActiveWindow).RootContext;
                // Dictionary.Add throws ArgumentException if the selection yields the same object
                // twice; an empty selection issues no command.
                IDictionary<IEvaluation, Tuple<double, bool>> selected = new Dictionary<IEvaluation, Tuple<double, bool>>();
                foreach (IEvaluation evaluation in ((IHasSelection)context).Selection)
                    selected.Add(evaluation, new Tuple<double, bool>(offset, offsetBoth));

                if (selected.Any())
                {
                    Session.Current.ExecuteCommand("Selective Offset", new Task(() => MeshBodyHelper.CreateSelectiveOffset(selected, offset, offsetBoth)));
                }
                return;
            }

        }

        /// <summary>
        /// Reads a quad mesh in OBJ text form from a fixed path inside the command task, scales it
        /// down and builds a subdivision body from it, added to the current part as a rigid aqua
        /// body named "SubDivBody".
        /// </summary>
        private void WolfCreateSubDSurfaceFromFile()
        {
            Session.Current.ExecuteCommand("Create SubD Surface from file", new Task(() =>
            {
                while (true)
                {
                    var part = CurrentPartHelper.GetCurrentPart(ActiveWindow);
                    var verticies = new List<Point3D>();
                    var indexes = new List<int>();
                    string fileName = "c:/temp/blockQuads.obj";
                    double scale = 1000;

                    using (System.IO.StreamReader file = new System.IO.StreamReader(fileName))
                    {
                        string lineFromFile;
                        while ((lineFromFile = file.ReadLine()) != null)
                        {
                            string[] tokens = lineFromFile.Split(' ');
                            if (tokens[0] == "v")
                            {
                                var x = Convert.ToDouble(tokens[1]);
                                var y = Convert.ToDouble(tokens[2]);
                                var z = Convert.ToDouble(tokens[3]);


                                // Coordinates are divided by 1000, e.g. a vertex at 250 becomes
                                // 0.25.
                                verticies.Add(new Point3D(x / scale, y / scale, z / scale));
                            }
                            else if (tokens[0] == "f")
                            {
                                // Every face line is read as exactly four corners, tokens 1 to 4;
                                // text from "//" on is dropped, so "12//7" gives 12, and indices
                                // are stored as written without changing their base.
                                for (int i = 1; i < 5; i++)
                                {
                                    String[] index = tokens[i].Split(new[] { "//" }, StringSplitOptions.None);

                                    indexes.Add(Convert.ToInt32(index[0]));
                                }
                            }
                        }
                    }

                    // The index array holds four entries per face line, in file order, matching
                    // the vertex array built from the "v" lines.
                    ISolidBody subdivbody = DefaultModeler.Modeler.CreateSubDivisionFromIndexMesh(verticies.ToArray(), indexes.ToArray());
                    Color color = Color.Aqua;
                    CaptionHelper.SetName(NominalBody.CreateComplete(part, subdivbody, DesignBodyType.Rigid, null, color), "SubDivBody");
                    return;
                }
            }));
        }

        /// <summary>
        /// Smooths a single selected mesh in two stages, shrinkwrap then guided normal-field
        /// smoothing; where the smoothed mesh self-intersects, the vertices near the crossings are
        /// blended back toward the shrinkwrapped mesh. The outcome is created as a new mesh under
        /// the selected mesh's parent.
        /// </summary>
        private void WolfApolloSmoothing()
        {
            while (true)
            {
                var context = ((IHasRootContext)ActiveWindow).RootContext;
                var selected = ((IHasSelection)context).Selection;
                if (selected != null && selected.Count == 1)
                {
                    Session.Current.ExecuteCommand("Apollo smooth", new Task(() =>
                    {
                        // Identify the mesh body
                        IMesh parentMeshBody = null;
                        foreach (IEvaluation evaluation in selected)
                        {
                            if (evaluation is IMesh)
                            {
                                parentMeshBody = evaluation as IMesh;
                                break;
                            }
                        }

                        if (parentMeshBody != null)
                        {
                            using (ProgressTrackerTask progressTask = new ProgressTrackerTask("Apollo smooth",(uint)4, false))
                            {
                                ConnectedMesh input0 = GraphicsSceneContext.GetMeshDisplay(parentMeshBody).ConnectedMesh.Clone(true);
                                // The shrinkwrap size is 0.6 of the mean edge length, e.g. 100
                                // edges totalling 120 give a mean of 1.2 and a size of 0.72; a
                                // mesh with no edges gives 0/0, which is NaN.
                                double avgEdgeLength = 0;
                                for (int e = 0; e < input0.EdgeCount(); e++)
                                {
                                    Point3D p0 = input0.Vertices[input0.Edges[e].Start].Position;
                                    Point3D p1 = input0.Vertices[input0.Edges[e].End].Position;
                                    avgEdgeLength += (p1 - p0).Magnitude;
                                }
                                double avgEdgeLengthSixths = avgEdgeLength / input0.EdgeCount() * 0.6;

                                
                                ConnectedMesh input = null;
                                // Each stage gets its own sub-task, weighted 16 and 7 under a
                                // parent declared with 4 steps, and disposed as soon as that stage
                                // returns.
                                using (IProgressTrackerTask subtask = progressTask.CreateSubTask((uint)16))
                                {
                                    input = input0.Shrinkwrap(avgEdgeLengthSixths, avgEdgeLengthSixths, -1.0,
                                        false, 0.0, 0.0, 0.0, null, null, null, subtask);
                                }

                                string[] dummyVar = new string[] {"test", "test", "test", "test", "test", "test", "test" }; 
                                double dummyFlt = 2.792526803190927;

                                ConnectedMesh input2 = null;
                                using (IProgressTrackerTask subtask = progressTask.CreateSubTask((uint)7))
                                {
                                    input2 = input.GuidedNormalFieldSmoothing(dummyFlt, null,null, subtask, dummyVar);
                                }

                                ConnectedMesh parentMeshBody2;
                                // The mesh model and mesh body exist only to test input2 for
                                // self-intersection and are disposed after the test; input2 itself
                                // is what is kept.
                                using (IMeshModel meshModel = DefaultModeler.MeshModeler.CreateModel())
                                {
                                    using (IMeshBody meshBody = MeshBodyHelper.CreateMeshBodyFromConnectedMesh(meshModel, input2, Matrix.Identity, null))
                                    {
                                        if (meshBody.IsSelfIntersecting)
                                        {
                                            Point3D[] nearData, farData;
                                            meshBody.GetSelfIntersectingTriangles(out nearData, out farData);

                                            // nearData and farData list triangles as consecutive
                                            // point triples, each reduced to its centroid, e.g. 9
                                            // near and 6 far points give 3 + 2 = 5 centroids.
                                            Point3D[] points = new Point3D[nearData.Length / 3 + farData.Length / 3];
                                            int pointIndex = 0;

                                            for (int i = 0; i < nearData.Length/3; i++)
                                                points[pointIndex++] = Point3D.GetCentroid(new Point3D[]{ nearData[3 * i], nearData[3 * i + 1], nearData[3 * i + 2] });

                                            for (int i = 0; i < farData.Length/3; i++)
                                                points[pointIndex++] = Point3D.GetCentroid(new Point3D[]{ farData[3*i], farData[3*i+1], farData[3*i+2] });

                                            Point3D[] points2 = new Point3D[points.Length];
                                            double[] errors = new double[points.Length];
                                            int[] closestFaces = new int[points.Length];

                                            // Each centroid is mapped to its closest face of
                                            // input2, and the HashSet collects the three corners
                                            // of each such face once, even when faces share
                                            // corners.
                                            input2.ComputeClosestPointsBVH(points, points2, errors, closestFaces);

                                            HashSet<int> changedVertices = new HashSet<int>();
                                            for (int i = 0; i < closestFaces.Length; i++)
                                            {
                                                changedVertices.Add(input2.Faces[closestFaces[i]].V0);
                                                changedVertices.Add(input2.Faces[closestFaces[i]].V1);
                                                changedVertices.Add(input2.Faces[closestFaces[i]].V2);
                                            }

                                            int[] changedVerticesArray = changedVertices.ToArray();
                                            Point3D[] newVertexPositions = new Point3D[changedVerticesArray.Length];

                                            // New positions are 0.7 of the shrinkwrapped vertex
                                            // plus 0.3 of the smoothed one; indices taken from
                                            // input2 are used directly in input, so both meshes
                                            // must number their vertices alike.
                                            double weightInput = 0.7;
                                            double weightInput2 = 1 - weightInput;

                                            for (int i = 0; i < changedVerticesArray.Length; i++)
                                            {
                                                newVertexPositions[i] = input.Vertices[changedVerticesArray[i]].Position * weightInput + input2.Vertices[changedVerticesArray[i]].Position * weightInput2;
                                            }

                                            // The result of ReplaceVertices replaces input2;
                                            // without self-intersection input2 is kept as the
                                            // smoothing produced it.
                                            input2 = input2.ReplaceVertices(changedVerticesArray, newVertexPositions, false);
                                        }
                                        parentMeshBody2 = input2;
                                    }
                                }

                                // The new mesh is created under the selected mesh's parent, with
                                // the selected mesh passed as the third argument.
                                GraphicsSceneContext.CreateMesh(parentMeshBody.Parent, parentMeshBody2, parentMeshBody);
                            }
                        }

                    }));
                }
                return;
            }
        }

        /// <summary>
        /// Draws in blue the shortest vertex loop through a vertex picked on a single selected mesh
        /// point; the command is labelled "Show curvature map".
        /// </summary>
        private void WolfDualGraph()
        {
            while (true)
            {
                var context = ((IHasRootContext)ActiveWindow).RootContext;
                var selected = ((IHasSelection)context).Selection;
                if (selected != null && selected.Count == 1)
                {
                    Session.Current.ExecuteCommand("Show curvature map", new Task(() =>
                    {
                        IMeshPoint firstSelectedPoint = null;
                        IMesh parentMeshBody = null;
                        foreach (IEvaluation evaluation in selected)
                        {
                            // Only a point whose Code is Edge0, Edge1 or Edge2 sets the mesh; any
                            // other code leaves parentMeshBody null and the command does nothing.
                            if (evaluation is IMeshPoint)
                            {
                                firstSelectedPoint = evaluation as IMeshPoint;
                                if (firstSelectedPoint.Code == MeshPointCode.Edge0 || firstSelectedPoint.Code == MeshPointCode.Edge1 || firstSelectedPoint.Code == MeshPointCode.Edge2)
                                {
                                    parentMeshBody = firstSelectedPoint.Parent;
                                }
                            }
                        }

                        if (parentMeshBody != null)
                        {
                            var cmesh = GraphicsSceneContext.GetMeshDisplay(parentMeshBody).ConnectedMesh;
                            int selectedPointVertex = -1;

                            // The code picks the corner of the hit facet, Edge0 giving V0, Edge1
                            // V1 and Edge2 V2; selectedPointVertex is always set here because the
                            // mesh is found only for those three codes.
                            if (firstSelectedPoint.Code == MeshPointCode.Edge0)
                            {
                                selectedPointVertex = cmesh.Faces[firstSelectedPoint.FacetIndex].V0;
                            }
                            else if (firstSelectedPoint.Code == MeshPointCode.Edge1)
                            {
                                selectedPointVertex = cmesh.Faces[firstSelectedPoint.FacetIndex].V1;
                            }
                            else if (firstSelectedPoint.Code == MeshPointCode.Edge2)
                            {
                                selectedPointVertex = cmesh.Faces[firstSelectedPoint.FacetIndex].V2;
                            }

                            var vertexPath = cmesh.ShortestLoop(selectedPointVertex);

                            // A null loop draws nothing.
                            if (vertexPath != null)
                            {
                                using (VisualBreakpoint visualBreakpoint = new VisualBreakpoint(true))
                                {
                                    visualBreakpoint.Add(vertexPath, Color.Blue);
                                }
                            }
                        }

                    }));
                }
                return;
            }
        }

        /// <summary>
        /// Draws the feature edges of a single selected mesh as red segments; a selected object
        /// that is not a mesh, or a null display mesh, draws nothing.
        /// </summary>
        private void WolfCurvatureMap()
        {
            while (true)
            {
                var context = ((IHasRootContext)ActiveWindow).RootContext;
                var selected = ((IHasSelection)context).Selection;
                if (selected != null && selected.Count == 1)
                {
                    Session.Current.ExecuteCommand("Show curvature map", new Task(() =>
                    {
                        IMesh parentMeshBody = null;
                        foreach (IEvaluation evaluation in selected)
                        {
                            parentMeshBody = evaluation as IMesh;
                            break;
                        }

                        if (parentMeshBody != null)
                        {
                            var cmesh = GraphicsSceneContext.GetMeshDisplay(parentMeshBody).ConnectedMesh;
                            if (cmesh != null)
                            {
                                double[] deficiencies = new double[cmesh.VertexCount()];
                                // The deficiencies array has one slot per vertex and is filled by
                                // ComputeVertexAngleDeficiencies; the drawing below uses only the
                                // feature edges.
                                cmesh.ComputeVertexAngleDeficiencies(deficiencies, null, true);

                                double tol = Accuracy.FitTolerance;
                                // Feature edges are found at the fit tolerance and come back as
                                // indices into cmesh.Edges, each drawn from its start to its end
                                // vertex.
                                var edges = cmesh.FindFeatureEdges(tol);
                                using (VisualBreakpoint visualBreakpoint = new VisualBreakpoint(true))
                                {
                                    foreach (var edge in edges)
                                    {
                                        var start = cmesh.Edges[edge].Start;
                                        var end = cmesh.Edges[edge].End;
                                        visualBreakpoint.Add(cmesh.Vertices[start].Position, cmesh.Vertices[end].Position, Color.Red);
                                    }
                                }
                            }
                        }

                    }));
                }
                return;
            }
        }

        /// <summary>
        /// Reads point densities from a fixed text file and attaches them to the single selected
        /// mesh through LatticeBodyAspect.Create; with one selected object the loop leaves
        /// parentMeshBody as that object cast to IMesh.
        /// </summary>
        private void WolfAttachDensityAttribs()
        {
            while (true)
            {
                var context = ((IHasRootContext)ActiveWindow).RootContext;
                var selected = ((IHasSelection)context).Selection;
                if (selected != null && selected.Count == 1)
                {
                    Session.Current.ExecuteCommand("AttachDensityAttribs", new Task(() =>
                    {
                        IMesh parentMeshBody = null;
                        foreach (IEvaluation evaluation in selected)
                        {
                            parentMeshBody = evaluation as IMesh;
                        }

                        if (parentMeshBody != null)
                        {

                            using (System.IO.StreamReader file = new System.IO.StreamReader("c:/temp/resultfileNodes.out"))
                            {
                                string lineFromFile;
                                double scale = 1000;
                                IList<DensityPoint> densityData = new List<DensityPoint>();
                                while ((lineFromFile = file.ReadLine()) != null)
                                {
                                    // Empty lines and lines starting with '$' are skipped; the
                                    // empty test comes first, so lineFromFile[0] is never read on
                                    // an empty line.
                                    if (lineFromFile == "" || lineFromFile[0] == '$')
                                    {
                                        continue;
                                    }
                                    // Split at each space
                                    string[] tokens = lineFromFile.Split(' ', '\t');
                                    // double.MaxValue marks a field not yet read: the first
                                    // non-empty token is discarded, the next four fill x, y, z and
                                    // v in order, and further tokens are ignored. "17  10 20 30
                                    // 0.5" gives (0.01, 0.02, 0.03) with density 0.5; fewer values
                                    // leave the rest at MaxValue, and a value equal to MaxValue
                                    // would count as unset.
                                    double x = double.MaxValue, y = double.MaxValue, z = double.MaxValue, v = double.MaxValue;

                                    bool firstToken = true;

                                    for (int i = 0; i < tokens.Length; i++)
                                    {
                                        // Empty tokens come from runs of spaces or tabs and do not
                                        // count toward the field order.
                                        if (tokens[i] == "")
                                        {
                                            continue;
                                        }

                                        if (firstToken)
                                        {
                                            firstToken = false;
                                        }
                                        else if (x == double.MaxValue)
                                        {
                                            x = Convert.ToDouble(tokens[i]);
                                        }
                                        else if (y == double.MaxValue)
                                        {
                                            y = Convert.ToDouble(tokens[i]);
                                        }
                                        else if (z == double.MaxValue)
                                        {
                                            z = Convert.ToDouble(tokens[i]);
                                        }
                                        else if (v == double.MaxValue)
                                        {
                                            v = Convert.ToDouble(tokens[i]);
                                        }
                                    }
                                    // Only the coordinates are divided by scale; the density value
                                    // is kept as read.
                                    densityData.Add(new OblaLio.Geometry.DensityPoint(new Point3D(x / scale, y / scale, z / scale), v));
                                }
                                LatticeDensityData data = new LatticeDensityData(-1, -1, 0, densityData);
                                LatticeBodyAspect.Create(parentMeshBody, data);


                                file.Close();
                            }
                        }

                    }));
                }
                return;
            }
        }
        /// <summary>
        /// Runs FindAndFixFolds on the display mesh of a single selected mesh and, when it returns
        /// a mesh, creates that mesh under the original's parent with null as the third argument.
        /// </summary>
        private void WolfFindAndFixFolds()
        {
            while (true)
            {
                var context = ((IHasRootContext)ActiveWindow).RootContext;
                var selected = ((IHasSelection)context).Selection;
                if (selected != null && selected.Count == 1)
                {
                    Session.Current.ExecuteCommand("FindAndFixFolds", new Task(() =>
                    {
                        IMesh parentMeshBodyIn = null;
                        foreach (IEvaluation evaluation in selected)
                        {
                            parentMeshBodyIn = evaluation as IMesh;
                            break;
                        }

                        if (parentMeshBodyIn != null)
                        {
                            var cmesh = GraphicsSceneContext.GetMeshDisplay(parentMeshBodyIn).ConnectedMesh;
                            // 150 degrees converted to radians, about 2.618.
                            double maxAngle = (150d) / 180 * Math.PI;

                            ConnectedMesh cmeshOut = cmesh.FindAndFixFolds(maxAngle);
                            if (cmeshOut != null)
                            {
                                GraphicsSceneContext.CreateMesh(parentMeshBodyIn.Parent, cmeshOut, null);
                            }
                        }

                    }));
                }
                return;
            }
        }

        /// <summary>
        /// Loads the bodies in a fixed tess file and adds each to the current part as a rigid body
        /// with a random color, named Polyhedra0, Polyhedra1 and so on in the order returned.
        /// </summary>
        private void WolfReadTessFile()
        {
            Session.Current.ExecuteCommand("Read TessFile", new Task(() =>
            {
                while (true)
                {
                    string fileName = "c:/temp/n10-id1.tess";
                    var solidBodies = DefaultModeler.Modeler.CreateBodiesFromTessFile(fileName);
                    var part = CurrentPartHelper.GetCurrentPart(ActiveWindow);
                    int i = 0;
                    Random rnd = new Random();
                    foreach (ISolidBody solidBody in solidBodies)
                    {
                        // Next(0x1000000) yields 0 to 0xFFFFFF, formatted as six hex digits, so
                        // 255 becomes "#0000FF"; a new Random is made on each call of the method.
                        Color color = ColorTranslator.FromHtml(string.Format("#{0:X6}", rnd.Next(0x1000000)));
                        CaptionHelper.SetName(NominalBody.CreateComplete(part, solidBody, DesignBodyType.Rigid, null, color), "Polyhedra" + i++);
                    }
                    return;
                }
            }));
        }

    }
}
