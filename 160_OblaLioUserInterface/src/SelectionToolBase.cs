/*
 * Turns a pick box (a rectangle or polygon drawn in a window) into selected objects. There is one
 * selector per object kind: implicit custom objects, mesh facets and mesh sections, pen strokes,
 * and datum planes. Each selector overrides Select2D, for section views, and Select3D, for the
 * model view. Each one first checks PickBoxInfo.Filter through IsAllowed and then walks the
 * children of pickBoxInfo.Part, except where noted. Hit tests go through PickBoxHelper (point,
 * curve, outline or plane-bounded tests), and PartialSelect switches between "touches the box" and
 * "wholly inside the box".
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Display;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using LineSegment = OblaLio.Geometry.LineSegment;

namespace OblaLio.UserInterface {
    /// <summary>
    /// Selects implicit custom objects by pick-box testing each object's scene-graph rendering;
    /// nothing is selected in 2D.
    /// </summary>
    internal class ImplicitCustomObjectSelector : AbstractPickBoxSelector {
        #region AbstractPickBoxSelector implementation

        public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo) {
            //these get treated specially
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// Returns nothing unless the filter admits implicit custom objects.
        /// </summary>
        public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo) {
            if (!IsAllowed(pickBoxInfo.Filter, PickBoxFilter.ImplicitCustomObject)) {
                return EmptyCollection<IEvaluation>.Default;
            }

            LazyList<IEvaluation> result = new LazyList<IEvaluation>();

            result.AddRange(SelectCustomObjectsForWindow(pickBoxInfo));

            return result.List;
        }

        #endregion AbstractPickBoxSelector implementation

        /// <summary>
        /// The objects come from the window, which must implement IImplicitCustomObjectContainer or
        /// the cast throws. They are only visited when a part is set.
        /// </summary>
        private ICollection<IEvaluation> SelectCustomObjectsForWindow(PickBoxInfo pickBoxInfo) {
            PickBoxEngine pickBoxEngine = new PickBoxEngine(pickBoxInfo);
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();
            if (pickBoxInfo.Part != null) {
                foreach (IImplicitCustomObject customObj in ((IImplicitCustomObjectContainer)pickBoxInfo.Window).ImplicitCustomObjects) {
                    if (SelectCustomObject(pickBoxInfo, pickBoxEngine, customObj)) {
                        result.Add(customObj);
                    }
                }
            }
            return result.List;
        }

        /// <summary>
        /// An object with no rendering can never be selected. Otherwise the scene graph decides
        /// through the shared engine, with no extra context argument.
        /// </summary>
        private bool SelectCustomObject(PickBoxInfo pickBoxInfo, PickBoxEngine pickBoxEngine, IImplicitCustomObject customObj) {
            SceneGraph sceneGraph = customObj.Rendering;
            if (sceneGraph == null) {
                return false;
            }
            bool selected = sceneGraph.TryPickBoxSelect((IPickBoxEngine)pickBoxEngine, null);

            return selected;
        }
    }

    /// <summary>
    /// Selects mesh content. In 2D it picks section polylines or fitted section curves, and in 3D
    /// it picks facets, which may be upgraded to whole meshes.
    /// </summary>
    internal class MeshSelector : AbstractPickBoxSelector {
        /// <summary>
        /// Only plane and sweep section modes have mesh sections to pick. When fit curves are
        /// enabled, the fitted curves are tested in place of the raw section polylines.
        /// </summary>
        public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo) {
            if (pickBoxInfo.Window.SectionMode == SectionMode.Plane || pickBoxInfo.Window.SectionMode == SectionMode.Sweep) {
                LazyList<IEvaluation> result = new LazyList<IEvaluation>();
                if (pickBoxInfo.Part != null) {
                    MeshSectionManager manager = pickBoxInfo.Window.MeshSectionManager;
                    IEnumerable<IMesh> meshes = pickBoxInfo.Part.WalkChildren<IMesh>(pickBoxInfo.Part);
                    if (pickBoxInfo.Window.MeshSectionManager.EnableFitCurves) {
                        result.AddRange(SelectMeshSectionFitCurves(pickBoxInfo, manager, meshes));
                    }
                    else {
                        result.AddRange(SelectMeshSections(pickBoxInfo, manager, meshes));
                    }
                }

                return result.List;
            }
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// The 3D path is gated three ways: the reverse-engineering feature switch, the MeshFacet
        /// filter, and the effective rendering mode.
        /// </summary>
        public override ICollection<IEvaluation> Select3D(PickBoxInfo pi) {
            if (!LegacyHelper.ReverseEngineeringFeatures)
                return EmptyCollection<IEvaluation>.Default;

            if (!IsAllowed(pi.Filter, PickBoxFilter.MeshFacet))
                return EmptyCollection<IEvaluation>.Default;

            RenderingMode renderingMode = ((IHasRootContext)pi.Window).RootContext.EffectiveRenderingMode;
            
            // This relies on the order of the RenderingMode enum. From MeshStudy upward nothing is
            // picked. Above MeshEdit, facets are only picked while mesh edges are shown.
            if (renderingMode >= RenderingMode.MeshStudy ||
                (renderingMode > RenderingMode.MeshEdit && !pi.Window.EdgeDisplayOptions.ShowMeshEdges)) {
                return EmptyCollection<IEvaluation>.Default;
            }

            LazyList<IEvaluation> result = new LazyList<IEvaluation>();

            if (pi.Part != null) {
                // Polygon picks that need every vertex node are tested here facet by facet. Other
                // polygon picks and rectangle picks are delegated to the view.
                if ((pi.Type == PickBoxInfo.PickBoxType.Polygon) && (pi.FaceSelectionMethod == PickboxFaceSelectionMethod.AllVertexNodes)) {
                    IEnumerable<IMesh> meshes = pi.Part.WalkChildren<IMesh>(pi.Part);
                    result.AddRange(SelectMeshFacets(pi, meshes));
                }
                else if (pi.Type == PickBoxInfo.PickBoxType.Polygon) {
                    result.AddRange(pi.View.PolySelectMeshFacets(pi.Part, pi.PolygonPoints, pi.TransformToPolygonPlane, pi.FaceSelectionMethod, pi.PartialSelect));
                }
                else {
                    PickBox pickBox = pi.PickBox;
                    result.AddRange(pi.View.BoxSelectMeshFacets(pi.Part, pickBox.StartVertex, pickBox.EndVertex, pi.FaceSelectionMethod, pi.PartialSelect));
                }
            }
            
            // When upselecting is on, a mesh point that covers as many facets as the mesh display
            // holds is replaced by its parent mesh. For example, 120 of 120 facets gives the mesh,
            // while 119 keeps the mesh point. Meshes with no display are left unchanged.
            if (IncubatorOptions.UpselectMeshes) {
                
                List<IEvaluation> upselectResult = new List<IEvaluation>();

                foreach (IEvaluation selected in result) {
                    if (selected is IMeshPoint evaluation) {
                        BodyDisplay display = GraphicsSceneContext.GetMeshDisplay(evaluation.Parent);
                        if (display != null && evaluation.Facets.Count == display.FacetCount) {
                            upselectResult.Add(evaluation.Parent);
                            continue;
                        }
                    }
                    upselectResult.Add(selected);
                }

                return upselectResult;
            }
            return result.List;
        }

        /// <summary>
        /// Builds at most one mesh point per visible mesh that has a display. The first hit facet
        /// creates the point, and later hits add their facet index to it. Facets are tested in
        /// world space, but centroids are kept in the mesh's own coordinates.
        /// </summary>
        private static ICollection<IEvaluation> SelectMeshFacets(PickBoxInfo pickBoxInfo, IEnumerable<IMesh> meshes) {
            List<IEvaluation> result = new List<IEvaluation>();
            foreach (IMesh selectedMesh in meshes) {
                if (AppearanceHelper.IsVisible(selectedMesh, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window))) {
                    BodyDisplay bodyDisplay = GraphicsSceneContext.GetMeshDisplay(selectedMesh);
                    if (bodyDisplay != null) {
                        
                        // The world matrix is the occurrence transform composed with the mesh's
                        // master transform. The master transform is only multiplied in when it is
                        // not identity.
                        Matrix matrix = TransformOcc.GetTransformFromMaster(selectedMesh);
                        Matrix masterTransform = selectedMesh.MasterTransform;
                        if (!masterTransform.IsIdentity)
                            matrix *= masterTransform;
                        
                        IMeshPoint meshPoint = null;
                        ConnectedMesh connectedMesh = bodyDisplay.ConnectedMesh;
                        
                        // Without a connected mesh, the facets come from the per-face triangle
                        // lists. Each three indices form one triangle.
                        if(connectedMesh == null) {
                            foreach (IFaceInfo faceInfo in bodyDisplay.PerFaceInfoIncomplete.Values) {
                                if (faceInfo.FacetsVerticesCount > 0) {
                                    FacetsVertices verts = faceInfo.GetFacetsVertices();
                                    FacetsIndices indices = faceInfo.GetFacetsIndices();
                                    for (int i = 0; i < indices.Count;) {
                                        // Here the index counts triangles within the current face
                                        // info, because i restarts for each face. For example, i =
                                        // 6 gives triangle 2.
                                        int index = i / 3;
                                        FaceVertex v1 = verts[indices[i++]];
                                        FaceVertex v2 = verts[indices[i++]];
                                        FaceVertex v3 = verts[indices[i++]];
                                        Direction n;
                                        if (!matrix.IsIdentity)
                                            n = matrix * v1.Normal;
                                        n = v1.Normal;
                                        Point3D pos1 = v1.Position;
                                        Point3D pos2 = v2.Position;
                                        Point3D pos3 = v3.Position;
                                        Point3D transformedPos1;
                                        Point3D transformedPos2;
                                        Point3D transformedPos3;
                                        if (matrix.IsIdentity) {
                                            transformedPos1 = pos1;
                                            transformedPos2 = pos2;
                                            transformedPos3 = pos3;
                                        } else {
                                            transformedPos1 = matrix * pos1;
                                            transformedPos2 = matrix * pos2;
                                            transformedPos3 = matrix * pos3;
                                        }
                                        if (IsFacetHit(pickBoxInfo, transformedPos1, transformedPos2, transformedPos3)) {
                                            if (meshPoint == null) {
                                                // The centroid uses the untransformed positions. For
                                                // example, (0,0,0), (3,0,0) and (0,3,0) give
                                                // (1,1,0).
                                                Point3D centroid = new Point3D((pos1.X + pos2.X + pos3.X) / 3.0, (pos1.Y + pos2.Y + pos3.Y) / 3.0, (pos1.Z + pos2.Z + pos3.Z) / 3.0);
                                                MeshHitInfoInternal hitInfo = MeshHitInfoInternal.CreateAreaHitInfo(centroid, 0.0, index);
                                                ITrimmedCurve curve = Geometry.TrimmedCurve.Create(new PointGeometryCurve(centroid));
                                                meshPoint = MeshPoint.Create(selectedMesh, hitInfo, curve);
                                                // Maps the mesh point onto the same occurrence as
                                                // the mesh that was walked.
                                                meshPoint = Occurrence.GetEquivalentOccurrence(selectedMesh, meshPoint);
                                                result.Add(meshPoint);
                                            }
                                            else
                                                meshPoint.AddFacet(index);
                                        }
                                    }
                                }
                            }
                            // The triangle-list path is complete for this mesh, so the
                            // connected-mesh path below is skipped.
                            continue;
                        }
                        ConnectedMesh.VerticesPositions vertexPositions = connectedMesh.GetVerticesPositions();
                        {

                            ConnectedMesh.FaceList faceList = connectedMesh.Faces;

                            // With a connected mesh, each face is one facet, and its list position
                            // i is the facet index stored in the mesh point.
                            for (int i = 0; i < faceList.Count; ++i) {
                                ConnectedMeshFace connectedMeshFace = faceList[i];
                                
                                Direction normal = connectedMeshFace.Normal;
                                if (!matrix.IsIdentity)
                                    normal = matrix * normal;

                                Point3D vertex0 = vertexPositions[connectedMeshFace.V0];
                                Point3D vertex1 = vertexPositions[connectedMeshFace.V1];
                                Point3D vertex2 = vertexPositions[connectedMeshFace.V2];
                                Point3D v0;
                                Point3D v1;
                                Point3D v2;
                                if (matrix.IsIdentity) {
                                    v0 = vertex0;
                                    v1 = vertex1;
                                    v2 = vertex2;
                                }
                                else {
                                    v0 = matrix * vertex0;
                                    v1 = matrix * vertex1;
                                    v2 = matrix * vertex2;
                                }
                                // The hit test uses transformed vertices, and the centroid below
                                // uses the raw vertex positions.
                                if (IsFacetHit(pickBoxInfo, v0, v1, v2)) {
                                    if (meshPoint == null) {
                                        Point3D centroid = new Point3D((vertex0.X + vertex1.X + vertex2.X) / 3.0, (vertex0.Y + vertex1.Y + vertex2.Y) / 3.0, (vertex0.Z + vertex1.Z + vertex2.Z) / 3.0);
                                        MeshHitInfoInternal hitInfo = MeshHitInfoInternal.CreateAreaHitInfo(centroid, 0.0, i);
                                        ITrimmedCurve curve = TrimmedCurve.Create(new PointGeometryCurve(centroid));
                                        meshPoint = MeshPoint.Create(selectedMesh, hitInfo, curve);
                                        meshPoint = Occurrence.GetEquivalentOccurrence(selectedMesh, meshPoint);
                                        result.Add(meshPoint);
                                    }
                                    else
                                        meshPoint.AddFacet(i);
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Partial mode accepts a facet if any vertex is picked, or if any edge with distinct end
        /// points crosses the box. Otherwise all three vertices must be picked.
        /// </summary>
        public static bool IsFacetHit(PickBoxInfo pickBoxInfo, Point3D p0, Point3D p1, Point3D p2, bool assertOnPartial=true) {
            if (pickBoxInfo.PartialSelect) {
                // PickBoxHelper.SelectPoint() is insufficiently accurate for large models. This screen projection calculation is ultimately based on divide.
                // This hack compensates by assuming a selected vertex also implies an intersecting facet.
                if (PickBoxHelper.SelectPoint(pickBoxInfo, p0) || PickBoxHelper.SelectPoint(pickBoxInfo, p1) || PickBoxHelper.SelectPoint(pickBoxInfo, p2))
                    return true;

                // The edges run 0-1, 1-2 and 2-0; the modulo closes the triangle. Edges whose ends
                // are equal are skipped.
                Point3D[] points = new Point3D[] { p0, p1, p2 };
                for (int i = 0; i < 3; ++i) {
                    Point3D start = points[i];
                    Point3D end = points[(i + 1) % 3];
                    if (!(start == end) && PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, new LineSegment(start, end)))
                        return true;
                }
                return false;
            }

            return PickBoxHelper.SelectPoint(pickBoxInfo, p0) && PickBoxHelper.SelectPoint(pickBoxInfo, p1) && PickBoxHelper.SelectPoint(pickBoxInfo, p2);
        }

        /// <summary>
        /// Section polylines are only tested for rectangle picks. Polygon picks return nothing
        /// here.
        /// </summary>
        private static ICollection<IEvaluation> SelectMeshSections(PickBoxInfo pickBoxInfo, MeshSectionManager manager, IEnumerable<IMesh> meshes) {
            List<IEvaluation> result = new List<IEvaluation>();
            foreach (IMesh mesh in meshes) {
                // The pick box's bounding planes are handed on, and the containment test uses
                // those planes rather than a screen projection.
                if (AppearanceHelper.IsVisible(mesh, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)) && manager.TryGetMeshSectionDisplay(mesh, out MeshSectionDisplay meshSectionDisplay) && (pickBoxInfo.Type == PickBoxInfo.PickBoxType.Rectangle)) {
                    result.AddRange(SelectMeshSections(pickBoxInfo.BoundingPlanes, mesh, meshSectionDisplay.PolyList, meshSectionDisplay.BodyDisplay, pickBoxInfo.PartialSelect));
                }
            }
            return result;
        }

        private static ICollection<IEvaluation> SelectMeshSectionFitCurves(PickBoxInfo pickBoxInfo, MeshSectionManager manager, IEnumerable<IMesh> meshes) {
            List<IEvaluation> result = new List<IEvaluation>();
            foreach (IMesh mesh in meshes) {
                if (AppearanceHelper.IsVisible(mesh, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)) && manager.TryGetMeshSectionDisplay(mesh, out MeshSectionDisplay meshSectionDisplay)) {
                    result.AddRange(SelectMeshSectionFitCurves(pickBoxInfo, mesh, meshSectionDisplay));
                }
            }
            return result;
        }

        /// <summary>
        /// Each polyline is tested against the bounding planes and, if picked, becomes a section
        /// mesh point in master coordinates. A null polyline list gives an empty result.
        /// </summary>
        private static ICollection<IEvaluation> SelectMeshSections(IPlane[] planes, IMesh mesh, List<Point3D[]> polyList, BodyDisplay bodyDisplay, bool partialSelect) {
            if (polyList != null) {
                List<IEvaluation> sections = new List<IEvaluation>();
                foreach (Point3D[] points in polyList) {
                    // Without partial selection, inside ends true only if every point is between
                    // the planes, and the first point outside stops the scan. With partial
                    // selection, the first inside point sets it and stops the scan. An empty
                    // polyline never sets it.
                    bool inside = false;
                    foreach (Point3D p in points) {
                        if (!PickBoxHelper.PointBetweenPlanes(p, planes)) {
                            inside = false;
                            if (partialSelect) {
                                continue;
                            }
                            break;
                        }
                        inside = true;
                        if (partialSelect) {
                            break;
                        }
                    }
                    // When no point lies inside in partial mode, each polyline segment is
                    // intersected with every bounding plane. A crossing point that lies on the
                    // segment and between all the planes counts as a hit, so a segment that passes
                    // through the box without a vertex in it is still caught.
                    if (!inside && partialSelect) {
                        for (int i = 0; i < points.Length - 1; i++) {
                            LineSegment ls = new LineSegment(points[i], points[i + 1]);
                            foreach (Plane plane in planes) {
                                Point3D p;
                                if (plane.TryGetPointInPlane(ls.Line, out p) && ls.ContainsPoint(p) && PickBoxHelper.PointBetweenPlanes(p, planes)) {
                                    inside = true;
                                    break;
                                }
                            }
                        }
                    }
                    // An empty polyline never reaches here, so masterPoints[0] always exists
                    // below.
                    if (inside) {
                        Matrix matrix = Matrix.Identity;
                        IEvaluation refComponent;
                        ITransformOcc component = mesh as ITransformOcc;
                        // For an occurrence, the points are mapped back to the master with the
                        // inverse of its transform-from-master, and the point is built on the
                        // master. Otherwise the identity matrix leaves them unchanged.
                        if (component != null) {
                            refComponent = component.Master;
                            matrix = component.TransformFromMaster.Inverse;
                        } else {
                            refComponent = mesh;
                        }
                        Point3D[] masterPoints = new Point3D[points.Length];
                        for (int j = 0; j < points.Length; j++) {
                            masterPoints[j] = matrix * points[j];
                        }
                        // The first master point anchors the hit and its point curve, and the hit
                        // info also carries the whole polyline.
                        MeshHitInfoInternal hitInfo = MeshHitInfoInternal.CreateSectionHitInfo(masterPoints[0], 0.0, masterPoints);
                        ITrimmedCurve curve = Geometry.TrimmedCurve.Create(new PointGeometryCurve(masterPoints[0]));
                        IMeshPoint meshPoint = MeshPoint.Create(refComponent, hitInfo, curve);
                        // Only occurrence meshes need mapping back to the occurrence; a plain mesh
                        // already is the reference.
                        if(component != null) {
                            meshPoint = Occurrence.GetEquivalentOccurrence(component, meshPoint);
                        }
                        sections.Add(meshPoint);
                    }
                }
                return sections;
            }
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// Fitted curves are tested in window space. Each hit is mapped into the master's
        /// coordinates and attached to the master's section sketch for the current section plane,
        /// which is created on demand. It is then returned as the occurrence-equivalent curve.
        /// </summary>
        private static ICollection<IEvaluation> SelectMeshSectionFitCurves(PickBoxInfo pickBoxInfo, IMesh mesh, MeshSectionDisplay meshDisplay) {
            IPlane plane = pickBoxInfo.Window.MeshSectionManager.SectionPlane;
            IMeshSectionSketch masterSketch = MeshSectionSketch.DemandMasterSketch(Occurrence.GetMaster(mesh), plane);
            Matrix matrix = TransformOcc.GetTransformFromMaster(mesh).Inverse;
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();

            foreach (ITrimmedCurve curve in meshDisplay.FitCurves) {
                if (PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, curve)) {
                    IMeshSectionCurve meshCurve = new MeshSectionCurve(masterSketch, Occurrence.GetMaster(mesh), Geometry.TrimmedCurve.Create(curve, matrix));
                    result.Add(Occurrence.GetEquivalentOccurrence(mesh, meshCurve));
                }
            }
            return result.List;
        }
    }

    /// <summary>
    /// Selects pen strokes from sketches in the section plane, the part, the drawing sheet's paper
    /// space and datum sketches.
    /// </summary>
    internal class PenStrokeSelector : AbstractPickBoxSelector {
        /// <summary>
        /// Without partial selection, every point must be picked; the first point that misses stops
        /// the scan and gives false. With partial selection, the first picked point gives true. A
        /// stroke with no points is never selected.
        /// </summary>
        private static bool SelectStroke(IPenStroke stroke, PickBoxInfo pickBoxInfo) {
            bool selected = false;
            foreach (Point3D p in stroke.Points) {
                if (PickBoxHelper.SelectPoint(pickBoxInfo, p)) {
                    selected = true;
                    if (!pickBoxInfo.PartialSelect) {
                        continue;
                    }
                    break;
                }
                if (!pickBoxInfo.PartialSelect) {
                    selected = false;
                    break;
                }
            }
            return selected;
        }

        /// <summary>
        /// Strokes are only picked in 2D in plane section mode, and they are limited to sketches
        /// lying in that plane.
        /// </summary>
        public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo) {
            if (pickBoxInfo.Window.SectionMode == SectionMode.Plane) {
                return SelectStrokes(pickBoxInfo, pickBoxInfo.AllSketchesInPlane, pickBoxInfo.Context.SketchingPlane);
            }
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// Collects visible strokes from the given sketches. The Stroke filter is checked here, so
        /// every caller is also bound by it.
        /// </summary>
        private static ICollection<IEvaluation> SelectStrokes(PickBoxInfo pickBoxInfo, IEnumerable<ISketchCurveContainer> sketches, IPlane sectionPlane) {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();

            if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Stroke)) {
                foreach (ISketchCurveContainer sketch in sketches) {
                    foreach (IPenStroke stroke in sketch.GetChildren<IPenStroke>()) {
                        if (AppearanceHelper.IsVisible(stroke, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window))) {
                            // With a plane given, a stroke for which IsInPlaneQuickReject returns
                            // true is skipped before the point test. A null plane tests every
                            // stroke.
                            if (sectionPlane != null && stroke.IsInPlaneQuickReject(sectionPlane)) {
                                continue;
                            }
                            if (SelectStroke(stroke, pickBoxInfo)) {
                                result.Add(stroke);
                            }
                        }
                    }
                }
            }

            return result.List;
        }

        /// <summary>
        /// Gathers from three sources, which can add to the same list.
        /// </summary>
        public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo) {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();
            if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Stroke)) {
                if (pickBoxInfo.Part != null) {
                    IEnumerable<ISketchCurveContainer> sketches = pickBoxInfo.Part.WalkChildren<ISketchCurveContainer>(pickBoxInfo.Part);
                    result.AddRange(SelectStrokes(pickBoxInfo, sketches, pickBoxInfo.AreaSectionPlane));
                }

                // On a drawing sheet, paper-space strokes are tested with no plane check.
                IDrawingSheetContext context = pickBoxInfo.Context as IDrawingSheetContext;
                if (context != null) {
                    IDrawingSheet sheet = ((IInteractionContext)context).Object as IDrawingSheet;
                    if (sheet != null) {
                        result.AddRange(SelectStrokes(pickBoxInfo, Walk.Over<ISketchCurveContainer>(sheet.PaperSpaceSketch), null));
                    }
                }
            }
            // Datum sketches need the SketchCurve filter here, and the Stroke filter inside
            // SelectStrokes as well. Each datum's plane is used for its quick reject.
            if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.SketchCurve) && pickBoxInfo.Part != null) {
                foreach (IDatum datum in pickBoxInfo.Part.WalkChildren<IDatum>(pickBoxInfo.Part)) {
                    ISketch sketch = SketchHelper.GetSketch(datum);
                    if (sketch != null) {
                        result.AddRange(SelectStrokes(pickBoxInfo, Walk.Over<ISketchCurveContainer>(sketch), datum.Plane));
                    }
                }
            }
            return result.List;
        }
    }

    /// <summary>
    /// Selects visible datum planes whose drawn outline is picked in 3D; nothing is selected in 2D.
    /// </summary>
    public class PlaneSelector : AbstractPickBoxSelector {
        public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo) {
            //these get treated specially
            return EmptyCollection<IEvaluation>.Default;
        }

        public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo) {
            if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Datum)) {
                return SelectPlanes(pickBoxInfo);
            }
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// The corner points come from the view's datum display, placed by the datum's occurrence
        /// transform. The outline test on them decides the pick, and the collected datums are
        /// compressed before they are returned.
        /// </summary>
        internal ICollection<IEvaluation> SelectPlanes(PickBoxInfo pickBoxInfo) {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();
            if (pickBoxInfo.Part != null) {
                foreach (IDatum datum in pickBoxInfo.Part.WalkChildren<IDatum>(pickBoxInfo.Part)) {
                    if (DatumHelper.IsVisible(datum, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window))) {
                        DatumPlaneDisplay datumPlaneDisplay = pickBoxInfo.View.DemandDatumDisplay(datum);
                        if (datumPlaneDisplay != null) {
                            Matrix transformFromMaster = TransformOcc.GetTransformFromMaster(datum);
                            Point3D[] cornerPoints = datumPlaneDisplay.GetCornerPoints(pickBoxInfo.View, transformFromMaster);
                            if (PickBoxHelper.SelectByOutline(pickBoxInfo, cornerPoints)) {
                                result.Add(datum);
                            }
                        }
                    }
                }
            }
            return SelectionHelper.CompressSelection(result.List);
        }
    }
}
