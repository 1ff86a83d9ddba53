/*
 * Keeps the tessellation settings and faceted meshes of the static body-display registry in step,
 * and answers mesh-based picking questions. A tessellation change maps each occurrence to its
 * master body, updates and re-facets that master's primary BodyDisplay, and can record the old
 * settings so SetBodyTessellationQualityInternal can reapply them. It then recomputes the four
 * status flags and redraws every scene. RecalculateRendering resets scenes and host windows,
 * re-facets every registered display through BuildFaceting, and invalidates the hidden-line and
 * post-processing contexts. The box, polygon and triangle tests read each face's facet vertices
 * and indices, and the remaining members hold cached primitive meshes and the upkeep of the
 * body-display dictionaries.
 */
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace OblaLio.UserInterface
{
    public partial class GraphicsSceneContext : DisposableWithNotify, IGraphicsSceneContext, ISheetMetalTextEvent, IBodyFacetingProxy, IVisualDebug
    {
        /// <summary>
        /// Applies info.Quality, and for the custom quality its three tolerances, to the primary
        /// display of each body's master. Only displays whose settings actually change are
        /// re-faceted, and all scenes are redrawn once if any did. With info.GetUndoInfo set, the
        /// changed masters, their previous settings and their documents are written back into info
        /// as index-aligned arrays, which stay untouched when nothing changed. Two occurrences of
        /// the same master count once, because the second finds the display already at the new
        /// settings.
        /// </summary>
        public static void SetBodyTessellationQuality(ICollection<INominalBody> bodies, SetBodyTessellationQualityInfo info)
        {
            // Clamps the requested quality in place on info, so the caller sees the value actually
            // used. The upper bound is one above MaximumTessellationQuality: Maximum+1 passes
            // unchanged, and Maximum+5 becomes Maximum+1.
            if (info.Quality < TessellationInfo.MinimumTessellationQuality)
            {
                info.Quality = TessellationInfo.MinimumTessellationQuality;
            }
            else if (info.Quality > TessellationInfo.MaximumTessellationQuality + 1)
            {
                info.Quality = TessellationInfo.MaximumTessellationQuality + 1;
            }

            Collections.Set<IDocument> documentsWithAffectedBodies = null;

            List<INominalBody> affectedNominalBodies = null;

            BodyTessellationQualityInfo savedQualityInfo = new BodyTessellationQualityInfo();

            List<BodyTessellationQualityInfo> affectedMasterBodiesQualityInfo = null;

            // The undo collections exist only when undo info is requested, and every later use of
            // them is guarded by the same flag, so otherwise they stay null.
            if (info.GetUndoInfo)
            {
                documentsWithAffectedBodies = new Collections.Set<IDocument>();
                affectedNominalBodies = new List<INominalBody>();
                affectedMasterBodiesQualityInfo = new List<BodyTessellationQualityInfo>();
            }

            // All re-faceting and the final redraw requests run inside one graphics suspension
            // scope, which ends when the using block exits.
            using (Session.Current.SuspendGraphics())
            {
                Boolean anyBodyDisplayChanged = false;
                foreach (INominalBody occurrenceBody in bodies)
                {
                    // Settings are held on the master's display, so each occurrence is mapped to
                    // its master first. Bodies without a primary display, or whose display is not
                    // the concrete BodyDisplay, are skipped without error.
                    INominalBody body = Occurrence.GetMaster<INominalBody>(occurrenceBody);
                    if (!TryGetPrimaryBodyDisplay(body, out IBodyDisplay bodyDisplayEx))
                    {
                        continue;
                    }

                    BodyDisplay bodyDisplay = bodyDisplayEx as BodyDisplay;
                    if (bodyDisplay == null)
                    {
                        continue;
                    }

                    Boolean displayChanged = false;
                    // The custom quality compares all four values, since two custom settings can
                    // differ only in their tolerances. A preset quality compares just the quality
                    // number and leaves the stored tolerances as they were.
                    if (info.Quality == TessellationInfo.CustomTessellationQuality)
                    {
                        if (bodyDisplay.tessellationQuality != info.Quality ||
                            bodyDisplay.surfaceTol != info.SurfaceTol ||
                            bodyDisplay.normalTol != info.NormalTol ||
                            bodyDisplay.maxEdgeLength != info.MaxEdgeLength)
                        {
                            // The previous values are captured before they are overwritten. The
                            // preset branch saves the tolerances too, so reapplying a former
                            // custom setting brings its tolerances back.
                            if (info.GetUndoInfo)
                            {
                                savedQualityInfo = new BodyTessellationQualityInfo
                                {
                                    Quality = bodyDisplay.tessellationQuality,
                                    SurfaceTol = bodyDisplay.surfaceTol,
                                    NormalTol = bodyDisplay.normalTol,
                                    MaxEdgeLength = bodyDisplay.maxEdgeLength,
                                };
                            }

                            bodyDisplay.surfaceTol = info.SurfaceTol;
                            bodyDisplay.normalTol = info.NormalTol;
                            bodyDisplay.maxEdgeLength = info.MaxEdgeLength;
                            bodyDisplay.tessellationQuality = info.Quality;
                            displayChanged = true;
                        }
                    }
                    else
                    {
                        if (bodyDisplay.tessellationQuality != info.Quality)
                        {
                            if (info.GetUndoInfo)
                            {
                                savedQualityInfo = new BodyTessellationQualityInfo
                                {
                                    Quality = bodyDisplay.tessellationQuality,
                                    SurfaceTol = bodyDisplay.surfaceTol,
                                    NormalTol = bodyDisplay.normalTol,
                                    MaxEdgeLength = bodyDisplay.maxEdgeLength,
                                };
                            }

                            bodyDisplay.tessellationQuality = info.Quality;
                            displayChanged = true;
                        }
                    }

                    if (displayChanged)
                    {
                        // Rebuilds the faceting with the argument order BuildFaceting uses: forced
                        // full tessellation, quality -1 and no progress proxy.
                        bodyDisplay.BuildBodyFaceting(true, -1, 0, null);
                        anyBodyDisplayChanged = true;
                        // savedQualityInfo is assigned afresh under this same flag for every
                        // changed display, so each recorded entry matches the body added beside
                        // it.
                        if (info.GetUndoInfo)
                        {
                            affectedNominalBodies.Add(body);
                            affectedMasterBodiesQualityInfo.Add(savedQualityInfo);
                            documentsWithAffectedBodies.Add(body.Context.Document);
                        }
                    }
                }

                if (anyBodyDisplayChanged)
                {
                    if (info.GetUndoInfo && affectedNominalBodies.Count > 0)
                    {
                        info.affectedMasterBodies = affectedNominalBodies.ToArray();
                        info.affectedMasterBodiesQualityInfo = affectedMasterBodiesQualityInfo.ToArray();
                        if (documentsWithAffectedBodies.Count > 0)
                        {
                            info.affectedDocuments = CollectionHelper.ToArray(documentsWithAffectedBodies);
                        }
                    }

                    // The four status flags start true, and any registered display that differs
                    // from the global setting clears them. Example: with the global quality at 3,
                    // a display at 3 keeps oneTessellationQuality true. A second display at the
                    // custom quality clears it, and also clears oneSurfaceDeviation if its
                    // SurfaceTol differs from CustomSurfaceDeviation.
                    oneTessellationQuality = true;
                    oneSurfaceDeviation = true;
                    oneNormalDeviation = true;
                    oneMaxEdgeLength = true;

                    /////////////////////////////////////////////////////////////////////
                    // Computations done only to set status bar
                    foreach (IBodyDisplay bd in GraphicsSceneContext.nominalBodyToDisplay.Values)
                    {
                        int curr_tessellationQuality = bd.TessellationQuality;
                        if (GraphicsSceneContext.TessellationQuality != curr_tessellationQuality)
                        {
                            oneTessellationQuality = false;
                        }

                        // Tolerances are compared only for displays at the custom quality, so
                        // preset displays never clear the three deviation flags.
                        if (curr_tessellationQuality == TessellationInfo.CustomTessellationQuality)
                        {
                            CustomTessQuality customTessQuality = bd.CustomTessQuality;

                            if (TessellationInfo.CustomSurfaceDeviation != customTessQuality.SurfaceTol)
                            {
                                oneSurfaceDeviation = false;
                            }

                            if (TessellationInfo.CustomNormalDeviation != customTessQuality.NormalTol)
                            {
                                oneNormalDeviation = false;
                            }

                            if (TessellationInfo.CustomMaxEdgeLength != customTessQuality.MaxEdgeLength)
                            {
                                oneMaxEdgeLength = false;
                            }
                        }
                    }
                    /////////////////////////////////////////////////////////////////////

                    foreach (GraphicsScene view in GraphicsScenes.Values)
                    {
                        // Every scene is redrawn once, after all displays have been updated,
                        // rather than once per body.
                        view.UpdateScene(UpdateSceneType.RedrawAll, true, false);
                    }
                }
            }
        }

        /// <summary>
        /// Reapplies the per-body settings that SetBodyTessellationQuality recorded in info,
        /// pairing affectedMasterBodies[i] with affectedMasterBodiesQualityInfo[i]. Both arrays
        /// must be non-null and of equal length; the recording call fills them only when it ran
        /// with GetUndoInfo and changed at least one display. Bodies whose display is gone, or is
        /// already at the saved settings, are skipped, and nothing new is recorded. The status-flag
        /// pass and the redraw then run as in SetBodyTessellationQuality.
        /// </summary>
        internal static void SetBodyTessellationQualityInternal(SetBodyTessellationQualityInfo info)
        {
            Boolean anyBodyDisplayChanged = false;

            using (Session.Current.SuspendGraphics())
            {
                for (int i = 0; i < info.affectedMasterBodies.Length; i++)
                {
                    INominalBody body = info.affectedMasterBodies[i];
                    BodyTessellationQualityInfo savedQualityInfo = info.affectedMasterBodiesQualityInfo[i];

                    if (!TryGetPrimaryBodyDisplay(body, out IBodyDisplay bodyDisplayEx))
                    {
                        continue;
                    }

                    BodyDisplay bodyDisplay = bodyDisplayEx as BodyDisplay;
                    if (bodyDisplay == null)
                    {
                        continue;
                    }

                    Boolean displayChanged = false;
                    // The branch follows the saved quality, not the current one: a saved custom
                    // setting restores all four values, while a saved preset restores only the
                    // quality number.
                    if (savedQualityInfo.Quality == TessellationInfo.CustomTessellationQuality)
                    {
                        if (bodyDisplay.tessellationQuality != savedQualityInfo.Quality ||
                            bodyDisplay.surfaceTol != savedQualityInfo.SurfaceTol ||
                            bodyDisplay.normalTol != savedQualityInfo.NormalTol ||
                            bodyDisplay.maxEdgeLength != savedQualityInfo.MaxEdgeLength)
                        {
                            bodyDisplay.surfaceTol = savedQualityInfo.SurfaceTol;
                            bodyDisplay.normalTol = savedQualityInfo.NormalTol;
                            bodyDisplay.maxEdgeLength = savedQualityInfo.MaxEdgeLength;
                            bodyDisplay.tessellationQuality = savedQualityInfo.Quality;
                            displayChanged = true;
                        }
                    }
                    else
                    {
                        if (bodyDisplay.tessellationQuality != savedQualityInfo.Quality)
                        {
                            bodyDisplay.tessellationQuality = savedQualityInfo.Quality;
                            displayChanged = true;
                        }
                    }

                    if (displayChanged)
                    {
                        // The existing mesh was built at the setting being replaced, so any change
                        // requires a full rebuild.
                        bodyDisplay.BuildBodyFaceting(true, -1, 0, null);
                        anyBodyDisplayChanged = true;
                    }
                }

                if (anyBodyDisplayChanged)
                {
                    oneTessellationQuality = true;
                    oneSurfaceDeviation = true;
                    oneNormalDeviation = true;
                    oneMaxEdgeLength = true;

                    /////////////////////////////////////////////////////////////////////
                    // Computations done only to set status bar
                    foreach (IBodyDisplay bd in GraphicsSceneContext.nominalBodyToDisplay.Values)
                    {
                        int curr_tessellationQuality = bd.TessellationQuality;
                        if (GraphicsSceneContext.TessellationQuality != curr_tessellationQuality)
                        {
                            oneTessellationQuality = false;
                        }

                        if (curr_tessellationQuality == TessellationInfo.CustomTessellationQuality)
                        {
                            CustomTessQuality customTessQuality = bd.CustomTessQuality;

                            if (TessellationInfo.CustomSurfaceDeviation != customTessQuality.SurfaceTol)
                            {
                                oneSurfaceDeviation = false;
                            }

                            if (TessellationInfo.CustomNormalDeviation != customTessQuality.NormalTol)
                            {
                                oneNormalDeviation = false;
                            }

                            if (TessellationInfo.CustomMaxEdgeLength != customTessQuality.MaxEdgeLength)
                            {
                                oneMaxEdgeLength = false;
                            }
                        }
                    }
                    /////////////////////////////////////////////////////////////////////

                    foreach (GraphicsScene view in GraphicsScenes.Values)
                    {
                        view.UpdateScene(UpdateSceneType.RedrawAll, true, false);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the faceting of every registered display from scratch and invalidates what was
        /// derived from the old meshes. The steps run in this order: scenes are reset and
        /// host-window render lists cleared, faceting is rebuilt with progress shown, hidden-line
        /// and post-processing contexts are invalidated, and scenes are redrawn only if
        /// updateScenes is true. Nothing happens at all, not even the resets, when no body display
        /// is registered.
        /// </summary>
        public static void RecalculateRendering(bool updateScenes)
        {
            if (nominalBodyToDisplay.Count > 0)
            {
                using (Session.Current.SuspendGraphics())
                {
                    foreach (GraphicsScene gs in GraphicsScenes.Values)
                    {
                        gs.ResetDisplays();
                    }

                    foreach (IHostWindow hostWindow in hostWindows.Keys)
                    {
                        hostWindow.ClearRenderList();
                        hostWindow.UpdateBodySections();
                    }

                    if (nominalBodyToDisplay.Count > 0)
                    {
                        // The face total across all displays sizes the progress proxy inside
                        // BuildFaceting. Documents are collected in a HashSet, so each one is
                        // marked modified once even when it owns several bodies.
                        int totalFaceCount = 0;

                        HashSet<IDocument> docs = new HashSet<IDocument>();
                        foreach (KeyValuePair<INominalBody, IBodyDisplay> pair in nominalBodyToDisplay)
                        {
                            docs.Add(pair.Key.Context.Document);
                            totalFaceCount += pair.Value.PerFaceInfo.Count;
                        }

                        // Uses quality -1 with forceFullTessellation true, the same values the
                        // single-body rebuilds above pass.
                        BuildFaceting(nominalBodyToDisplay.Values, totalFaceCount, -1, true, true);
                        foreach (IDocument doc in docs)
                        {
                            doc.SetModified(); // Document's cannot be saved as patches but must be saved in full. This is to clean up the fact that the document's name was saved under a different environment.
                        }
                    }

                    // Hidden-line and post-processing contexts are invalidated only after the
                    // faceting has been rebuilt.
                    foreach (KeyValuePair<TargetId<PersistentId>, HiddenLineContext> pair in viewToHiddenLine)
                    {
                        pair.Value.Invalidate(true);
                    }

                    foreach (KeyValuePair<TargetId<PersistentId>, IPostProcessingRenderingContext> kv in viewToPostProcessing)
                    {
                        kv.Value.Invalidate(true);
                    }

                    // With updateScenes false, scenes have still been reset but are not redrawn
                    // here.
                    if (updateScenes)
                    {
                        foreach (GraphicsScene gs in GraphicsScenes.Values)
                        {
                            gs.UpdateScene(UpdateSceneType.RedrawAll, false, false);
                        }
                    }
                }
            }
        }

        public static string ProgressTrackerFacetingCaption
        {
            get { return Properties.Resources.ProgressTrackerFacetingCaption; }
        }

        public static string ProgressTrackerFacetingFaceCaption
        {
            get { return Properties.Resources.ProgressTrackerFacetingFace; }
        }

        /// <summary>
        /// Builds the faceting of each display in enumeration order, holding the HintHeavyUpdate
        /// flag for the whole call. When showProgress and showBuildFacetingProgress are both set,
        /// one tracker popup covers all bodies, and each body reports nested per-face progress
        /// through a shared proxy built from faceCount. Otherwise the displays are faceted with no
        /// progress reporting.
        /// </summary>
        internal static void BuildFaceting(ICollection<IBodyDisplay> displays, int faceCount, int quality, bool forceFullTessellation, bool showProgress)
        {
            using (new SetFlag(UndoManagerBase.Instance.HintHeavyUpdate, true, true))
            {
                if (showProgress && showBuildFacetingProgress)
                {
                    int parallelTasks = 0;

                    // The parallel task count is one less than the modeler thread count, so 8
                    // threads give 7. It stays 0 when multi-threaded faceting is off or the thread
                    // count is 0.
                    if (Modeler.DefaultModeler.Modeler.ThreadCount > 0 && UserSettings.Default.MultiThreadedFaceting)
                    {
                        parallelTasks = Modeler.DefaultModeler.Modeler.ThreadCount - 1;
                    }

                    int bodyCount = displays.Count;

                    ProgressPopupOptions popupOptions = new ProgressPopupOptions { Show = true, Button = ProgressPopupButton.None, Transparent = false };
                    ProgressTrackerTask.Options taskOptions = new ProgressTrackerTask.Options { PopupOptions = popupOptions, Delay = true, NumParallelTasks = parallelTasks };
                    using (ProgressTrackerTask tracker = new ProgressTrackerTask(Properties.Resources.ProgressTrackerFacetingCaption, 100, taskOptions))
                    {
                        // One proxy, built from the tracker and faceCount, is handed to every
                        // body's faceting call.
                        ProgressTrackerTaskProxy.TryCreate(tracker, faceCount, out ProgressTrackerTaskProxy proxy);

                        // the modeler does not yet support nested progress bars! so we'll need to show progress
                        // for each faceting task separately with our own progress bar above
                        int doneBodyCount = 0;
                        foreach (IBodyDisplay display in displays)
                        {
                            // The body message is refreshed only on every 64th body (64, 128,
                            // ...). The final message after the loop passes bodyCount for both
                            // numbers, so it reflects the full count even when bodyCount is not a
                            // multiple of 64.
                            if (++doneBodyCount % 64 == 0)
                            {
                                tracker.SetMessage(String.Format(Properties.Resources.ProgressTrackerFacetingBody, doneBodyCount, bodyCount));
                            }

                            // this one has nested progress
                            display.BuildBodyFaceting(forceFullTessellation, quality, 0, proxy);
                        }

                        tracker.SetMessage(String.Format(Properties.Resources.ProgressTrackerFacetingBody, bodyCount, bodyCount));
                    }
                }
                else
                {
                    // Without progress, each display is faceted with a null proxy but the same
                    // quality and force flag.
                    foreach (IBodyDisplay display in displays)
                    {
                        display.BuildBodyFaceting(forceFullTessellation, quality, 0, null);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the body has at least one facet vertex and every vertex, after
        /// trans, lies inside pickBox in 2D. The first vertex outside returns false at once, and a
        /// body whose faces all lack vertices also returns false because count stays 0. Faceting is
        /// ensured first, and a pending transform is folded in as trans * PendingTransform, so
        /// vertices also pass through that transform.
        /// </summary>
        public static bool IsBodyMeshInsideBox(IBodyDisplay bodyDisplay, Box pickBox, Matrix trans)
        {
            int count = 0;
            bodyDisplay.EnsureBodyFaceting();

            if (bodyDisplay.IsTransformPending)
            {
                trans = trans * bodyDisplay.PendingTransform;
            }

            foreach (IFaceInfo faceInfo in bodyDisplay.PerFaceInfo.Values)
            {
                // The double cast needs each face info to be a FaceInfo that is also a
                // FaceInfoInternal; any other implementation throws InvalidCastException.
                Modeler.FacetsVertices verts = ((FaceInfoInternal)(FaceInfo)faceInfo).GetFacetsVertices();
                for (int i = 0, n = verts.Count; i < n; i++)
                {
                    Point3D position = trans * verts[i].Position;
                    if (!pickBox.Contains2D(position))
                    {
                        return false;
                    }
                }

                count += verts.Count;
            }

            return count > 0;
        }

        /// <summary>
        /// Tests whether one face's mesh lies inside the union of polygonRegions in 2D. The return
        /// value says whether an answer was reached: false when the face, display, modeler face or
        /// face info is missing, true otherwise with the answer in result. A vertex or triangle
        /// centroid outside every region gives true with result false; result is true only when all
        /// points pass and the face has vertices.
        /// </summary>
        public static bool IsFaceMeshInsidePolygonTube(GraphicsScene view, IBodyDisplay bodyDisplay, IDesignFace desFace, ICollection<IList<Point3D>> polygonRegions, Matrix trans, out bool result)
        {
            result = false;

            if (desFace == null)
            {
                return false;
            }

            if (bodyDisplay == null)
            {
                return false;
            }

            bodyDisplay.EnsureBodyFaceting();

            if (bodyDisplay.IsTransformPending)
            {
                trans = trans * bodyDisplay.PendingTransform;
            }

            Modeler.IFace modFace = desFace.ModelerFace;
            if (modFace != null)
            {
                if (bodyDisplay.PerFaceInfo.TryGetValue(modFace, out IFaceInfo faceInfoEx))
                {
                    FaceInfo faceInfo = (FaceInfo)faceInfoEx;

                    Modeler.FacetsVertices verts = ((FaceInfoInternal)faceInfo).GetFacetsVertices();

                    // Vertices are transformed once into pts, and the centroid pass reuses them by
                    // indexing pts through the facet indices.
                    Point3D[] pts = new Point3D[verts.Count];
                    for (int i = 0; i < verts.Count; i++)
                    {
                        pts[i] = verts[i].Position;
                        pts[i] = trans * pts[i];
                    }

                    for (int i = 0; i < verts.Count; i++)
                    {
                        bool point_is_contained = false;

                        // A point counts as contained if any single region holds it, so the
                        // regions act as one union.
                        foreach (IList<Point3D> region in polygonRegions)
                        {
                            if (PointHelper.PointInPoly2D(pts[i], region))
                            {
                                point_is_contained = true;
                                break;
                            }
                        }

                        if (!point_is_contained)
                        {
                            result = false;
                            return true;
                        }
                    }

                    // In some cases vertices do not provide us with a sufficient info. Some time floating mesh
                    // may overlap boundaries, because its vertices are inside region.
                    // So, lets check the centroid of each triangle.
                    // This method is not 100% reliable, unfortunately, but at least it is more secure then without it.
                    // e.g. a torus representated by Cone with top radius sometimes gets wrong result without this additional check. 

                    Modeler.FacetsIndices indices = ((FaceInfoInternal)faceInfo).GetFacetsIndices();

                    // Indices are read as consecutive triples, one triangle for each step of 3.
                    for (int i = 0; i < indices.Count; i += 3)
                    {
                        Point3D centroid = Point3D.GetCentroid(new[] { pts[indices[i + 0]], pts[indices[i + 1]], pts[indices[i + 2]] });

                        bool p1_is_contained = false;

                        foreach (IList<Point3D> region in polygonRegions)
                        {
                            if (PointHelper.PointInPoly2D(centroid, region))
                            {
                                p1_is_contained = true;
                                break;
                            }
                        }

                        if (!p1_is_contained)
                        {
                            result = false;
                            return true;
                        }
                    }

                    // This is reached only when every vertex and centroid passed; a face with no
                    // vertices yields result false.
                    result = verts.Count > 0;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tests whether a face lies fully inside pickBox in 2D, returning true when result holds
        /// the answer. It returns false, with no answer, on missing inputs, a pending transform, an
        /// empty bounding box, or a mesh box that does not overlap pickBox. Faces with a mesh use
        /// trans2 on the mesh box and vertices. Faces with no face info, or an empty mesh box, use
        /// the modeler face's bounding box under transFromMaster and then trans, so their answer
        /// comes from the box alone.
        /// </summary>
        public static bool IsFaceMeshInsideBox(IBodyDisplay bodyDisplay, IDesignFace desFace, Box pickBox, Matrix transFromMaster, Transform4 trans, Transform4 trans2, out bool result)
        {
            result = false;

            if (desFace == null)
            {
                return false;
            }

            if (bodyDisplay == null)
            {
                return false;
            }

            // Unlike IsBodyMeshInsideBox and IsFaceMeshInsidePolygonTube, this test does not fold
            // in a pending transform; the face is left undecided.
            if (bodyDisplay.IsTransformPending)
            {
                return false;
            }

            Modeler.IFace modFace = desFace.ModelerFace;
            if (modFace != null)
            {
                if (bodyDisplay.PerFaceInfo.TryGetValue(modFace, out IFaceInfo faceInfoEx))
                {
                    FaceInfoInternal faceInfo = (FaceInfoInternal)faceInfoEx;
                    Box faceMeshBBox = faceInfo.MeshBox;
                    if (faceMeshBBox.IsEmpty)
                    {
                        // When the stored mesh box is empty, the modeler face's bounding box is
                        // used instead, transformed by trans rather than trans2.
                        faceMeshBBox = modFace.GetBoundingBox(transFromMaster);
                        if (faceMeshBBox.IsEmpty)
                        {
                            return false;
                        }

                        faceMeshBBox = trans * faceMeshBBox;
                        result = pickBox.Contains2D(faceMeshBBox);
                        return true;
                    }

                    // The cheap box tests run first. No overlap leaves the face undecided, and a
                    // fully contained mesh box settles the answer without reading vertices. Only a
                    // partly overlapping box needs the per-vertex loop; for example, a mesh box
                    // half outside pickBox checks vertices until one falls outside.
                    faceMeshBBox = trans2 * faceMeshBBox;
                    if (!pickBox.Overlaps2D(faceMeshBBox))
                    {
                        return false;
                    }

                    Modeler.FacetsVertices verts = faceInfo.GetFacetsVertices();

                    if (pickBox.Contains2D(faceMeshBBox))
                    {
                        result = verts.Count > 0;
                        return true;
                    }

                    for (int i = 0, n = verts.Count; i < n; i++)
                    {
                        Point3D position = trans2 * verts[i].Position;
                        if (!pickBox.Contains2D(position))
                        {
                            result = false;
                            return true;
                        }
                    }

                    result = verts.Count > 0;
                    return true;
                }
                else
                {
                    Box meshBBox = modFace.GetBoundingBox(transFromMaster);
                    if (meshBBox.IsEmpty)
                    {
                        return false;
                    }

                    meshBBox = trans * meshBBox;
                    result = pickBox.Contains2D(meshBBox);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tests whether any triangle of a face's mesh touches pickBox in 2D under trans2. It
        /// returns false when an input is missing, the face has no face info, or the transformed
        /// mesh box is empty or misses pickBox. Otherwise it returns true, with result true if the
        /// mesh box lies inside pickBox or some triangle intersects it. A face with no vertices, or
        /// whose triangles all miss, returns true with result false.
        /// </summary>
        public static bool IsFaceMeshCrossBox(IBodyDisplay bodyDisplay, IDesignFace desFace, Box pickBox, Matrix transFromMaster, Transform4 trans, Transform4 trans2, out bool result)
        {
            result = false;

            if (desFace == null)
            {
                return false;
            }

            if (bodyDisplay == null)
            {
                return false;
            }

            Modeler.IFace modFace = desFace.ModelerFace;

            if (modFace != null)
            {
                if (bodyDisplay.PerFaceInfo.TryGetValue(modFace, out IFaceInfo faceInfoEx))
                {
                    FaceInfoInternal faceInfo = (FaceInfoInternal)faceInfoEx;
                    Modeler.FacetsVertices verts = faceInfo.GetFacetsVertices();

                    if (verts.Count > 0)
                    {
                        Box bodyMeshBBox = trans2 * faceInfo.MeshBox;
                        if (bodyMeshBBox.IsEmpty)
                        {
                            return false;
                        }

                        if (!pickBox.Overlaps2D(bodyMeshBBox))
                        {
                            return false;
                        }

                        if (pickBox.Contains2D(bodyMeshBBox))
                        {
                            // A mesh box contained in pickBox already places the whole mesh
                            // inside, so the triangles are not walked.
                            result = faceInfo.FacetsVerticesCount > 0;
                            return true;
                        }


                        Modeler.FacetsIndices indices = faceInfo.GetFacetsIndices();

                        // The loop header has no increment: each pass consumes three indices
                        // through the i++ in its body, one triangle at a time. The first
                        // intersecting triangle ends the search.
                        for (int i = 0, n = indices.Count; i < n;)
                        {
                            Point3D ts1 = trans2 * verts[indices[i++]].Position;
                            Point3D ts2 = trans2 * verts[indices[i++]].Position;
                            Point3D ts3 = trans2 * verts[indices[i++]].Position;

                            if (pickBox.IntersectsTriangle2D(ts1, ts2, ts3))
                            {
                                result = true;
                                return true;
                            }
                        }
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Intersects the meshes of two faces given as occurrences and returns the polylines where
        /// they cross. Each face is mapped to its master to reach its design body and modeler face,
        /// and the occurrence's transform from master is paired with that face's mesh. It returns
        /// false, leaving polylineList as the shared empty list, when a master, body, modeler face,
        /// primary display or face info is missing. Faceting is ensured on both displays before the
        /// face infos are looked up.
        /// </summary>
        public static bool TryGetFaceMeshIntersection(INominalFace nomFace1, INominalFace nomFace2, out IList<Point3D[]> polylineList)
        {
            polylineList = EmptyList<Point3D[]>.Default;

            IDesignFace desFace1 = Occurrence.GetMaster<INominalFace>(nomFace1);
            IDesignFace desFace2 = Occurrence.GetMaster<INominalFace>(nomFace2);
            if (desFace1 == null || desFace2 == null)
            {
                return false;
            }

            IDesignBody designBody1 = desFace1.Parent;
            IDesignBody designBody2 = desFace2.Parent;
            if (designBody1 == null || designBody2 == null)
            {
                return false;
            }

            Modeler.IFace modFace1 = desFace1.ModelerFace;
            Modeler.IFace modFace2 = desFace2.ModelerFace;
            if (modFace1 == null || modFace2 == null)
            {
                return false;
            }

            Matrix trans1 = TransformOcc.GetTransformFromMaster(nomFace1);
            Matrix trans2 = TransformOcc.GetTransformFromMaster(nomFace2);

            if (TryGetPrimaryBodyDisplay(designBody1, out IBodyDisplay bodyDisplay1) && TryGetPrimaryBodyDisplay(designBody2, out IBodyDisplay bodyDisplay2))
            {
                bodyDisplay1.EnsureBodyFaceting();
                bodyDisplay2.EnsureBodyFaceting();

                if (!bodyDisplay1.PerFaceInfo.TryGetValue(modFace1, out IFaceInfo faceInfo1) || !bodyDisplay2.PerFaceInfo.TryGetValue(modFace2, out IFaceInfo faceInfo2))
                {
                    return false;
                }

                IntersectFaceInfo ifInfo1 = new IntersectFaceInfo((FaceInfo)faceInfo1, trans1);
                IntersectFaceInfo ifInfo2 = new IntersectFaceInfo((FaceInfo)faceInfo2, trans2);

                polylineList = ifInfo1.IntersectWithOther(ifInfo2);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Created on first access with the fixed arguments shown, then kept in the static field
        /// for later calls.
        /// </summary>
        public static DxWrapper.Mesh EnvironmentSphere
        {
            get
            {
                if (environmentSphere == null)
                {
                    environmentSphere = Gx.Device.CreateSphere(300f, 50);
                }

                return environmentSphere;
            }
        }

        /// <summary>
        /// Returns the shared cache dictionary itself, not a copy, so callers read and add meshes
        /// in place; the same holds for Spheres, Cylinders, Cones, Toruses and Helixes.
        /// </summary>
        public static Dictionary<BoxKey, DxWrapper.Mesh> Boxes
        {
            get { return boxes; }
        }

        public static Dictionary<int, DxWrapper.Mesh> Spheres
        {
            get { return spheres; }
        }

        /// <summary>
        /// Rebuilt from the embedded spring resource bytes whenever the cached mesh is null or has
        /// been disposed, so a mesh disposed elsewhere is recreated on the next access.
        /// </summary>
        public static DxWrapper.Mesh Spring
        {
            get
            {
                if (spring == null || spring.IsDisposed)
                {
                    byte[] data = Properties.Resources.spring;
                    spring = Gx.Device.CreateMeshTextured(data);
                }

                return spring;
            }
        }

        public static Dictionary<double, DxWrapper.Mesh> Cylinders
        {
            get { return cylinders; }
        }

        public static Dictionary<ConeKey, DxWrapper.Mesh> Cones
        {
            get { return cones; }
        }

        public static Dictionary<TorusKey, DxWrapper.Mesh> Toruses
        {
            get { return toruses; }
        }

        public static Dictionary<HelixKey, DxWrapper.Mesh> Helixes
        {
            get { return helixes; }
        }

        /// <summary>
        /// Yields every body of every part of every design lazily, so the design and part
        /// collections are read while the caller enumerates.
        /// </summary>
        private static IEnumerable<INominalBodyMaster> WalkMasterBodies()
        {
            foreach (IDesign design in Design.Designs)
            {
                foreach (IPart p1 in design.Parts)
                {
                    foreach (INominalBodyMaster body in p1.Bodies)
                    {
                        yield return body;
                    }
                }
            }
        }

        /// <summary>
        /// Fills a new list with the same sequence as WalkMasterBodies at call time, so later
        /// changes to designs or parts do not alter the returned list.
        /// </summary>
        private static ICollection<INominalBodyMaster> GetMasterBodies()
        {
            var l = new List<INominalBodyMaster>();

            foreach (IDesign design in Design.Designs)
            {
                foreach (IPart p1 in design.Parts)
                {
                    foreach (INominalBodyMaster body in p1.Bodies)
                    {
                        l.Add(body);
                    }
                }
            }

            return l;
        }

        public static bool TraceLoading
        {
            get { return GraphicsSceneContext.traceLoading; }
            set { GraphicsSceneContext.traceLoading = value; }
        }


        /// <summary>
        /// Validates every display in displayDictionary and folds its settings into the four ref
        /// status flags. The caller must set the flags to true beforehand, since entries only ever
        /// clear them. Enumeration runs inside the dictionary's modifier scope, and entries with a
        /// deleted or removed display are removed through that modifier rather than through the
        /// dictionary.
        /// </summary>
        private static void UpdateBodyDisplayDictionary<TDesignBody>(
            IDictionary<TDesignBody, IBodyDisplay> displayDictionary,
            ref bool oneTessellationQuality,
            ref bool oneSurfaceDeviation,
            ref bool oneNormalDeviation,
            ref bool oneMaxEdgeLength
            )
            where TDesignBody : class, IDesignBody
        {
            using (Collections.DictionaryModifier<TDesignBody, IBodyDisplay> modifier = DictionaryHelper.GetModifier(displayDictionary))
            {
                foreach (KeyValuePair<TDesignBody, IBodyDisplay> pair in displayDictionary)
                {
                    UpdateBodyDisplayDictionaryEntry(modifier, pair.Key, pair.Value,
                        ref oneTessellationQuality,
                        ref oneSurfaceDeviation,
                        ref oneNormalDeviation,
                        ref oneMaxEdgeLength);
                }
            }
        }

        /// <summary>
        /// Calls ForceRemovalOnUpdate on the display of each key found in bodies; the entries
        /// themselves stay in the dictionary here. Bodies in the set that have no entry are
        /// ignored.
        /// </summary>
        private static void RemoveBodyDisplays<TDesignBody>(IDictionary<TDesignBody, IBodyDisplay> displayDictionary, ISet<TDesignBody> bodies)
            where TDesignBody : class, IDesignBody
        {
            using (DictionaryHelper.GetModifier(displayDictionary))
            {
                foreach (KeyValuePair<TDesignBody, IBodyDisplay> item in displayDictionary)
                {
                    if (bodies.Contains(item.Key))
                    {
                        IBodyDisplay ex = item.Value;
                        ex.ForceRemovalOnUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Handles one dictionary entry. A deleted or removed display is dropped through modifier,
        /// disposed, and skips the status checks. Otherwise the display is validated before its
        /// quality is read, and the quality is compared with the static tessellationQuality field.
        /// Example: a custom display whose NormalTol differs from CustomNormalDeviation clears
        /// oneNormalDeviation, and also clears oneTessellationQuality unless the global quality is
        /// custom too.
        /// </summary>
        private static void UpdateBodyDisplayDictionaryEntry<TDesignBody>(
            Collections.DictionaryModifier<TDesignBody, IBodyDisplay> modifier,
            TDesignBody body,
            IBodyDisplay display,
            ref bool oneTessellationQuality,
            ref bool oneSurfaceDeviation,
            ref bool oneNormalDeviation,
            ref bool oneMaxEdgeLength)
            where TDesignBody : class, IDesignBody
        {
            if (display.IsDeletedOrRemoved)
            {
                modifier.Remove(body);
                display.Dispose();
                return;
            }

            display.Validate();

            int curr_tessellationQuality = display.TessellationQuality;
            if (tessellationQuality != curr_tessellationQuality)
            {
                oneTessellationQuality = false;
            }

            if (curr_tessellationQuality == TessellationInfo.CustomTessellationQuality)
            {
                CustomTessQuality customTessQuality = display.CustomTessQuality;

                if (TessellationInfo.CustomSurfaceDeviation != customTessQuality.SurfaceTol)
                {
                    oneSurfaceDeviation = false;
                }

                if (TessellationInfo.CustomNormalDeviation != customTessQuality.NormalTol)
                {
                    oneNormalDeviation = false;
                }

                if (TessellationInfo.CustomMaxEdgeLength != customTessQuality.MaxEdgeLength)
                {
                    oneMaxEdgeLength = false;
                }
            }
        }

        /// <summary>
        /// Marked Conditional("DEBUG"), so calls to it are left out of non-DEBUG builds.
        /// </summary>
        [Conditional("DEBUG")]
        private static void AssertBodyDisplayDictionaryIsUpToDate<TDesignBody>(IDictionary<TDesignBody, IBodyDisplay> displayDictionary)
            where TDesignBody : class, IDesignBody
        {
        }

        /// <summary>
        /// Writes one diagnostic line about a body-display update, in DEBUG builds only. Output is
        /// on when either debug key is present, or automatically while a command runs with an
        /// out-of-date world or the undo manager is rolling. A key whose value asks for tracebacks
        /// adds an indented stack trace, and any exception is swallowed so the diagnostics do not
        /// interrupt the update.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebugOnUpdateBodyDisplays(bool immediate)
        {
            try
            {
                Boolean debug = DebugKeys.ContainsKey(DebugKeys.DebugGlobalUpdateStateTracker) || DebugKeys.ContainsKey(DebugKeys.GetDebugKeyName(typeof(BodyDisplay)));
                if (!debug)
                {
                    if (Session.Current.InCommandAndWorldIsOutOfDate || UndoManagerBase.Instance.IsRolling)
                    {
                        // Always check if we are in a command or document roll so we can easily search for beginning of a command for WorldIsOutOfDate exceptions
                        debug = true;
                    }
                }

                if (debug)
                {
                    StringBuilder builder = new StringBuilder();
                    builder.AppendFormat("Updating body displays, NominalBodyDef.GlobalUpdateState={0}, lastNominalBodyGlobalUpdateState={1}, backgroundLoading={2}, IsRolling={3}, immediate={4}, {5}",
                        NominalBodyDef.GlobalUpdateState, lastNominalBodyGlobalUpdateState, BackgroundLoading.IsInProgress, UndoManagerBase.Instance.IsRolling, immediate,
                        Session.Current.InCommandAndWorldIsOutOfDateDebugString);

                    if (DebugKeys.TestKey(DebugKeys.DebugGlobalUpdateStateTracker, DebugKeys.KeyValueIncludeTraceback) ||
                        DebugKeys.TestKey(DebugKeys.GetDebugKeyName(typeof(BodyDisplay)), DebugKeys.KeyValueIncludeTraceback))
                    {
                        string indent = "   ";
                        builder.AppendLine();
                        builder.Append(indent);
                        builder.Append("Traceback:");
                        // Every stack-trace line after the first gets the three-space indent
                        // through the newline replacement; the first line gets it from the Append
                        // just before.
                        string indented = new StackTrace(true).ToString().Replace(Environment.NewLine, Environment.NewLine + indent);
                        builder.AppendLine();
                        builder.Append(indent);
                        builder.Append(indented);
                    }

                    Debug.WriteLine(builder.ToString());
                }
            }
            catch (Exception)
            {
                // Ignore
            }
        }

        public static void PurgeBodyDisplays()
        {
            UpdateBodyDisplays(true, false);
        }
    }
}
