/*
 * Implements ray picking for the graphics scene: each Select method maps the cursor ray into the
 * coordinate space of the objects it tests and collects every hit into a SelectionHitList without
 * ranking the hits. Methods that use the render list walk its part items and call each part's
 * ComputeMasterRay to get a ray in master space. They then ask draw-method extensions or geometry
 * helpers for hits. Hits found in an instanced part are converted to occurrence hits using the
 * part's path and transform. Blocking selection runs face, edge, vertex and edge-point tests in
 * parallel and merges their results for each blocking item in turn.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {

        #region select_find_here

        /// <summary>
        /// Selects transient geometry.
        /// </summary>
        /// <param name="cursorRay">The cursor ray.</param>
        /// <returns>The hit list.</returns>
        protected SelectionHitList SelectTransientGeometry(ICursorRay cursorRay)
        {
            // Hits from both passes below accumulate here; when there is no transient geometry the
            // result is an empty list, not null.
            var hits = new SelectionHitList();

            // First pass: only datum axes are handled here, each hit-tested through its datum
            // display draw method in master coordinates.
            foreach (var transientGeometry in HostWindow.TransientGeometryManager.TransientGeometry)
            {
                var datum = transientGeometry as IDatumAxis;
                if (datum != null)
                {
                    // The draw method is looked up for the master axis, so all occurrences of one
                    // axis share it; axes without one are skipped.
                    var drawMethod = DemandDatumDisplay(Occurrence.GetMaster<IDatumAxis>(datum));
                    if (drawMethod != null)
                    {
                        // Inverting the transform from master maps the cursor ray back into master
                        // space, so the draw method tests it against untransformed master
                        // geometry; the same inverse is stored in each resulting hit.
                        var trans = TransformOcc.GetTransformFromMaster(datum).Inverse;
                        var adjustedRay = trans * (CursorRay)cursorRay;

                        var hitList = drawMethod.GetHitList(this, datum, adjustedRay, trans);
                        if (!hitList.IsEmpty)
                        {
                            // Each raw hit is rewrapped so it carries the transform used and the
                            // datum axis that was tested.
                            foreach (var selectionHit in hitList)
                                hits.Add(new SelectionHit(selectionHit, trans, datum));
                        }
                    }
                }
            }
            // Second pass over the same collection: any item deriving from TransientGeometryBase
            // is tested with its registered draw-method extension, using the cursor ray unchanged.
            foreach (var transientGeometry in HostWindow.TransientGeometryManager.TransientGeometry)
            {
                var geom = transientGeometry as TransientGeometryBase;
                if (geom != null)
                {
                    // The extension is cast to TransientGeometryDrawMethodsBase; an item whose
                    // extension is missing or of another type gives no hit.
                    var drawMethod = DrawMethods.Manager.GetExtension(geom) as TransientGeometryDrawMethodsBase;
                    if (drawMethod != null)
                    {
                        // The section plane is passed only while sectioning is shown, otherwise
                        // null; GetCrossSize supplies the current cross size to the hit test.
                        var selectionHit = drawMethod.GetSelectionHit(geom, cursorRay, HostWindow.ShowSection ? HostWindow.SectionPlane : null, GetCrossSize());
                        if (selectionHit != null)
                            hits.Add(selectionHit);
                    }
                }
            }
            return hits;
        }

        /// <summary>
        /// Yields the datum axes of the window's active context that pass the visibility check.
        /// </summary>
        IEnumerable<IDatumAxis> WalkSelectableAxisOccs()
        {
            // Only direct datum-axis children of the active context's object are considered, and
            // visibility is judged with the window's visual overrides.
            foreach (IDatumAxis child in hostWindow.RootContext.ActiveContext.Object.GetChildren<IDatumAxis>())
            {
                if (AppearanceHelper.IsVisible(child, hostWindow.VisualOverrides))
                    yield return child;
            }
        }

        /// <summary>
        /// Hit-tests the visible datum axes of the active context; the incoming ray is in root-part
        /// coordinates and transRootPartToWindow relates the root part to the window.
        /// </summary>
        SelectionHitList SelectDatumAxes(Matrix transRootPartToWindow, ICursorRay iRootPartCursorRay)
        {
            var hits = new SelectionHitList();
            // While super-sketching, no datum axis can be picked, so an empty list is returned
            // before any work is done.
            if (Session.ApplicationContext.SuperSketchContext.IsSuperSketching(null))
                return hits;
            // The inverse is computed lazily on the first axis that has a draw method and then
            // reused; if no axis qualifies, no inversion is done at all.
            Matrix invTransRootPartToWindow = null;
            foreach (var occ in WalkSelectableAxisOccs())
            {
                var drawMethod = DemandDatumDisplay(Occurrence.GetMaster<IDatumAxis>(occ));
                if (null == drawMethod
                    || !AppearanceHelper.IsVisible(occ, HostWindow.VisualOverrides))
                    continue;

                if (invTransRootPartToWindow == null)
                    invTransRootPartToWindow = transRootPartToWindow.Inverse;

                var transPartToRootPart = TransformOcc.GetTransformFromMaster(occ);
                // Composing the inverse root-part-to-window transform with the part-to-root-part
                // transform and inverting the product gives the map applied to the ray before the
                // draw method tests it.
                var trans = (invTransRootPartToWindow * transPartToRootPart).Inverse;

                var adjustedRay = trans * (CursorRay)iRootPartCursorRay;

                // The draw method receives the inverse part-to-root-part transform, while each
                // wrapped hit stores the forward transPartToRootPart.
                var hitList = drawMethod.GetHitList(this, occ, adjustedRay, transPartToRootPart.Inverse);
                if (!hitList.IsEmpty)
                {
                    foreach (var selectionHit in hitList)
                        hits.Add(new SelectionHit(selectionHit, transPartToRootPart, occ));
                }
            }
            return hits;
        }

        /// <summary>
        /// Hit-tests the datum items of every part in the render list, each against a ray converted
        /// into that part's master space, and passes the window's annotation, layout-curve and
        /// construction-curve settings to each datum item.
        /// </summary>
        protected SelectionHitList SelectDatums(RenderList renderList, ICursorRay cursorRay,
            Geometry.IPlane sectionalViewPlane, Geometry.IPlane windowSketchPlane,
            bool selectAnnotations, bool selectSymbolInserts)
        {
            SelectionHitList hitList = new SelectionHitList();
            // An empty datumItems array skips all setup, including the detail settings lookup, and
            // returns an empty list.
            if (renderList.datumItems.Length > 0)
            {
                // These matrices and the view are passed by reference to ComputeMasterRay for each
                // part, so whatever it leaves in them carries over from one part to the next.
                Matrix adjustTrans = Matrix.Identity;
                Matrix trans = Matrix.Identity;
                IAbstractView view = null;
                Matrix renderInvTrans = Matrix.Identity;
                Matrix partRModelToMaster = Matrix.Identity;
                CursorRay renderCursorRay = (CursorRay)cursorRay;
                bool showLayoutCurves = this.hostWindow.ShowLayoutCurves;
                IUserDetailSettings settings = DetailSettingsHelper.GetSettings(this.hostWindow.Object);
                bool showConstructionCurvesOffPlane = settings.ShowConstructionCurvesOffPlane;
                SelectedByEvalType datumSelections;
                // If no datum selection is recorded, datumSelections stays null and is passed on
                // to each datum item as null.
                this.hostWindow.Selected.TryGetValue(typeof(Datum), out datumSelections);
                foreach (RenderPartItem renderPart in renderList.datumItems)
                {
                    if (renderPart.datums != null)
                    {
                        CursorRay masterCursorRay = renderPart.ComputeMasterRay(renderCursorRay, ref adjustTrans,
                            ref partRModelToMaster, ref trans, ref view, ref renderInvTrans);
                        // Both planes are wrapped again for each part because partRModelToMaster
                        // is refreshed by ComputeMasterRay for that part.
                        var sectionalViewPlaneMaster = new RenderPartItem.MasterSectionalViewPlane(sectionalViewPlane, partRModelToMaster);
                        var windowSketchPlaneMaster = new RenderPartItem.MasterSectionalViewPlane(windowSketchPlane, partRModelToMaster);
                        foreach (RenderDatumItem datumItem in renderPart.datums)
                        {
                            // Every datum item receives both the master ray and the original
                            // render ray, and all of its hits are appended.
                            hitList.AddRange( datumItem.SelectDatum(this, renderPart, masterCursorRay,
                                    renderCursorRay, selectAnnotations, showLayoutCurves,
                                    showConstructionCurvesOffPlane, windowSketchPlaneMaster, sectionalViewPlaneMaster,
                                    datumSelections, selectSymbolInserts));
                        }
                    }
                }
            }
            return hitList;
        }

        /// <summary>
        /// Each of these static wrappers forwards the render list and cursor ray unchanged to the
        /// matching render item type and returns its hit list as is.
        /// </summary>
        static SelectionHitList SelectSpotWelds(RenderList renderList, ICursorRay cursorRay)
        {
            return RenderSpotWeldItem.SelectSpotWelds(renderList, cursorRay);
        }

        static SelectionHitList SelectFilletWelds(RenderList renderList, ICursorRay cursorRay)
        {
            return ARenderWeldItem.SelectFilletWelds(renderList, cursorRay);
        }

        static SelectionHitList SelectDatumTargets(RenderList renderList, ICursorRay cursorRay)
        {
            return RenderDatumTargetItem.SelectDatumTargets(renderList, cursorRay);
        }

        static SelectionHitList SelectSheetMetalMarkers(RenderList renderList, ICursorRay cursorRay)
        {
            return RenderSheetMetalMarkerItem.SelectSheetMetalMarkers(renderList, cursorRay);
        }

        static SelectionHitList SelectSheetMetalCrossBreaks(RenderList renderList, ICursorRay cursorRay)
        {
            return RenderSheetMetalCrossBreakItem.SelectSheetMetalCrossBreaks(renderList, cursorRay);
        }

        static SelectionHitList SelectDatumReferenceFrames(RenderList renderList, ICursorRay cursorRay)
        {
            return RenderDatumReferenceFrameItem.SelectDatumReferenceFrames(renderList, cursorRay);
        }

        static SelectionHitList SelectFeatures(RenderList renderList, ICursorRay cursorRay)
        {
            return RenderFeatureItem.SelectFeatures(renderList, cursorRay);
        }

        static SelectionHitList SelectTracelines(RenderList renderList, ICursorRay cursorRay)
        {
            return RenderTracelineItem.SelectTracelines(renderList, cursorRay);
        }

        /// <summary>
        /// Tests the miscellaneous evaluations of each part against that part's master ray; hits
        /// are added exactly as the draw-method extension returns them, with no occurrence
        /// wrapping.
        /// </summary>
        protected static SelectionHitList SelectMiscs(RenderList renderList, ICursorRay cursorRay)
        {
            SelectionHitList selectionHitList = new SelectionHitList();
            // The ref variables are shared across parts as in SelectDatums; here the second ref
            // argument to ComputeMasterRay is master and the third is partRModelToMaster.
            Matrix adjustTrans = Matrix.Identity;
            Matrix partRModelToMaster = Matrix.Identity;
            IAbstractView view = null;
            Matrix renderInvTrans = Matrix.Identity;
            CursorRay renderCursorRay = (CursorRay)cursorRay;
            Matrix master = Matrix.Identity;
            foreach (RenderPartItem renderPartItem in renderList.miscItems)
            {
                IEvaluation[] miscs = renderPartItem.miscs;
                // Parts with no misc array are skipped before their master ray is computed.
                if (miscs == null)
                    continue;
                CursorRay masterCursorRay = renderPartItem.ComputeMasterRay(renderCursorRay, ref adjustTrans, ref master,
                    ref partRModelToMaster, ref view, ref renderInvTrans);
                foreach (IEvaluation eval in miscs)
                {
                    ICollection<IEvaluation> itemsToDraw = null;
                    // An evaluation that supplies its own items to draw is tested through those
                    // items. If it is not IHasDrawMethods or GetItemsToDraw returns null, the
                    // evaluation itself is tested. An empty collection tests nothing.
                    if (eval is IHasDrawMethods hasDrawMethods)
                    {
                        itemsToDraw = hasDrawMethods.GetItemsToDraw();
                    }
                    if (itemsToDraw == null)
                        itemsToDraw = new IEvaluation[1] {eval};

                    foreach (IEvaluation evaluation in itemsToDraw)
                    {
                        // Items without a registered draw-method extension are skipped.
                        if (null != DrawMethods.Manager.GetExtension(evaluation))
                        {
                            SelectionHit selectionHit =
                                DrawMethods.Manager.GetExtension(evaluation).GetSelectionHit(evaluation, masterCursorRay);
                            if (null != selectionHit)
                                selectionHitList.Add(selectionHit);
                        }
                    }
                }
            }

            return selectionHitList;
        }

        /// <summary>
        /// Follows the same flow as SelectMiscs, applied to the coordinate-system evaluations of
        /// each part in coordSysItems.
        /// </summary>
        protected static SelectionHitList SelectCoordSys(RenderList renderList, ICursorRay cursorRay)
        {
            SelectionHitList selectionHitList = new SelectionHitList();
            Matrix adjustTrans = Matrix.Identity;
            Matrix partRModelToMaster = Matrix.Identity;
            IAbstractView view = null;
            Matrix renderInvTrans = Matrix.Identity;
            CursorRay renderCursorRay = (CursorRay)cursorRay;
            Matrix master = Matrix.Identity;
            foreach (RenderPartItem renderPartItem in renderList.coordSysItems)
            {
                IEvaluation[] coordSys = renderPartItem.coordSys;
                // A part with a null coordSys array is skipped without computing its master ray.
                if (coordSys == null)
                    continue;
                CursorRay masterCursorRay = renderPartItem.ComputeMasterRay(renderCursorRay, ref adjustTrans, ref master,
                    ref partRModelToMaster, ref view, ref renderInvTrans);
                foreach (IEvaluation eval in coordSys)
                {
                    ICollection<IEvaluation> itemsToDraw = null;
                    // The expansion rule matches SelectMiscs: only a null item collection falls
                    // back to testing the evaluation itself.
                    if (eval is IHasDrawMethods hasDrawMethods)
                    {
                        itemsToDraw = hasDrawMethods.GetItemsToDraw();
                    }
                    if (itemsToDraw == null)
                        itemsToDraw = new IEvaluation[1] {eval};

                    foreach (IEvaluation evaluation in itemsToDraw)
                    {
                        if (null != DrawMethods.Manager.GetExtension(evaluation))
                        {
                            SelectionHit selectionHit =
                                DrawMethods.Manager.GetExtension(evaluation).GetSelectionHit(evaluation, masterCursorRay);
                            if (null != selectionHit)
                                selectionHitList.Add(selectionHit);
                        }
                    }
                }
            }

            return selectionHitList;
        }

        /// <summary>
        /// Tests the visible, undeleted custom objects of each part against that part's master ray
        /// and reports each hit against the custom object's occurrence along the part's path.
        /// </summary>
        protected static SelectionHitList SelectCustomObjects(RenderList renderList, ICursorRay cursorRay)
        {
            SelectionHitList hitList = new SelectionHitList();
            Matrix adjustTrans = Matrix.Identity;
            Matrix partRModelToMaster = Matrix.Identity;
            IAbstractView view = null;
            Matrix renderInvTrans = Matrix.Identity;
            CursorRay renderCursorRay = (CursorRay)cursorRay;
            Matrix master = Matrix.Identity;
            foreach (RenderPartItem renderPart in renderList.partsWithCustomObjects)
            {
                RenderCustomObjectItem[] customObjects = renderPart.customObjects;
                if (customObjects != null)
                {
                    CursorRay masterCursorRay = renderPart.ComputeMasterRay(renderCursorRay, ref adjustTrans,
                        ref master, ref partRModelToMaster, ref view, ref renderInvTrans);
                    foreach (var item in customObjects)
                    {
                        // Null or invisible render items and null or deleted custom objects are
                        // skipped without a hit.
                        if (item == null || !item.IsVisible) continue;
                        var customObject = item.CustomObject;
                        if (customObject == null || customObject.IsDeleted) continue;

                        var selectionHit = DrawMethods.Manager.GetExtension(customObject).GetSelectionHit(customObject, masterCursorRay);
                        if (selectionHit != null)
                        {
                            // The hit is re-expressed for the custom object's occurrence under
                            // this part's component path and carries adjustTrans as left by
                            // ComputeMasterRay for this part.
                            var custObjOcc = Occurrence.GetEquivalentOccurrence<ICustomObject, IComponent>(renderPart.path, customObject);
                            hitList.Add(new SelectionHit(selectionHit, adjustTrans, custObjOcc));
                        }
                    }
                }
            }
            return hitList;
        }

        /// <summary>
        /// Mirrors SelectCustomObjects for the extension objects of the parts in
        /// partsWithExtensionObjects.
        /// </summary>
        protected static SelectionHitList SelectExtensionObjects(RenderList renderList, ICursorRay cursorRay)
        {
            SelectionHitList hitList = new SelectionHitList();
            Matrix adjustTrans = Matrix.Identity;
            Matrix partRModelToMaster = Matrix.Identity;
            IAbstractView view = null;
            Matrix renderInvTrans = Matrix.Identity;
            CursorRay renderCursorRay = (CursorRay)cursorRay;
            Matrix master = Matrix.Identity;
            foreach (RenderPartItem renderPart in renderList.partsWithExtensionObjects)
            {
                RenderExtensionObjectItem[] extensionObjects = renderPart.extensionObjects;
                if (extensionObjects != null)
                {
                    CursorRay masterCursorRay = renderPart.ComputeMasterRay(renderCursorRay, ref adjustTrans,
                        ref master, ref partRModelToMaster, ref view, ref renderInvTrans);
                    foreach (var item in extensionObjects)
                    {
                        if (item == null || !item.IsVisible) continue;
                        var extensionObject = item.ExtensionObject;
                        if (extensionObject == null || extensionObject.IsDeleted) continue;

                        var selectionHit = DrawMethods.Manager.GetExtension(extensionObject).GetSelectionHit(extensionObject, masterCursorRay);
                        if (selectionHit != null)
                        {
                            // As for custom objects, the hit is tied to the extension object's
                            // equivalent occurrence and the current adjustTrans.
                            var extObjOcc = Occurrence.GetEquivalentOccurrence<IExtensionObject, IComponent>(renderPart.path, extensionObject);
                            hitList.Add(new SelectionHit(selectionHit, adjustTrans, extObjOcc));
                        }
                    }
                }
            }
            return hitList;
        }

        /// <summary>
        /// Tests the window's implicit custom objects with the cursor ray as given, with no
        /// per-part conversion, so each hit is wrapped with the identity matrix.
        /// </summary>
        SelectionHitList SelectImplicitCustomObjects(ICursorRay cursorRay)
        {
            SelectionHitList selectionHitList = new SelectionHitList();
            CursorRay ray = (CursorRay)cursorRay;
            foreach (IImplicitCustomObject customObject in HostWindow.ImplicitCustomObjects)
            {
                SelectionHit selectionHit = DrawMethods.Manager.GetExtension(customObject)
                    .GetSelectionHit(customObject, ray);
                if (selectionHit != null)
                    selectionHitList.Add(new SelectionHit(selectionHit, Matrix.Identity, customObject));
            }

            return selectionHitList;
        }

        /// <summary>
        /// Hit-tests the visible blocking items. For each item, faces, edges, vertices and edge
        /// points are tested concurrently, and their hits are then appended in that order. Each hit
        /// face also yields one hit per block volume it belongs to.
        /// </summary>
        protected static SelectionHitList SelectBlockingObjects(RenderList renderList, ICursorRay cursorRay)
        {
            var hits = new SelectionHitList();
            // A null visibleBlockingItems means there is nothing to test, so an empty list is
            // returned.
            if (renderList.visibleBlockingItems == null)
                return hits;

            CursorRay rayToSelect = (CursorRay)cursorRay;
            IAbstractView camera = null;
            Matrix adjustTrans = Matrix.Identity;
            Matrix partModelToMaster = Matrix.Identity;
            Matrix masterToRenderPart = Matrix.Identity;
            Matrix renderPartMasterDelta = Matrix.Identity;

            // The four stacks are thread-safe because the parallel tests push into them at the
            // same time. They are created once and cleared after each blocking item, so hits never
            // carry into the next item.
            var blockVolsAdded = new HashSet<IBlockVolume>();
            var edgeChainedHits = new ConcurrentStack<SelectionHit>();
            var faceChainedHits = new ConcurrentStack<SelectionHit>();
            var vertexChainedHits = new ConcurrentStack<SelectionHit>();
            var edgePointsChainedHits = new ConcurrentStack<SelectionHit>();

            foreach (RenderBlockingItem blocking in renderList.visibleBlockingItems)
            {
                CursorRay masterRay = blocking.partItem.ComputeMasterRay(rayToSelect, ref adjustTrans, ref renderPartMasterDelta,
                    ref partModelToMaster, ref camera, ref masterToRenderPart);
                // An empty path means the part is not instanced; null tells the tests to leave
                // hits in master space instead of converting them to occurrence hits.
                IComponent[] path = blocking.partItem.path.Length > 0 ? blocking.partItem.path : null;

                // Parallel.Invoke returns only after all four tests finish, so the stacks are
                // complete when read below; the push order within a stack is not fixed.
                Parallel.Invoke(
                    () => SelectFaces(blocking, masterRay, path, faceChainedHits),
                    () => SelectEdges(blocking, masterRay, path, edgeChainedHits),
                    () => SelectVertices(blocking, masterRay, path, vertexChainedHits),
                    () => SelectEdgePoints(blocking, masterRay, path, edgePointsChainedHits)
                );

                if (!faceChainedHits.IsEmpty)
                {
                    // Face hits are added before the derived block-volume hits; enumerating a
                    // ConcurrentStack yields its most recently pushed items first.
                    hits.AddRange(faceChainedHits);
                    foreach (var hit in faceChainedHits)
                    {
                        var blockFace = hit.TargetEvaluation as IBlockFace;
                        var blockVols = blockFace.BlockVolumes;
                        // A block volume shared by several hit faces is added once per blocking
                        // item. For example, if faces F1 and F2 both bound volume V, only the
                        // first face enumerated produces a hit for V, built from that face's hit.
                        foreach (var vol in blockVols)
                        {
                            if (!blockVolsAdded.Contains(vol))
                            {
                                blockVolsAdded.Add(vol);
                                var bvHit = new SelectionHit(hit, vol);
                                hits.Add(bvHit);
                            }
                        }
                    }
                    faceChainedHits.Clear();
                    // Clearing the volume set here means a volume hit in two different blocking
                    // items is reported once for each item.
                    blockVolsAdded.Clear();
                }

                if (!edgeChainedHits.IsEmpty)
                {
                    hits.AddRange(edgeChainedHits);
                    edgeChainedHits.Clear();
                }

                if (!vertexChainedHits.IsEmpty)
                {
                    hits.AddRange(vertexChainedHits);
                    vertexChainedHits.Clear();
                }

                if (!edgePointsChainedHits.IsEmpty)
                {
                    hits.AddRange(edgePointsChainedHits);
                    edgePointsChainedHits.Clear();
                }
            }
            return hits;
        }

        /// <summary>
        /// Tests the blocking item's faces in parallel. A face whose bounding box the ray cannot
        /// reach is rejected early; otherwise its facets are hit-tested against the ray, and a hit
        /// carrying the facet results is pushed.
        /// </summary>
        static void SelectFaces(RenderBlockingItem blocking, CursorRay masterRay, IComponent[] path, ConcurrentStack<SelectionHit> stack)
        {
            if (BlockModeler.BlockingVisibility.ShowShaded || (BlockModeler.BlockingVisibility.ShowWire && blocking.Faces != null))
            {
                // RayInfo is built once from the master ray and reused for every face tested
                // below.
                var rayInfo = new RayInfo(masterRay.Ray);
                Parallel.ForEach(blocking.Faces, item =>
                {
                    if (!masterRay.QuickReject(item.BoundingBox))
                    {
                        // Only the facet points are used; the double array output is ignored.
                        Point3D[] facets = item.Face.GetFacets(out double[] facetPointsAsDoublesArrayNotUsed);

                        if (D3DHelper.HitTestFacets(ref rayInfo, facets, out var std, out var data))
                        {
                            var hit = new SelectionHit(item.Face, std, data);
                            if (path != null)
                            {
                                hit = hit.ConvertToOccurrenceHit(path, blocking.partItem.Transform);
                            }

                            stack.Push(hit);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Tests the displayed edges in parallel. After the bounding-box reject, the edge polyline
        /// is checked against the ray, and the hit point's parameter along the ray is stored with
        /// the hit.
        /// </summary>
        static void SelectEdges(RenderBlockingItem blocking, CursorRay masterRay, IComponent[] path, ConcurrentStack<SelectionHit> stack)
        {
            if (BlockModeler.BlockingVisibility.ShowShaded || (BlockModeler.BlockingVisibility.ShowWire && blocking.Display.Edges != null))
            {
                Parallel.ForEach(blocking.Display.Edges, item =>
                {
                    if (!masterRay.QuickReject(item.BoundingBox))
                    {
                        IBlockEdge blockEdge = item.Edge;
                        Point3D[] edgePolylinePts = blockEdge.EdgePolyline;

                        if (global::OblaLio.UserInterface.CursorRay.IsSelectPolyline(masterRay, edgePolylinePts, out Point3D hitPt))
                        {
                            // The parameter comes from projecting the hit point onto the ray,
                            // giving its position along the ray.
                            double param = masterRay.Ray.ProjectPoint(hitPt).Param;
                            var hit = new SelectionHit(blockEdge, hitPt, param);
                            if (path != null)
                            {
                                hit = hit.ConvertToOccurrenceHit(path, blocking.partItem.Transform);
                            }

                            stack.Push(hit);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Tests the split points of each displayed edge that survives the bounding-box reject;
        /// edges whose split point collection is null are skipped.
        /// </summary>
        static void SelectEdgePoints(RenderBlockingItem blocking, CursorRay masterRay, IComponent[] path, ConcurrentStack<SelectionHit> stack)
        {
            if (BlockModeler.BlockingVisibility.ShowShaded || (BlockModeler.BlockingVisibility.ShowWire && blocking.Display.Edges != null))
            {
                Parallel.ForEach(blocking.Display.Edges, item =>
                {
                    if (!masterRay.QuickReject(item.BoundingBox))
                    {
                        ICollection<IBlockEdgePoint> points = item.Edge.EdgeSplitPoints;
                        if (points != null)
                        {
                            foreach (IBlockEdgePoint point in points)
                            {
                                Point3D pos = point.Position;
                                // A point counts as hit when SelectPoint accepts it against the
                                // ray and the ray's squared hit radius.
                                if (PointHelper.SelectPoint(pos, masterRay.Ray, masterRay.HitRadiusSquared))
                                {
                                    double param = masterRay.Ray.ProjectPoint(pos).Param;
                                    var hit = new SelectionHit(point, pos, param);
                                    if (path != null)
                                    {
                                        hit = hit.ConvertToOccurrenceHit(path, blocking.partItem.Transform);
                                    }

                                    stack.Push(hit);
                                }
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Tests vertices only when vertex display is on and the item has vertices. Unlike faces
        /// and edges, there is no bounding-box reject, so every vertex is tested.
        /// </summary>
        static void SelectVertices(RenderBlockingItem blocking, CursorRay masterRay, IComponent[] path, ConcurrentStack<SelectionHit> stack)
        {
            if (BlockModeler.BlockingVisibility.ShowVertices && blocking.Vertices != null)
            {
                Parallel.ForEach(blocking.Vertices, item =>
                {
                    // The vertex is cast to IBlockPoint to read its position.
                    Point3D pos = ((IBlockPoint)item.Vertex).Position;
                    if (PointHelper.SelectPoint(pos, masterRay.Ray, masterRay.HitRadiusSquared))
                    {
                        double param = masterRay.Ray.ProjectPoint(pos).Param;
                        var hit = new SelectionHit(item.Vertex, pos, param);
                        if (path != null)
                        {
                            hit = hit.ConvertToOccurrenceHit(path, blocking.partItem.Transform);
                        }

                        stack.Push(hit);
                    }
                });
            }
        }

        /// <summary>
        /// Finds hits on the edges that analysis mesh edge-size controls apply to. Each visible
        /// body is pick-tested with the part's master ray, and only selected edges in the control's
        /// edge set for that body produce a hit on the control.
        /// </summary>
        protected static SelectionHitList SelectAnalysisMeshEdgeControls(RenderList renderList, ICursorRay cursorRay)
        {
            Matrix adjustTrans = Matrix.Identity;
            Matrix partRModelToMaster = Matrix.Identity;
            IAbstractView view = null;
            Matrix renderInvTrans = Matrix.Identity;
            Matrix master = Matrix.Identity;

            CursorRay renderCursorRay = (CursorRay)cursorRay;
            IHasVisualOverride overrides = renderList.BuildData.overrides;

            SelectionHitList hitList = new SelectionHitList();
            foreach (var renderPart in renderList.meshEdgeControlItems)
            {
                bool partInstancePlacement = renderPart.path.Length > 0;
                CursorRay masterRay = null;
                foreach (var renderMesh in renderPart.meshEdgeControls)
                {
                    // The master ray is computed on the first control of a part and reused for the
                    // rest; a part without controls never computes one.
                    if (masterRay == null)
                    {
                        masterRay = renderPart.ComputeMasterRay(renderCursorRay, ref adjustTrans, ref master,
                            ref partRModelToMaster, ref view, ref renderInvTrans);
                    }

                    // The control's edges are grouped by body, so the visibility check and the
                    // bounding-box reject happen once per body.
                    var edgesByBody = GraphicsSceneContext.GetMeshEdgeSizeCtrlEdges(renderMesh.Control);
                    foreach (var kvp in edgesByBody)
                    {
                        INominalBody body = kvp.Key;
                        bool isVisible;
                        // For instanced parts, visibility is checked on the body's occurrence
                        // under the part path; otherwise the master body itself is checked.
                        if (partInstancePlacement)
                            isVisible = AppearanceHelper.IsVisible(Occurrence.GetEquivalentOccurrence(renderPart.path, body), overrides);
                        else
                            isVisible = AppearanceHelper.IsVisible(body, overrides);
                        if (isVisible)
                        {
                            IBodyDisplay display = GraphicsSceneContext.GetBodyDisplay((IDesignBody)body);
                            // A body whose display bounding box the ray cannot reach is skipped
                            // before the costlier geometry selection.
                            if (masterRay.QuickReject(display.BoundingBox))
                                continue;

                            INominalForm form = body.Form;

                            // The body's geometry is selected along the ray within the hit radius;
                            // only results whose target is an edge are used below.
                            var selection = ((Modeler.IBodyWithFacesInternal)((IBodyForm)form).Body).SelectGeometry(masterRay.Ray, null, masterRay.HitRadius, false);
                            foreach (Modeler.ISelectedGeometry selected in selection)
                            {
                                Modeler.IEdge edge = selected.Target as Modeler.IEdge;
                                if (edge != null)
                                {
                                    // The modeler edge is mapped back to its design edge so it can
                                    // be compared against the control's edge set for this body.
                                    INominalEdge design = form.GetDesignEdge(edge);
                                    HashSet<INominalEdge> edges = kvp.Value;
                                    if (edges.Contains(design))
                                    {
                                        // The selected point is projected onto the edge so the hit
                                        // lies on it, then projected onto the ray to get the
                                        // picker parameter.
                                        Point3D hitPosition = edge.ProjectPoint(selected.Point).Point;
                                        double pickerParam = masterRay.Ray.ProjectPoint(hitPosition).Param;
                                        SelectionHit hit = new SelectionHit(renderMesh.Control, hitPosition, pickerParam);
                                        if (partInstancePlacement)
                                        {
                                            hit = hit.ConvertToOccurrenceHit(renderPart.path, renderPart.Transform);
                                        }
                                        hitList.Add(hit);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return hitList;
        }

        /// <summary>
        /// Finds hits on analysis mesh face controls by hit-testing each face of each control
        /// against the part's master ray, skipping faces whose body is not visible.
        /// </summary>
        protected static SelectionHitList SelectAnalysisMeshFaceControls(RenderList renderList, ICursorRay cursorRay)
        {

            IAbstractView camera = null;
            Matrix adjustTrans = Matrix.Identity;
            Matrix partModelToMaster = Matrix.Identity;
            Matrix masterToRenderPart = Matrix.Identity;
            Matrix renderPartMasterDelta = Matrix.Identity;

            CursorRay renderCursorRay = (CursorRay)cursorRay;
            IHasVisualOverride overrides = renderList.BuildData.overrides;

            SelectionHitList selectionHitList = new SelectionHitList();
            foreach (RenderPartItem renderPart in renderList.meshFaceControlItems)
            {
                bool placedAsInstances = renderPart.path.Length > 0;
                // As for edge controls, the master ray is computed once per part, on its first
                // control.
                CursorRay masterRay = null;

                foreach (var meshControl in renderPart.meshFaceControls)
                {
                    if (masterRay == null)
                    {
                        masterRay = renderPart.ComputeMasterRay(renderCursorRay, ref adjustTrans, ref renderPartMasterDelta,
                            ref partModelToMaster, ref camera, ref masterToRenderPart);
                    }

                    bool bodyVis = false;
                    INominalBody lastBody = null;
                    IAnalysisMeshFaceControl renderMesh = meshControl.Control;
                    foreach (INominalFace face in renderMesh.Faces)
                    {
                        // Body visibility is cached while consecutive faces share a parent. For
                        // faces ordered A1, A2, B1, A3, it is evaluated three times: for A, then
                        // B, then A again.
                        if (lastBody != face.Parent)
                        {
                            lastBody = face.Parent;
                            if (placedAsInstances)
                            {
                                bodyVis = AppearanceHelper.IsVisible(
                                    Occurrence.GetEquivalentOccurrence(renderPart.path, lastBody),
                                    overrides);
                            }
                            else
                            {
                                bodyVis = AppearanceHelper.IsVisible(lastBody, overrides);
                            }
                        }

                        Point3D hitPosition;
                        // A face counts only when its body is visible and NominalHelper reports a
                        // hit within the hit radius; hitPosition is read only after a hit.
                        if (bodyVis && NominalHelper.HitTest(face, masterRay.Ray, masterRay.HitRadius, out hitPosition))
                        {
                            double pickerParam = masterRay.Ray.ProjectPoint(hitPosition).Param;
                            // Each hit face adds its own hit on the control, so one control can
                            // appear several times in the list.
                            SelectionHit hit = new SelectionHit(renderMesh, hitPosition, pickerParam);
                            if (placedAsInstances)
                            {
                                hit = hit.ConvertToOccurrenceHit(renderPart.path, renderPart.Transform);
                            }
                            selectionHitList.Add(hit );
                        }
                    }
                }
            }
            return selectionHitList;
        }

        #endregion
    }
}
