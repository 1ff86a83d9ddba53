/*
 * Keeps the faces hidden in a window recoverable when that window is closed and the close is
 * undone, and exports displayed bodies as STL facets, MSH or OpenVDB files. Closing a window moves
 * its entry out of the shared hidden-faces map into an undo action whose Apply puts it back and
 * whose redo takes it out again. BodyStlWriter works from a facet rendering tessellated with the
 * StlWriter's settings, or from the display's per-face triangles when that rendering covers fewer
 * faces. It can also check, before export, that each rendered edge occurs exactly twice.
 * MeshStlWriter writes a display's ConnectedMesh, falling back to its incomplete per-face data.
 * Both writers emit ASCII text when the StlWriter has no BinaryWriter and binary records
 * otherwise, transforming positions first and scaling them by the length factor last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
#pragma warning disable 1591
    /// <summary>
    /// 3D graphics window wrapper.
    /// </summary>
    public partial class GraphicsSceneContext : DisposableWithNotify, IGraphicsSceneContext,
        SheetMetal.ISheetMetalTextEvent, IBodyFacetingProxy, IVisualDebug
    {
        #region UndoCloseWindowWithHiddenFaces
        /// <summary>
        /// Undo action to restore visual hidden faces added to windows.
        /// </summary>
        private partial class UndoCloseWindowWithHiddenFaces : IDeferrableUndoAction
        {
            /// <summary>
            /// Create an undo action to add or remove hidden faces.
            /// </summary>
            /// <param name="redo">flag for adding or removing undo action</param>
            /// <param name="winId">the window on which to hide/visualize the faces</param>
            /// <param name="hiddenFaces">the collection of faces that need to be hidden/visible</param>
            public UndoCloseWindowWithHiddenFaces(bool redo, int winId, Dictionary<INominalBody, HashSet<INominalFace>> hiddenFaces)
            {
                // Only the reference is kept, so this action and every action built from it by
                // GetRedoAction share one dictionary of face sets.
                this.redo = redo;
                this.winId = winId;
                this.hiddenFaces = hiddenFaces;
            }

            /// <summary>
            /// Return the redo for the current undo. This is not valid if called within Apply.
            /// </summary>
            /// <returns>A new Undo action to revert the undo action</returns>
            public IUndoAction GetRedoAction()
            {
                // Flipping the flag makes the actions alternate: one built with false re-adds the
                // faces, its redo (true) removes them, and that redo's own redo adds them again.
                return new UndoCloseWindowWithHiddenFaces(!redo, winId, hiddenFaces);
            }

            /// <summary>
            /// Adds/remove the hidden faces from the Window.
            /// </summary>
            public void Apply()
            {
                // The window is looked up again by id on each Apply, so when no window resolves
                // for winId neither branch changes the map.
                if (redo)
                {
                    var hostWindow = GetHostWindowFromId(winId);
                    if (hostWindow != null)
                    {
                        // Redoing the close: the window's entry leaves the shared map, as it did
                        // when the close was first applied.
                        HiddenFacesInternal.Remove(hostWindow);
                    }
                }
                else
                {
                    var hostWindow = GetHostWindowFromId(winId);
                    // The ContainsKey check leaves an entry already present for this window
                    // untouched instead of adding a second one under the same key.
                    if (hostWindow != null && !HiddenFacesInternal.ContainsKey(hostWindow))
                    {
                        HiddenFacesInternal.Add(hostWindow, hiddenFaces);
                    }
                }
            }

            /// <summary>
            /// Set to true so that it may be placed into the Journal, false if not. This is only called
            /// one time when a non-deferrable action is going to be recorded. Call on GetRedoAction to
            /// determine if the action should be recorded.
            /// </summary>
            public bool CanBeUndone
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Handle an error if the IUndoActions fails, throws exceptions, or the journal CanUndo flag is set to false.
            /// </summary>
            public void HandleUndoFailure()
            {
            }
        }
        #endregion UndoCloseWindowWithHiddenFaces

        /// <summary>
        /// Called as a window's close is applied: the faces hidden in that window leave with it, through an undo
        /// action that gives them back to the window when the close is undone.
        /// </summary>
        public static void OnApplyCloseWindowCommand(IHostWindow window)
        {
            Dictionary<INominalBody, HashSet<INominalFace>> hiddenFaces;
            // A null window, or one with no hidden faces, records no undo action and leaves the
            // map as it is.
            if (window == null || !HiddenFacesInternal.TryGetValue(window, out hiddenFaces))
                return;

            // The action is recorded before the entry is removed and holds the same dictionary, so
            // the face sets outlive the removal, and undoing the close (Apply with redo false)
            // adds them back under the window found by its id.
            Session.Current.AddUndoAction(new UndoCloseWindowWithHiddenFaces(false, window.Id, hiddenFaces), UndoActionType.AddAction);
            HiddenFacesInternal.Remove(window);
        }

        #region BodyStlWriter
        /// <summary>
        /// Exports a solid body from its facet rendering. Every position is mapped through
        /// transform before it is scaled and written through the shared StlWriter.
        /// </summary>
        private class BodyStlWriter : IFacetsStlWriter
        {
            private BodyDisplay bodyDisplay;
            /// <summary>
            /// Applied to each vertex position, and to the averaged vertex normals when WriteFacet
            /// falls back to them, always before length scaling.
            /// </summary>
            private Matrix transform;
            private StlWriter stlWriter;
            /// <summary>
            /// Null when the body yields no facet rendering; Write then writes nothing,
            /// CreateConnectedMeshFromBodyRendering returns null and both file writers return
            /// false.
            /// </summary>
            private IBodyRendering bodyRendering;
            /// <summary>
            /// Sum of FacetCount over all face renderings, fixed at construction; it stays 0 when
            /// there is no rendering.
            /// </summary>
            private int facetCount;
            private string name = "";

            internal BodyStlWriter(StlWriter stlWriter, BodyDisplay bodyDisplay, Matrix transform, string name = "")
            {
                this.stlWriter = stlWriter;
                this.bodyDisplay = bodyDisplay;
                this.transform = transform;
                this.name = name;
                this.facetCount = 0;

                // The rendering is tessellated with the StlWriter's TessellationInfo. The explicit
                // cast throws InvalidCastException if SolidBody does not implement
                // IBodyWithFacesInternal.
                bodyRendering = ((IBodyWithFacesInternal)bodyDisplay.SolidBody).GetFacetRendering
                    (null, stlWriter.TessellationInfo);

                if (bodyRendering != null)
                {
                    foreach (IFaceRendering faceRendering in bodyRendering.FaceRendering.Values)
                    {
                        facetCount += faceRendering.FacetCount;
                    }
                }
            }

            /// <summary>
            /// Returns true without any check for a body not marked closed. For a closed body it
            /// gathers the edge segments of every face, so an edge between two faces appears once
            /// from each. It passes only when each distinct edge occurs exactly twice and no edge
            /// has coincident end points. The first failure ends the check and is shown in the
            /// STLCheckOnExport visual breakpoint.
            /// </summary>
            public bool CheckWaterTightness()
            {
                bool isClosed = true;
                if (((IBodyWithFacesInternal)bodyDisplay.SolidBody).IsClosedBody)
                {
                    //Check for edge multi-use
                    int edgeSegments = 0;
                    // This first pass only counts segments so the edge array can be sized exactly.
                    // The second pass walks the same collections in the same order to fill it.
                    foreach (IFaceRendering faceRendering in bodyRendering.FaceRendering.Values)
                    {
                        foreach (IEdgeRendering edgeRendering in faceRendering.EdgeRendering.Values)
                        {
                            edgeSegments += edgeRendering.Segments.Count;
                        }
                    }

                    // A closed body whose faces have no edge segments at all passes.
                    if (edgeSegments > 0)
                    {
                        // Compare is implemented explicitly, so Array.Sort gets the IComparer
                        // view, while PointCompare and EdgeCompare are called through the
                        // class-typed reference to the same object.
                        IComparer compare = new MyComparer();
                        MyComparer myCompare = compare as MyComparer;
                        // edge array
                        Pair<Point3D, Point3D>[] edgeLoops = new Pair<Point3D, Point3D>[edgeSegments];
                        int segCount = 0;
                        foreach (IFaceRendering faceRendering in bodyRendering.FaceRendering.Values)
                        {
                            foreach (IEdgeRendering edgeRendering in faceRendering.EdgeRendering.Values)
                            {
                                foreach (Segment seg in edgeRendering.Segments)
                                {
                                    // Start and End index this face's own vertex list. The two
                                    // copies of a shared edge come from different faces, so they
                                    // are matched by position within tolerance, not by index.
                                    Point3D pt1 = faceRendering.Vertices[seg.Start].Position;
                                    Point3D pt2 = faceRendering.Vertices[seg.End].Position;
                                    //sort the points into point1 less than point2
                                    if (myCompare.PointCompare(pt1, pt2) == 1)
                                    {
                                        Point3D swapPt = pt1;
                                        pt1 = pt2;
                                        pt2 = swapPt;
                                    }
                                    // With both ends ordered, a segment traversed A→B by one face
                                    // and B→A by its neighbour gives the same pair; for example
                                    // (1,0,0)→(0,0,0) is stored as ((0,0,0),(1,0,0)).
                                    Pair<Point3D, Point3D> edge = new Pair<Point3D, Point3D>(pt1, pt2);
                                    edgeLoops[segCount++] = edge;
                                }
                            }
                        }
                        //sort them
                        Array.Sort(edgeLoops, compare);
                        //view them
                        bool even = true;
                        // At an even position the next entry must equal this one. At an odd
                        // position it must differ, so an edge used three or more times is also
                        // caught. For example, sorted edges e,e,f,f pass, while e,e,e,f fail at
                        // the second step. A single unmatched last entry is caught after the
                        // loop, which stops one entry early.
                        for (int i = 0; i < edgeLoops.Length - 1; i++)
                        {
                            // An edge whose ends coincide within LengthAccuracy is degenerate. It
                            // fails at once and is marked with a single point marker instead of a
                            // line.
                            if (myCompare.PointCompare(edgeLoops[i].First, edgeLoops[i].Second) != 0)
                            {
                                int result = myCompare.EdgeCompare(edgeLoops[i], edgeLoops[i + 1]);
                                if (even)
                                {
                                    if (result != 0)
                                    {
                                        // Red shows the edge that lacks a partner, blue the
                                        // different edge that follows it in sorted order.
                                        using (VisualBreakpoint visualEvent = new VisualBreakpoint(VisualBreakpoint.STLCheckOnExport))
                                        {
                                            visualEvent.Add(edgeLoops[i].First, edgeLoops[i].Second, Color.Red);
                                            visualEvent.Add(edgeLoops[i + 1].First, edgeLoops[i + 1].Second, Color.Blue);
                                        }
                                        isClosed = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    if (result == 0)
                                    {
                                        // Red is the second copy of a pair and blue a third copy
                                        // of the same edge.
                                        using (VisualBreakpoint visualEvent = new VisualBreakpoint(VisualBreakpoint.STLCheckOnExport))
                                        {
                                            visualEvent.Add(edgeLoops[i].First, edgeLoops[i].Second, Color.Red);
                                            visualEvent.Add(edgeLoops[i + 1].First, edgeLoops[i + 1].Second, Color.Blue);
                                        }
                                        isClosed = false;
                                        break;
                                    }
                                }
                                even = !even;
                            }
                            else
                            {
                                using (VisualBreakpoint visualEvent = new VisualBreakpoint(VisualBreakpoint.STLCheckOnExport))
                                {
                                    visualEvent.Add(edgeLoops[i].First, 5, Direction.Zero, Color.Red);
                                }
                                isClosed = false;
                                break;
                            }
                        }
                        // This also covers an array holding a single edge, where the loop body
                        // never runs: one segment with no partner fails here.
                        if (isClosed && edgeLoops.Length % 2 != 0)
                        {
                            using (VisualBreakpoint visualEvent = new VisualBreakpoint(VisualBreakpoint.STLCheckOnExport))
                            {
                                visualEvent.Add(edgeLoops[edgeLoops.Length - 1].First, edgeLoops[edgeLoops.Length - 1].Second, Color.Red);
                            }
                            isClosed = false;
                        }
                    }
                }
                return isClosed;
            }

            public int FacetCount
            {
                get
                {
                    return facetCount;
                }
            }

            public string Name
            {
                get
                {
                    return name;
                }
                set
                {
                    this.name = value;
                }
            }

            /// <summary>
            /// Writes one triangle as an STL facet record. The normal comes from the transformed
            /// triangle's own geometry when that gives a unit direction, and otherwise from the
            /// averaged vertex normals. lengthFactor is applied to the positions last, so any
            /// translation in transform is scaled too.
            /// </summary>
            private void WriteFacet(Point3D pos0, Point3D pos1, Point3D pos2,
                Direction normal0, Direction normal1, Direction normal2, double lengthFactor)
            {
                StreamWriter writer = stlWriter.StreamWriter;
                BinaryWriter binaryWriter = stlWriter.BinaryWriter;

                pos0 = transform * pos0;
                pos1 = transform * pos1;
                pos2 = transform * pos2;

                // The cross product follows the winding pos0→pos1→pos2. Its length is twice the
                // triangle's area, so it is zero for a degenerate triangle.
                Vector dist = Vector.Cross(pos1 - pos0, pos2 - pos0);
                double magnitude = dist.Magnitude;
                bool calcNormal = true;
                Direction direction = Direction.Zero;
                if (magnitude > 0)
                {
                    direction = new Direction(dist.X / magnitude, dist.Y / magnitude, dist.Z / magnitude);
                    if (!direction.IsZero)
                    {
                        Vector unitVector = direction.UnitVector;
                        // Only a direction of unit length within the length tolerance is kept. A
                        // zero area, or a result that isn't unit length, falls through to the
                        // averaged vertex normals.
                        if (Accuracy.LengthIsZero(unitVector.Magnitude - 1.0))
                        {
                            calcNormal = false;
                        }
                    }
                }

                if (calcNormal)
                {
                    // A zero vertex normal adds nothing to the sum, but the sum is still divided
                    // by 3. For example, normals (0,0,1), (0,0,1) and zero sum to (0,0,2) and
                    // average to (0,0,2/3). Only this average goes through transform here, because
                    // the positions were already transformed.
                    Vector unit0 = normal0.IsZero ? Vector.Zero : normal0.UnitVector;
                    Vector unit1 = normal1.IsZero ? Vector.Zero : normal1.UnitVector;
                    Vector unit2 = normal2.IsZero ? Vector.Zero : normal2.UnitVector;
                    Vector aveDirection = (unit0 + unit1 + unit2) * 1.0 / 3.0;
                    aveDirection = transform * aveDirection;
                    direction = aveDirection.Direction;
                }

                // A factor of exactly 1 skips the scaling. It comes after the normal is chosen,
                // and a positive uniform factor would not change a normal's direction anyway.
                // Example: with lengthFactor 1000, a transformed x of 0.0025 is written as 2.5.
                if (lengthFactor != 1)
                {
                    pos0.X *= lengthFactor;
                    pos0.Y *= lengthFactor;
                    pos0.Z *= lengthFactor;

                    pos1.X *= lengthFactor;
                    pos1.Y *= lengthFactor;
                    pos1.Z *= lengthFactor;

                    pos2.X *= lengthFactor;
                    pos2.Y *= lengthFactor;
                    pos2.Z *= lengthFactor;
                }

                // With no BinaryWriter the ASCII form is written. InvariantCulture keeps '.' as
                // the decimal separator whatever the current culture.
                if (binaryWriter == null)
                {
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "   facet normal {0} {1} {2}", direction.X, direction.Y, direction.Z));
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "      outer loop"));
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "         vertex {0} {1} {2}", pos0.X, pos0.Y, pos0.Z));
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "         vertex {0} {1} {2}", pos1.X, pos1.Y, pos1.Z));
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "         vertex {0} {1} {2}", pos2.X, pos2.Y, pos2.Z));
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "      endloop"));
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "   endfacet"));
                }
                else
                {
                    // Binary record: the normal and then three vertices as 32-bit floats, followed
                    // by a 16-bit attribute word of 0, which makes 50 bytes per facet as binary
                    // STL lays it out. The float casts reduce the values to single precision.
                    binaryWriter.Write((float)direction.X);
                    binaryWriter.Write((float)direction.Y);
                    binaryWriter.Write((float)direction.Z);

                    binaryWriter.Write((float)pos0.X);
                    binaryWriter.Write((float)pos0.Y);
                    binaryWriter.Write((float)pos0.Z);

                    binaryWriter.Write((float)pos1.X);
                    binaryWriter.Write((float)pos1.Y);
                    binaryWriter.Write((float)pos1.Z);

                    binaryWriter.Write((float)pos2.X);
                    binaryWriter.Write((float)pos2.Y);
                    binaryWriter.Write((float)pos2.Z);

                    binaryWriter.Write((short)0);
                }
            }

            /// <summary>
            /// Flattens all face renderings into one position array, three entries per triangle in
            /// face order, and records in partitions the index of each face's first triangle.
            /// Example: faces with 4, 6 and 2 facets give 36 positions and partitions [0, 4, 10].
            /// It assumes each face's FacetCount equals the number of triangles its strips yield,
            /// because the array is sized from FacetCount. No transform is applied here. Returns
            /// null when there is no facet rendering.
            /// </summary>
            internal ConnectedMesh CreateConnectedMeshFromBodyRendering(double lengthFactor)
            {
                ConnectedMesh meshBuilder = null;
                if (bodyRendering != null)
                {
                    int faceCount = 0;
                    foreach (IFaceRendering faceRendering in bodyRendering.FaceRendering.Values)
                        faceCount += faceRendering.FacetCount;

                    int triangleCount = 0;
                    var triangleVertices = new Point3D[faceCount * 3];
                    int faceCounter = 0;
                    int triangleOffset = 0;
                    var partitions = new int[bodyRendering.FaceRendering.Values.Count];
                    foreach (IFaceRendering faceRendering in bodyRendering.FaceRendering.Values)
                    {
                        partitions[faceCounter++] = triangleOffset;
                        triangleOffset += faceRendering.FacetCount;
                        IList<FacetVertex> vertices = faceRendering.Vertices;
                        foreach (IFacetStrip facetStrip in faceRendering.FacetStrips)
                        {
                            foreach (var facet in facetStrip.GetFacets(FacetStripType.Triangles))
                            {
                                FacetVertex v1 = vertices[facet.Vertex0];
                                FacetVertex v2 = vertices[facet.Vertex1];
                                FacetVertex v3 = vertices[facet.Vertex2];

                                triangleVertices[triangleCount++] = v1.Position;
                                triangleVertices[triangleCount++] = v2.Position;
                                triangleVertices[triangleCount++] = v3.Position;
                            }
                        }
                    }
                    meshBuilder = ConnectedMesh.Create(triangleVertices, lengthFactor, null, partitions);
                }
                return meshBuilder;
            }

            /// <summary>
            /// lengthFactor takes effect only through mesh creation. False is returned when there
            /// is no rendering or when SaveOpenVDB reports failure.
            /// </summary>
            public bool WriteOpenVDB(double lengthFactor, string filename)
            {
                bool status = false;
                ConnectedMesh meshBuilder = CreateConnectedMeshFromBodyRendering(lengthFactor);
                if (meshBuilder != null)
                {
                    status = meshBuilder.SaveOpenVDB(filename);
                }
                return status;
            }

            /// <summary>
            /// The length factor is applied when the mesh is built, so SaveMSH gets 1.0 and the
            /// positions aren't scaled a second time. The solid is named after the file; for
            /// example "parts/bracket.msh" gives "bracket".
            /// </summary>
            public bool WriteMsh(double lengthFactor, string filename)
            {
                bool status = false;
                ConnectedMesh meshBuilder = CreateConnectedMeshFromBodyRendering(lengthFactor);
                if (meshBuilder != null)
                {
                    string solidName = Path.GetFileNameWithoutExtension(filename);
                    status = meshBuilder.SaveMSH(filename, solidName, null, null, null, null, Matrix.Identity, 1.0 /* obj-space to world-space scaling */);
                }
                return status;
            }

            /// <summary>
            /// Writes facets through WriteFacet and always returns true, even when nothing was
            /// written because there is no rendering. When the rendering has fewer face entries
            /// than the display has faces, it writes the display's per-face triangles, so faces
            /// absent from the rendering still appear. Otherwise it writes the rendering's triangle
            /// strips.
            /// </summary>
            public bool Write(double lengthFactor)
            {
                if (bodyRendering != null)
                {
                    if (bodyRendering.FaceRendering.Values.Count < bodyDisplay.Faces.Count)
                    {
                        foreach (IFace face in bodyDisplay.Faces)
                        {
                            if (face != null)
                            {
                                IFaceInfo faceInfo = null;
                                // Null faces and faces without display info are skipped. The
                                // indices are read in triples, so their Count is taken to be a
                                // multiple of 3.
                                if (bodyDisplay.PerFaceInfo.TryGetValue(face, out faceInfo))
                                {
                                    FacetsVertices vertices = faceInfo.GetFacetsVertices();
                                    FacetsIndices indices = faceInfo.GetFacetsIndices();
                                    for (int i = 0; i < indices.Count; i += 3)
                                    {
                                        FaceVertex vertex0 = vertices[indices[i]];
                                        FaceVertex vertex1 = vertices[indices[i + 1]];
                                        FaceVertex vertex2 = vertices[indices[i + 2]];
                                        WriteFacet(vertex0.Position, vertex1.Position, vertex2.Position,
                                            vertex0.Normal, vertex1.Normal, vertex2.Normal, lengthFactor);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Draw correctness for faces missing end loops with facet rendering ,
                        // but not drawn with drawing
                        foreach (IFaceRendering faceRendering in bodyRendering.FaceRendering.Values)
                        {
                            // Each facet's vertex indices refer to this face's own vertex list.
                            IList<FacetVertex> vertices = faceRendering.Vertices;
                            foreach (IFacetStrip facetStrip in faceRendering.FacetStrips)
                            {
                                foreach (var facet in facetStrip.GetFacets(FacetStripType.Triangles))
                                {
                                    FacetVertex v1 = vertices[facet.Vertex0];
                                    FacetVertex v2 = vertices[facet.Vertex1];
                                    FacetVertex v3 = vertices[facet.Vertex2];
                                    WriteFacet(v1.Position, v2.Position, v3.Position, v1.Normal, v2.Normal, v3.Normal, lengthFactor);
                                }
                            }
                        }
                    }
                }
                return true;
            }

            /// <summary>
            /// Orders points axis by axis (X, then Y, then Z) within a tolerance, and orders edges
            /// by first point and then by second point. Compare and EdgeCompare give the same
            /// result. Compare casts its object arguments to pairs, so any other element type
            /// throws InvalidCastException.
            /// </summary>
            internal class MyComparer : IComparer
            {
                int IComparer.Compare(object x, object y)
                {
                    Pair<Point3D, Point3D> edge1 = (Pair<Point3D, Point3D>)x;
                    Pair<Point3D, Point3D> edge2 = (Pair<Point3D, Point3D>)y;

                    int result = PointCompare(edge1.First, edge2.First);
                    if (result == 0)
                    {
                        result = PointCompare(edge1.Second, edge2.Second);
                    }

                    return result;
                }
                /// <summary>
                /// returns 1 if pt1 > pt2, 0 if ==, -1 if pt1 < pt2
                /// </summary>
                public int PointCompare(Point3D pt1, Point3D pt2)
                {
                    // Points within LengthAccuracy of each other by Euclidean distance are equal.
                    // Otherwise the axes are compared in turn, and an axis whose difference is
                    // under the tolerance counts as a tie, leaving the next axis to decide.
                    // Example: (0,0,0) against (0,1,0) ties on X, and Y gives 0 < 1, so the result
                    // is -1.
                    if(Math.Sqrt
                        ((pt1.X - pt2.X) * (pt1.X - pt2.X) + (pt1.Y - pt2.Y) * (pt1.Y - pt2.Y) + (pt1.Z - pt2.Z) * (pt1.Z - pt2.Z))
                        < Accuracy.LengthAccuracy)
                        return 0;

                    if (Math.Abs(pt1.X - pt2.X) < Accuracy.LengthAccuracy)
                    {
                        if (Math.Abs(pt1.Y - pt2.Y) < Accuracy.LengthAccuracy)
                        {
                            // Reached when every axis differs by less than the tolerance but the
                            // distance does not. With each difference at 0.8 of the tolerance the
                            // distance is about 1.39 of it, yet the points still compare equal
                            // here.
                            if (Math.Abs(pt1.Z - pt2.Z) < Accuracy.LengthAccuracy)
                                return 0;
                            if (pt1.Z < pt2.Z)
                                return -1;
                            return 1;
                        }
                        if (pt1.Y < pt2.Y)
                            return -1;
                        return 1;
                    }
                    else
                    {
                        if (pt1.X < pt2.X)
                            return -1;
                        return 1;
                    }
                }
                /// <summary>
                /// returns 1 if edge1 > edge2, 0 if edge1 == edge2, -1 if edge1 < edge2
                /// The points have been sorted to edge1.first < edge1.second
                /// </summary>
                public int EdgeCompare(Pair<Point3D, Point3D> edge1, Pair<Point3D, Point3D> edge2)
                {
                    int result = PointCompare(edge1.First, edge2.First);
                    if (result == 0)
                        result = PointCompare(edge1.Second, edge2.Second);
                    return result;
                }
            }
        }
        #endregion

        #region MeshStlWriter
        /// <summary>
        /// Exports a body displayed as a mesh. It uses the display's ConnectedMesh when there is
        /// one and otherwise the triangles of its incomplete per-face data.
        /// </summary>
        private class MeshStlWriter : IFacetsStlWriter
        {
            private BodyDisplay bodyDisplay;
            private Matrix transform;
            private StlWriter stlWriter;
            private string name = "";


            internal MeshStlWriter(StlWriter stlWriter, BodyDisplay bodyDisplay, Matrix transform, string name = "")
            {
                this.stlWriter = stlWriter;
                this.bodyDisplay = bodyDisplay;
                this.transform = transform;
                this.name = name;
            }

            /// <summary>
            /// Read from the display on each call rather than cached at construction as
            /// BodyStlWriter does.
            /// </summary>
            public int FacetCount
            {
                get
                {
                    return bodyDisplay.FacetCount;
                }
            }

            public string Name
            {
                get
                {
                    return name;
                }
                set
                {
                    this.name = value;
                }
            }

            /// <summary>
            /// The mesh already exists, so lengthFactor goes to SaveMSH as its scaling rather than
            /// being applied at mesh creation. Passing Matrix.Identity means transform is not used
            /// in this output.
            /// </summary>
            public bool WriteMsh(double lengthFactor, string filename)
            {
                bool status = false;
                ConnectedMesh meshBuilder = bodyDisplay.ConnectedMesh;
                if (meshBuilder != null)
                {
                    string solidName = Path.GetFileNameWithoutExtension(filename);
                    status = meshBuilder.SaveMSH(filename, solidName, null, null, null, null, Matrix.Identity, lengthFactor);
                }
                return status;
            }

            /// <summary>
            /// Returns false when the display has no ConnectedMesh or when SaveOpenVDB reports
            /// failure.
            /// </summary>
            public bool WriteOpenVDB(double lengthFactor, string filename)
            {
                bool status = false;
                ConnectedMesh meshBuilder = bodyDisplay.ConnectedMesh;
                if (meshBuilder != null)
                {
                    status = meshBuilder.SaveOpenVDB(filename);
                }
                return status;
            }

            /// <summary>
            /// Always returns true. With a ConnectedMesh, each face's three vertex positions go
            /// through transform and are then scaled by lengthFactor. Without one, the triangles
            /// come from PerFaceInfoIncomplete and are written inline, with the same normal choice
            /// as BodyStlWriter.WriteFacet.
            /// </summary>
            public bool Write(double lengthFactor)
            {
                StreamWriter writer = stlWriter.StreamWriter;
                BinaryWriter binaryWriter = stlWriter.BinaryWriter;
                ConnectedMesh meshBuilder = bodyDisplay.ConnectedMesh;
                if (meshBuilder != null)
                {
                    ConnectedMesh.VerticesPositions vertices = meshBuilder.GetVerticesPositions();
                    ConnectedMesh.FaceList faces = meshBuilder.Faces;
                    for (int faceIndex = 0; faceIndex < faces.Count; ++faceIndex)
                    {
                        var face = faces[faceIndex];
                        // The written normal is the mesh's own face normal mapped through
                        // transform, not one rebuilt from the positions, so even a degenerate face
                        // keeps its stored normal.
                        Direction faceNormal = transform * face.Normal;
                        Point3D pos0 = transform * vertices[face.V0];
                        Point3D pos1 = transform * vertices[face.V1];
                        Point3D pos2 = transform * vertices[face.V2];

                        if (lengthFactor != 1)
                        {
                            pos0.X *= lengthFactor;
                            pos0.Y *= lengthFactor;
                            pos0.Z *= lengthFactor;

                            pos1.X *= lengthFactor;
                            pos1.Y *= lengthFactor;
                            pos1.Z *= lengthFactor;

                            pos2.X *= lengthFactor;
                            pos2.Y *= lengthFactor;
                            pos2.Z *= lengthFactor;
                        }

                        // Same record layouts as WriteFacet: ASCII lines when there is no
                        // BinaryWriter, otherwise 50-byte binary records.
                        if (binaryWriter == null)
                        {
                            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "   facet normal {0} {1} {2}", faceNormal.X, faceNormal.Y, faceNormal.Z));
                            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "      outer loop"));
                            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "         vertex {0} {1} {2}", pos0.X, pos0.Y, pos0.Z));
                            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "         vertex {0} {1} {2}", pos1.X, pos1.Y, pos1.Z));
                            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "         vertex {0} {1} {2}", pos2.X, pos2.Y, pos2.Z));
                            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "      endloop"));
                            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "   endfacet"));
                        }
                        else
                        {
                            binaryWriter.Write((float)faceNormal.X);
                            binaryWriter.Write((float)faceNormal.Y);
                            binaryWriter.Write((float)faceNormal.Z);

                            binaryWriter.Write((float)pos0.X);
                            binaryWriter.Write((float)pos0.Y);
                            binaryWriter.Write((float)pos0.Z);

                            binaryWriter.Write((float)pos1.X);
                            binaryWriter.Write((float)pos1.Y);
                            binaryWriter.Write((float)pos1.Z);

                            binaryWriter.Write((float)pos2.X);
                            binaryWriter.Write((float)pos2.Y);
                            binaryWriter.Write((float)pos2.Z);

                            binaryWriter.Write((short)0);
                        }
                    }

                }
                else
                {
                    foreach (FaceInfo faceInfo in bodyDisplay.PerFaceInfoIncomplete.Values)
                    {
                        FacetsVertices vertices = faceInfo.GetFacetsVertices();
                        FacetsIndices indices = faceInfo.GetFacetsIndices();
                        // i advances inside the body by three indices per triangle, so Count is
                        // taken to be a multiple of 3.
                        for (int i = 0; i < indices.Count;)
                        {
                            FaceVertex vertex0 = vertices[indices[i++]];
                            FaceVertex vertex1 = vertices[indices[i++]];
                            FaceVertex vertex2 = vertices[indices[i++]];

                            Point3D pos0 = transform * vertex0.Position;
                            Point3D pos1 = transform * vertex1.Position;
                            Point3D pos2 = transform * vertex2.Position;

                            // Same normal choice as WriteFacet: the transformed triangle's unit
                            // cross product when it is valid, otherwise the transformed average of
                            // the vertex normals.
                            Vector dist = Vector.Cross(pos1 - pos0, pos2 - pos0);
                            double magnitude = dist.Magnitude;
                            bool calcNormal = true;
                            Direction direction = Direction.Zero;
                            if (magnitude > 0)
                            {
                                direction = new Direction(dist.X / magnitude, dist.Y / magnitude, dist.Z / magnitude);
                                if (!direction.IsZero)
                                {
                                    Vector unitVector = direction.UnitVector;
                                    if (Accuracy.LengthIsZero(unitVector.Magnitude - 1.0))
                                    {
                                        calcNormal = false;
                                    }
                                }
                            }
                            if (calcNormal)
                            {
                                Vector unit0 = vertex0.Normal.IsZero ? Vector.Zero : vertex0.Normal.UnitVector;
                                Vector unit1 = vertex1.Normal.IsZero ? Vector.Zero : vertex1.Normal.UnitVector;
                                Vector unit2 = vertex2.Normal.IsZero ? Vector.Zero : vertex2.Normal.UnitVector;
                                Vector aveDirection = (unit0 + unit1 + unit2) * 1.0 / 3.0;
                                aveDirection = transform * aveDirection;
                                direction = aveDirection.Direction;
                            }

                            // Scaling follows the transform and the choice of normal, as in
                            // WriteFacet.
                            if (lengthFactor != 1)
                            {
                                pos0.X *= lengthFactor;
                                pos0.Y *= lengthFactor;
                                pos0.Z *= lengthFactor;

                                pos1.X *= lengthFactor;
                                pos1.Y *= lengthFactor;
                                pos1.Z *= lengthFactor;

                                pos2.X *= lengthFactor;
                                pos2.Y *= lengthFactor;
                                pos2.Z *= lengthFactor;
                            }

                            if (binaryWriter == null)
                            {
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "   facet normal {0} {1} {2}", direction.X, direction.Y, direction.Z));
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "      outer loop"));
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "         vertex {0} {1} {2}", pos0.X, pos0.Y, pos0.Z));
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "         vertex {0} {1} {2}", pos1.X, pos1.Y, pos1.Z));
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "         vertex {0} {1} {2}", pos2.X, pos2.Y, pos2.Z));
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "      endloop"));
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "   endfacet"));
                            }
                            else
                            {
                                binaryWriter.Write((float)direction.X);
                                binaryWriter.Write((float)direction.Y);
                                binaryWriter.Write((float)direction.Z);

                                binaryWriter.Write((float)pos0.X);
                                binaryWriter.Write((float)pos0.Y);
                                binaryWriter.Write((float)pos0.Z);

                                binaryWriter.Write((float)pos1.X);
                                binaryWriter.Write((float)pos1.Y);
                                binaryWriter.Write((float)pos1.Z);

                                binaryWriter.Write((float)pos2.X);
                                binaryWriter.Write((float)pos2.Y);
                                binaryWriter.Write((float)pos2.Z);

                                binaryWriter.Write((short)0);
                            }
                        }
                    }
                }
                return true;
            }
        }
        #endregion
    }
#pragma warning restore 1591
}
