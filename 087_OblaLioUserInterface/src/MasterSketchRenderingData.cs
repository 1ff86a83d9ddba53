/*
 * Caches, for one sketch curve container, a polyline record per child curve, their combined
 * bounding box and per-line-style rendering data, and rebuilds them lazily when CheckUpdate finds
 * that recorded stamps no longer match. The stamps cover session, document, tessellation quality,
 * beam, layer, family and visual override. DoUpdate rebuilds only curves whose records are stale,
 * sweeps out curves that are no longer children, and passes the changed and removed curves to the
 * line-style data so it can update incrementally. Hit-testing walks the cached polylines inside
 * the visibility ranges, then the container's other children, through their draw-method
 * extensions. A nested helper packs many selected curves into batched vertex buffers that
 * SelectedGraphics draws and disposes, and the UpdateState counter rises whenever an update
 * changed something.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using Plane = OblaLio.Geometry.Plane;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Holds no rendering resources of its own beyond the line-style entries; every public reader
    /// that depends on the cache calls CheckUpdate first, except the hit-list helpers for
    /// annotations and WalkSketchCurves.
    /// </summary>
    class MasterSketchRenderingData
    {
        /// <summary>
        /// GetHitListOrNull counts curves that produced at least one hit and breaks once that count
        /// exceeds this value, so up to 1001 curves can contribute hits before picking stops.
        /// </summary>
        public const int SelectedCurveLimit = 1000;
        /// <summary>
        /// Source of the child curves, pen strokes, plane, document and definition that every
        /// update and hit test reads.
        /// </summary>
        readonly ISketchCurveContainer parent;

        /// <summary>
        /// Parent must be assigned before the table is created, because HasCurveVisibility, passed
        /// to GetPossiblySortedDictionary, reads parent; the override line weight and style are
        /// stored as given and only exposed read-only.
        /// </summary>
        internal MasterSketchRenderingData(ISketchCurveContainer parent, LineWeight? lw, ILineStyle ls)
        {
            this.parent = parent;
            this.overrideLineWeight = lw;
            this.overrideLineStyle = ls;
            this.polylineDataTable = RenderSketchItem.GetPossiblySortedDictionary<SketchCurvePolylineData>(this.HasCurveVisibility);
        }

        public ISketchCurveContainer Parent
        {
            get { return this.parent; }
        }

        /// <summary>
        /// Change counter: incremented by DoUpdate or CheckUpdate only when an update actually
        /// altered cached data, never reset, so a consumer can compare it against a value it saved
        /// earlier to detect changes.
        /// </summary>
        private int updateState;
        public int UpdateState
        {
            get { return this.updateState; }
        }

        /// <summary>
        /// True only for containers that are neither implicit nor blocks; this flag decides how the
        /// polyline table is built in the constructor.
        /// </summary>
        public bool HasCurveVisibility
        {
            get
            {
                return !parent.IsImplicit &&
                       !(parent is OblaLio.IBlock);
            }
        }

        /// <summary>
        /// Depth-first hit test for a general evaluation and its children: skips some kinds
        /// outright, honors visibility for items on layers, asks the item's draw-method extension
        /// for a hit, and then descends unless annotation filtering or the extension's quick child
        /// rejection stops it.
        /// </summary>
        private void RecursiveGetHitList(IEvaluation eval, ICursorRay cursorRay, ref SelectionHitList hitListOrNull, IPlane plane, ICustomSelection filter)
        {
            // Skip sketch curves and points, which is handled elsewhere.
            // Also skip sub-sketch curves, which we don't want to select (PS-23448).
            if (eval is ISubSketchCurve ||
                eval is ICurveControlPoint ||
                eval is IBlockInstanceNote) return;

            // Honor hidden layers and hidden sketches.
            var hasLayer = eval as IHasLayer;
            // The visibility check is only applied to items that carry a layer; other items are
            // tested regardless of visibility.
            if (hasLayer != null && AppearanceHelper.IsVisible(eval as IHasVisibility, Parent as IHasVisualOverride) == false) return;

            // With no draw-method extension the item itself cannot be hit, but its children are
            // still visited below.
            IDrawMethods drawMethods = DrawMethods.Manager.GetExtension(eval);
            if (drawMethods != null)
            {
                // Two extension kinds need extra inputs: curve points are tested against the plane
                // (null means no plane constraint), and dimension extension handles receive the
                // selection filter.
                var curvePointDrawMethods = drawMethods as CurvePointDrawMethods;
                var dimensionExtensionCurveHandleDrawMethods = drawMethods as DimensionExtensionCurveHandleDrawMethods;

                SelectionHit hit;
                if (curvePointDrawMethods != null)
                {   
                    hit = curvePointDrawMethods.GetSelectionHit(eval, cursorRay, plane);
                }
                else if (dimensionExtensionCurveHandleDrawMethods != null)
                {   
                    hit = dimensionExtensionCurveHandleDrawMethods.GetSelectionHit(eval, cursorRay, filter);
                }
                else
                {
                    hit = drawMethods.GetSelectionHit(eval, cursorRay);
                }
                // The list is passed by ref so the helper can replace a null list; callers treat a
                // null result as no hits.
                if (hit != null)
                    SelectionHitList.AddHit(ref hitListOrNull, hit);
            }

            // An annotation's own hit is already recorded above, but its children are skipped
            // unless the filter explicitly allows annotation elements; a null or false answer both
            // block, while a null filter lets descent continue.
            if (eval is IAnnotation && filter != null && filter.IsSelectionAllowed(CustomSelectionType.AnnotationElements) != true)
                return;

            // Lets the extension prune the whole subtree when the ray cannot reach any child,
            // avoiding the recursive walk.
            if (drawMethods != null && drawMethods.QuickRejectChildren(eval, cursorRay))
                return;

            // Children inherit the same plane and filter as their parent.
            foreach (IEvaluation child in eval.GetChildren<IEvaluation>())
                RecursiveGetHitList(child, cursorRay, ref hitListOrNull, plane, filter);
        }

        /// <summary>
        /// Line-style rendering entries, created on demand by DemandLineStyleRenderingData,
        /// refreshed by DoLineStyleRenderingDataUpdate, and disposed and removed by
        /// CheckCleanGraphics when no longer in use.
        /// </summary>
        internal readonly Dictionary<LineStyleRenderingKey, SketchLineStyleRenderingData> lineStyleRenderingData = new Dictionary<LineStyleRenderingKey, SketchLineStyleRenderingData>();
        /// <summary>
        /// For each visual override used by a key, the update-state object seen when its data was
        /// last built; states are compared by reference, and the dictionary is replaced rather than
        /// edited when they change, so an unchanged instance means no override changed.
        /// </summary>
        Dictionary<IHasVisualOverride, IUpdateState> visualOverrideUpdateStates = new Dictionary<IHasVisualOverride, IUpdateState>();
        /// <summary>
        /// Stamps recorded at the end of the last DoUpdate, consulted by CheckUpdate to decide
        /// whether a rebuild is needed.
        /// </summary>
        readonly RenderingUpdateState renderingUpdateState = new RenderingUpdateState();

        /// <summary>
        /// Hit test for one cached sketch curve: construction filtering, a quick box reject, then
        /// either a cross-hair-only test for off-plane curves or a polyline and cross-hair test for
        /// the rest, and finally the curve's children.
        /// </summary>
        void RecursiveGetHitList(
            ISketchCurve curve, 
            SketchCurvePolylineData polylineData,
            ICursorRay cursorRay, 
            bool selectOffPlaneCurves, 
            bool hideAllConstructionCurves, 
            double crossSize, 
            SectionPlaneInfo info, 
            ICustomSelection customSelection,
            ref SelectionHitList hitListOrNull)
        {
            // When construction curves are hidden, they cannot be picked at all, not even through
            // their cross-hair.
            if (hideAllConstructionCurves && polylineData.IsConstruction) return;

            // The test box is widened to include the curve's center, so a ray near a center
            // outside the polyline's box is not rejected by the quick test.
            Box polylineBox = polylineData.Box;
            if (polylineData.HasCenter)
                polylineBox += polylineData.Center.Value;
            bool boxHit;
            // QuickReject returning true ends the test; the out flag is used below to accept the
            // curve as hit at the box center without testing the polyline.
            if (cursorRay.QuickReject(polylineBox, out boxHit)) return;

            // This branch runs only when on-plane selection is enforced and the curve is not on
            // the section plane: such a curve can be picked only through its cross-hair
            // renderings, and the hit is flagged as an in-plane selection.
            if (selectOffPlaneCurves == false && info.IsCurveOnPlaneNoUpdate(curve) == false)
            {
                Point3D point3d;
                bool hit = CursorRay.IsSelectPolyline(cursorRay,
                                                      SketchRenderingHelper.GetCrossHairRenderings(info, crossSize, curve),
                                                      out _,
                                                      out point3d);
                if (hit)
                {
                    var hitOffPlaneCrossHair = new SelectionHit(curve, point3d, cursorRay.Ray)
                    {
                        InPlaneSelection = true
                    };
                    SelectionHitList.AddHit(ref hitListOrNull, hitOffPlaneCrossHair);
                }
            }
            else
            {
                bool hit;
                Point3D point3d;
                // A box-level hit short-cuts the polyline test and reports the box center as the
                // hit point.
                if (boxHit)
                {
                    hit = true;
                    point3d = polylineBox.Center;
                }
                else
                {
                    // The polyline is tried first and the cross-hair only if it misses, so when
                    // the polyline hits, its point is kept; when both miss, the flag is false and
                    // no hit is added.
                    hit = CursorRay.IsSelectPolyline(cursorRay, polylineData.Polyline, out point3d) ||
                          CursorRay.IsSelectPolyline(cursorRay, SketchRenderingHelper.GetCrossHairPolyline(curve, crossSize), out _, out point3d);
                }
                if (hit)
                {
                    var hitOffPlaneCrossHair = new SelectionHit(curve, point3d, cursorRay.Ray)
                    {
                        InPlaneSelection = selectOffPlaneCurves == false
                    };
                    SelectionHitList.AddHit(ref hitListOrNull, hitOffPlaneCrossHair);
                }
            }

            // Children such as control points are tested unless the trimmed curve is a point
            // curve, in which case they are skipped unless the legacy behavior check returns true.
            if (!curve.TrimmedCurve.IsGeometry<IPointCurve>() || LegacyBehavior.IsLegacy(1.211))
            {
                // Passing the master-space plane limits child point picking to that plane; null
                // lifts the restriction when off-plane curves are selectable.
                IPlane on_plane = selectOffPlaneCurves ? null : info.MasterSpacePlane;
                foreach (IEvaluation child in curve.GetChildren<IEvaluation>())
                    RecursiveGetHitList(child, cursorRay, ref hitListOrNull, on_plane, customSelection);
            }
        }

        /// <summary>
        /// Refreshes the cache, decides whether off-plane curves may be picked, tests the cached
        /// curves inside the visibility ranges, then tests the container's other children; returns
        /// null when nothing is hit or when a non-coincident drafting sketch is excluded.
        /// </summary>
        public SelectionHitList GetHitListOrNull(ICursorRay masterRay, List<Pair<int, int>> curveVisibilityRanges, IPlane masterSketchPlane,
                                 bool showConstructionCurvesOffPlane, ICustomSelection customSelection, double crossSize, IPlane masterSpaceSectionalViewPlane)
        {
            // An InvalidCastException raised while refreshing is swallowed, and hit-testing goes
            // on with whatever the cache holds.
            try
            {
                this.CheckUpdate();
            }
            catch (InvalidCastException)
            {
                //see PS-22813
            }

            bool hideAllConstructionCurves;
            // Decides whether construction curves are hidden outright or filtered per curve
            // against a section plane.
            SectionPlaneInfo info =
                GetSectionPlaneInfoForFilteringConstructionCurves(showConstructionCurvesOffPlane, masterSketchPlane, this.Parent, out hideAllConstructionCurves);

            // Off-plane curves stay pickable unless a sketch plane is given and the container has
            // content; then they are pickable only if the custom selection allows in-plane curves,
            // so a null selection turns them off.
            var showOffPlaneCurves = true;
            if (masterSketchPlane != null && !isEmpty)
               showOffPlaneCurves = customSelection != null && customSelection.IsSelectionAllowed(CustomSelectionType.InPlaneCurves) == true;

            // When picking is limited to the plane, a drafting sketch whose plane is not
            // coincident with the given plane yields no hits at all, including its pen strokes;
            // other containers get section plane info built on demand if none exists yet.
            if (showOffPlaneCurves == false)
            {
                var sketch = this.Parent as ISketch;
                if (sketch != null)
                {
                    if (!(Plane.Coincident(sketch.Plane, masterSketchPlane)) && sketch.IsDraftingSketch)
                        return null;
                }
                else
                {
                    if (info.IsEmpty)
                        info = SectionPlaneInfo.DemandSectionPlaneInfo(Parent, masterSketchPlane);
                }
            }
            // Must run before the per-curve tests, which call the NoUpdate variant of the on-plane
            // check and rely on this refresh.
            info.Update();
            SelectionHitList hitListOrNull = null;

            // An empty container has no cached curves, so only the other-children pass below can
            // produce hits.
            if (!isEmpty)
            {
                // If the user has picked a certain number of curves, stop picking more
                // This is to avoid the problem of the select menu being too large and crashing (PS-11151)
                int hits = 0;

                // WalkRanges restricts picking to curves inside the visible ranges, so hidden
                // curves cannot be selected.
                foreach (KeyValuePair<ISketchCurve, SketchCurvePolylineData> kvp in WalkRanges(this.polylineDataTable, curveVisibilityRanges))
                {
                    // Comparing the count before and after lets the limit count curves that were
                    // hit, not individual hits; a curve adding three hits counts once.
                    int originalCount = SelectionHitList.GetCount(hitListOrNull);
                    
                    RecursiveGetHitList(kvp.Key, kvp.Value, masterRay, showOffPlaneCurves, hideAllConstructionCurves, crossSize, info, customSelection, ref hitListOrNull);

                    if ((SelectionHitList.GetCount(hitListOrNull) - originalCount) > 0)
                        hits++;

                    if (hits > SelectedCurveLimit)
                        break;
                }
            }

            // Containers that can only hold sketch curves have nothing more to test.
            if (!parent.CanOnlyHaveSketchCurves)
            {
                foreach (IEvaluation child in parent.GetChildren<IEvaluation>())
                {
                    // Sketch curves were handled by the cached pass above, and reference images
                    // are never picked here.
                    if (child is ISketchCurve)
                        continue;
                    if (child is IRefImage)
                        continue;

                    IPenStroke stroke = child as IPenStroke;
                    // Pen strokes are skipped when IsInPlaneQuickReject returns true for the
                    // sectional view plane, or for the sketch plane while picking is limited to
                    // that plane.
                    if (stroke != null && masterSpaceSectionalViewPlane != null && stroke.IsInPlaneQuickReject(masterSpaceSectionalViewPlane))
                        continue;
                    if (showOffPlaneCurves == false && stroke != null && stroke.IsInPlaneQuickReject(masterSketchPlane))
                        continue;
                    if (child is IBlockInstanceNote)
                        continue;

                    // The plane is null, so curve points under these children are not restricted
                    // to a plane.
                    RecursiveGetHitList(child, masterRay, ref hitListOrNull, null, customSelection);
                }
            }

            return hitListOrNull;
        }

        /// <summary>
        /// Three cases decide construction filtering. Showing construction curves off plane returns
        /// empty info with nothing hidden. No sketching plane returns empty info and hides all. For
        /// a sketch, all are hidden unless its plane is coincident with the given plane. Any other
        /// container hides none here and returns section plane info so each curve is tested against
        /// the plane.
        /// </summary>
        public static SectionPlaneInfo GetSectionPlaneInfoForFilteringConstructionCurves(bool showConstructionCurvesOffPlane, IPlane masterSpaceSketchingPlane, ISketchCurveContainer parent, out bool hideAllConstructionCurves)
        {
            if (showConstructionCurvesOffPlane)
            {
                hideAllConstructionCurves = false;
                return SectionPlaneInfo.Empty;
            }
            else if (masterSpaceSketchingPlane == null)
            {
                hideAllConstructionCurves = true;
                return SectionPlaneInfo.Empty;
            }
            else
            {
                ISketch sketch = parent as ISketch;
                if (sketch != null)
                {
                    hideAllConstructionCurves = !Plane.Coincident(sketch.Plane, masterSpaceSketchingPlane);
                    return SectionPlaneInfo.Empty;
                }
                else
                {
                    hideAllConstructionCurves = false;
                    return SectionPlaneInfo.DemandSectionPlaneInfo(parent, masterSpaceSketchingPlane);
                }
            }
        }

        /// <summary>
        /// Tests only annotations (except block instance notes) and dimension presentations among
        /// the container's children, with no plane restriction; it reads no cached curve data, so
        /// it does not refresh the cache.
        /// </summary>
        public SelectionHitList GetHitListOrNullOfAnnotations(ICursorRay masterRay, ICustomSelection customSelection)
        {
            SelectionHitList hitListOrNull = null;
            if (!parent.CanOnlyHaveSketchCurves)
            {
                foreach (IAnnotation child in parent.GetChildren<IAnnotation>())
                {
                    if (child is IBlockInstanceNote) continue;

                    RecursiveGetHitList(child, masterRay, ref hitListOrNull, null, customSelection);
                }
                foreach (IDimensionPresentation child in parent.GetChildren<IDimensionPresentation>())
                {
                    RecursiveGetHitList(child, masterRay, ref hitListOrNull, null, customSelection);
                }

            }
            return hitListOrNull;
        }

        public ILineStyle OverrideLineStyle
        {
            get { return overrideLineStyle; }
        }

        public LineWeight? OverrideLineWeight
        {
            get { return overrideLineWeight; }
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled only when DEBUG
        /// is defined; it reads the parent's curve list and each cached key's IsDeleted, discards
        /// the results and swallows any exception.
        /// </summary>
        [Conditional("DEBUG")]
        private void AssertUpToDate()
        {
            try
            {
                if (parent == null) return;
                if (parent.IsDeleted) return;
                if (parent.IsImplicit) return;

                parent.GetChildren<ISketchCurve>();
                foreach (KeyValuePair<ISketchCurve, SketchCurvePolylineData> pair in polylineDataTable)
                {
                    if (pair.Key != null)
                        _ = pair.Key.IsDeleted;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Calls are compiled only in DEBUG builds; it looks up the master of the given container,
        /// discards it and swallows any exception.
        /// </summary>
        [Conditional("DEBUG")]
        private static void AssertEmpty(ISketchCurveContainer sketch)
        {
            try
            {
                if (sketch == null)
                    return;
                ISketchCurveContainer master = Occurrence.GetMaster<ISketchCurveContainer>(sketch);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Refreshes first so a new entry is built from the current polyline table; a new entry
        /// gets a full Update, and its override's current update state is recorded only if that
        /// override is not tracked yet, so an existing stamp stays for the change check in
        /// GetChangedOverrides.
        /// </summary>
        public SketchLineStyleRenderingData DemandLineStyleRenderingData(LineStyleRenderingKey key)
        {
            CheckUpdate();
            SketchLineStyleRenderingData result;
            if (!lineStyleRenderingData.TryGetValue(key, out result))
            {
                result = new SketchLineStyleRenderingData(this, key);
                result.Update(this.polylineDataTable);
                lineStyleRenderingData.Add(key, result);
                if (key.VisualOverride != null && !visualOverrideUpdateStates.ContainsKey(key.VisualOverride))
                {
                    visualOverrideUpdateStates[key.VisualOverride] = key.VisualOverride.OverrideUpdateState;
                }
            }
            return result;
        }

        /// <summary>
        /// Disposes and removes every line-style entry whose key is not in keysInUse, then drops
        /// tracked override stamps that no remaining key refers to, so later change checks skip
        /// overrides nobody uses.
        /// </summary>
        public void CheckCleanGraphics(Set<LineStyleRenderingKey> keysInUse)
        {
            Set<IHasVisualOverride> keys = new Set<IHasVisualOverride>();
            bool keyCanBeNull = false;
            // Removals go through the modifier, inside the using block, rather than straight to
            // the dictionary being enumerated, because a .NET Dictionary may not be changed during
            // foreach.
            using (DictionaryModifier<LineStyleRenderingKey, SketchLineStyleRenderingData> modifier = this.lineStyleRenderingData.GetModifier())
            {
                foreach (KeyValuePair<LineStyleRenderingKey, SketchLineStyleRenderingData> kvp in this.lineStyleRenderingData)
                {
                    if (keysInUse.Contains(kvp.Key) == false)
                    {
                        kvp.Value.Dispose();
                        modifier.Remove(kvp.Key);
                    }
                    else if (kvp.Key.VisualOverride == null)
                    {
                        keyCanBeNull = true;
                    }
                    else
                    {
                        keys.Add(kvp.Key.VisualOverride);
                    }
                }
            }
            using (DictionaryModifier<IHasVisualOverride, IUpdateState> modifier = this.visualOverrideUpdateStates.GetModifier())
            {
                foreach (IHasVisualOverride key in this.visualOverrideUpdateStates.Keys)
                {
                    // A non-null override is kept only if a surviving key uses it; a null entry is
                    // kept only if some surviving key has no override.
                    if (key != null && keys.Contains(key) == false ||
                        key == null && keyCanBeNull == false)
                    {
                        modifier.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the cache before exposing it, and returns a read-only view so callers cannot
        /// alter the cached records.
        /// </summary>
        public IDictionary<ISketchCurve, SketchCurvePolylineData> PolylineDataTable
        {
            get
            {
                CheckUpdate();
                return polylineDataTable.AsReadOnly();
            }
        }

        /// <summary>
        /// Uses the box accumulated in the last DoUpdate for curves, but recomputes pen stroke
        /// boxes on every call.
        /// </summary>
        public Box GetBoundingBox()
        {
            CheckUpdate();
            Box penStrokeBox = Box.Empty;
            if (parent.HasAnyPenStrokes)
            {
                foreach (IPenStroke stroke in parent.GetChildren<IPenStroke>())
                    penStrokeBox += stroke.GetBoundingBox(Matrix.Identity);
            }
            return box + penStrokeBox;
        }

        /// <summary>
        /// Recomputes each curve's box under the given transform from its cached record, instead of
        /// transforming the cached overall box, and adds pen strokes under the same transform.
        /// </summary>
        public Box GetBoundingBox(Matrix trans)
        {
            CheckUpdate();
            Box penStrokeBox = Box.Empty;
            if (parent.HasAnyPenStrokes)
            {
                foreach (IPenStroke stroke in parent.GetChildren<IPenStroke>())
                    penStrokeBox += stroke.GetBoundingBox(trans);
            }

            Box sketchCurveBox = Box.Empty;
            foreach (KeyValuePair<ISketchCurve, SketchCurvePolylineData> pair in polylineDataTable)
                sketchCurveBox += pair.Value.GetBoundingBox(pair.Key, trans);

            return sketchCurveBox + penStrokeBox;

        }

        /// <summary>
        /// Clears the recorded stamps so the next CheckUpdate sees the data as stale and runs
        /// DoUpdate, provided the current session state differs from the cleared value or a command
        /// is running.
        /// </summary>
        public void Invalidate()
        {
            renderingUpdateState.Invalidate();
        }

        /// <summary>
        /// Emptying the table makes every curve miss its lookup in DoUpdate, so all records are
        /// rebuilt and every curve is reported to the line-style entries as needing an update.
        /// </summary>
        public void ClearAndInvalidate()
        {
            polylineDataTable.Clear();
            this.Invalidate();
        }

        /// <summary>
        /// Union of the cached curve boxes, rebuilt from empty on every DoUpdate; pen strokes are
        /// not included.
        /// </summary>
        private Box box;
        /// <summary>
        /// True when the container has no curves and no pen strokes as of the last DoUpdate.
        /// </summary>
        private bool isEmpty;
        private bool hasPenStrokes;
        private readonly Nullable<LineWeight> overrideLineWeight;
        private readonly ILineStyle overrideLineStyle;
        /// <summary>
        /// Layer to update-state object seen at the last DoUpdate; null until the first DoUpdate,
        /// and read only when a cached record exists, which needs an earlier DoUpdate to have set
        /// it.
        /// </summary>
        IDictionary<ILayer, IUpdateState> layerTable;
        readonly IDictionary<ISketchCurve, SketchCurvePolylineData> polylineDataTable;
        /// <summary>
        /// Global attribute-table stamp seen at the last override check; when unchanged,
        /// GetChangedOverrides takes its fast path.
        /// </summary>
        private DefinitionGlobalUpdateState lastVisualOverrideGlobalUpdateState;
        public bool HasPenStrokes
        {
            get { return hasPenStrokes; }
        }

        /// <summary>
        /// Runs a full DoUpdate when the stamps are stale or a color preview is active, which
        /// forces a rebuild on every call during preview; otherwise, if asked, checks only visual
        /// overrides, and the empty lists make any changed override trigger a full Update of every
        /// line-style entry.
        /// </summary>
        public void CheckUpdate()
        {
            bool checkVisualOverrides;
            if (renderingUpdateState.IsOutOfDateWith(parent, this, out checkVisualOverrides) ||
                AppearanceHelper.IsColorPreviewActive)
            {
                DoUpdate();
            }
            else if (checkVisualOverrides)
            {
                if (DoLineStyleRenderingDataUpdate(new List<ISketchCurve>(), new List<ISketchCurve>()))
                    updateState++;
            }
        }

        /// <summary>
        /// Rebuilds the cache: collects children, handles the empty case, tracks layer states,
        /// rebuilds stale curve records, sweeps out removed curves, refreshes beam flags and
        /// line-style data, then records the new stamps.
        /// </summary>
        void DoUpdate()
        {
            IList<ISketchCurve> childrenCurves = parent.GetChildren<ISketchCurve>();
            hasPenStrokes = parent.GetChildren<IPenStroke>().Count > 0;
            isEmpty = childrenCurves.Count == 0 && !hasPenStrokes;
            box = Box.Empty;

            bool changed;
            IDictionary<ILayer, IUpdateState> newLayerTable;

            DefinitionGlobalUpdateState beamState;
            DefinitionGlobalUpdateState layerState;
            // These global stamps are read before rebuilding and recorded afterwards, and the beam
            // stamp also gates DoUpdateBeams.
            RenderingUpdateState.GetGlobalUpdateStates(parent.Context.Document, parent.IsImplicit, out beamState, out layerState);
            // Implicit containers have no definition family, so an empty stamp is recorded for
            // them.
            ObjectId familyUpdateState = parent.IsImplicit ? ObjectId.Empty : parent.Definition.Family.UpdateState;

            // An empty container drops all records and layer tracking; null lists make every
            // line-style entry do a full Update, and the stamps are recorded before returning.
            if (isEmpty)
            {
                layerTable = EmptyDictionary<ILayer, IUpdateState>.Default;
                changed = polylineDataTable.Count > 0;
                polylineDataTable.Clear();
                changed |= DoLineStyleRenderingDataUpdate(null, null);
                renderingUpdateState.Record(parent.Context.Document, beamState, layerState, isEmpty, familyUpdateState);
                if (changed)
                    updateState++;
                return;
            }

            changed = false;
            // Layer table type depends on size: for example, a drafting sketch with 20 curves and
            // 12 presentation layers gets a Dictionary, while 20 curves with 5 layers, any sketch
            // under 8 curves, or any non-drafting container gets a LittleDictionary.
            if (Parent.IsDraftingSketch)
            {
                if (childrenCurves.Count < 8)
                    newLayerTable = new LittleDictionary<ILayer, IUpdateState>();
                else
                {
                    ICollection<ILayer> presentationLayerTable = AppearanceHelper.GetPresentation(parent.Context).Layers;
                    if (presentationLayerTable.Count > 8)
                        newLayerTable = new Dictionary<ILayer, IUpdateState>();
                    else
                        newLayerTable = new LittleDictionary<ILayer, IUpdateState>();
                }
            }
            else
                newLayerTable = new LittleDictionary<ILayer, IUpdateState>();
            // One-entry caches for the last layer seen, so runs of consecutive curves on the same
            // layer skip lookups in the new and previous layer tables.
            ILayer prevLayer1 = null;
            IUpdateState prevUpdateState1 = null;
            ILayer prevLayer2 = null;
            IUpdateState prevUpdateState2 = null;

            IDictionary<ILayer, IUpdateState> prevLayerTable = this.layerTable;

            // A change in tessellation quality forces every curve to be rebuilt, and the null list
            // below then makes every line-style entry do a full Update.
            bool curvesFullUpdate = renderingUpdateState.LastTesselationQuality != GraphicsSceneContext.TessellationQuality;
            // Implicit containers also get a null list, so their line-style entries are always
            // fully updated.
            List<ISketchCurve> curvesNeedingVisualUpdate = curvesFullUpdate || parent.IsImplicit ? null : new List<ISketchCurve>();
            foreach (ISketchCurve curve in childrenCurves)
            {
                // Generated curves are treated as having no layer, so layer changes never mark
                // them.
                ILayer layer = null;
                if (!curve.IsGeneratedCurve)
                    layer = curve.Layer;
                bool curveHasChanged = curvesFullUpdate;

                bool isBeam = false;
                SketchCurvePolylineData info;
                // An existing record passes on its beam flag; a record that is no longer up to
                // date with its curve is discarded for rebuild, and during color preview curves
                // listed for preview are rebuilt too; a curve with no record is always built.
                if (polylineDataTable.TryGetValue(curve, out info))
                {
                    isBeam = info.IsBeam;
                    if (info.IsUpToDateWith(curve) == false)
                    {
                        info = null;
                        curveHasChanged = true;
                    }
                    else if (AppearanceHelper.IsColorPreviewActive)
                    {
                        if (AppearanceHelper.EvalToColorPreview.ContainsKey(curve) == true)
                            curveHasChanged = true;
                    }
                }
                else
                    curveHasChanged = true;

                if (curveHasChanged && curvesNeedingVisualUpdate != null)
                    curvesNeedingVisualUpdate.Add(curve);

                IUpdateState updateState = null;
                // The layer's current update state is stored the first time the layer is met in
                // this pass and reused afterwards.
                if (layer != null)
                {
                    if (layer == prevLayer1)
                        updateState = prevUpdateState1;
                    else
                    {
                        if (!newLayerTable.TryGetValue(layer, out updateState))
                            newLayerTable[layer] = updateState = layer.UpdateState;

                        prevLayer1 = layer;
                        prevUpdateState1 = updateState;
                    }
                }

                // Only curves that kept a valid record are checked for a layer change; a different
                // state object from last time, including a layer that was not tracked before, is
                // taken as a possible line-style change, so the curve is reported and the update
                // marked changed.
                if (info != null && layer != null)
                {
                    // see if the layer of the curve has changed since the last DoUpdate.
                    // If it has, assume that it could mean a different line style.
                    IUpdateState prevUpdateState;
                    if (layer == prevLayer2)
                        prevUpdateState = prevUpdateState2;
                    else
                    {
                        if (!prevLayerTable.TryGetValue(layer, out prevUpdateState))
                            prevUpdateState = null;

                        prevLayer2 = layer;
                        prevUpdateState2 = prevUpdateState;
                    }
                    Debug.Assert(!newLayerTable.ContainsKey(layer) || prevUpdateState == null || object.ReferenceEquals(newLayerTable[layer], prevUpdateState));
                    if (!object.ReferenceEquals(updateState, prevUpdateState))
                    {
                        if (curvesNeedingVisualUpdate != null)
                            curvesNeedingVisualUpdate.Add(curve);
                        changed = true;
                    }
                }

                // A rebuild that returns null removes the curve from the table; a rebuilt record
                // keeps the previous beam flag, which is false for a new curve, until
                // DoUpdateBeams runs.
                if (curveHasChanged)
                {
                    info = SketchCurvePolylineData.CreateCurvePolylineData(curve, GraphicsSceneContext.TessellationQuality);
                    if (info != null)
                    {
                        info.IsBeam = isBeam;
                        polylineDataTable[curve] = info;
                    }
                    else
                        polylineDataTable.Remove(curve);
                    changed = true;
                }

                // Marking the record visited protects it from the sweep below, and its box joins
                // the overall box.
                if (info != null)
                {
                    this.box += info.Box;
                    info.IsVisited = true;
                }
            }

            // Records left unvisited belong to curves that are no longer children; they are
            // removed and, when tracking is incremental, reported as removed, while visited flags
            // are reset for the next DoUpdate.
            List<ISketchCurve> removedCurves = curvesNeedingVisualUpdate == null ? null : new List<ISketchCurve>();
            using (DictionaryModifier<ISketchCurve, SketchCurvePolylineData> modifier = this.polylineDataTable.GetModifier())
            {
                foreach (KeyValuePair<ISketchCurve, SketchCurvePolylineData> pair in this.polylineDataTable)
                {
                    if (pair.Value.IsVisited == false)
                    {
                        modifier.Remove(pair.Key);
                        if (removedCurves != null)
                            removedCurves.Add(pair.Key);
                        changed = true;
                    }
                    else
                        pair.Value.IsVisited = false;
                }
            }

            // Beams are refreshed after the sweep so only current records are recomputed, and
            // line-style data is updated last so it sees the final table.
            changed |= DoUpdateBeams(beamState);
            changed |= DoLineStyleRenderingDataUpdate(curvesNeedingVisualUpdate, removedCurves);
            renderingUpdateState.Record(parent.Context.Document, beamState, layerState, isEmpty, familyUpdateState);
            layerTable = newLayerTable;
            if (changed)
                updateState++;
        }

        /// <summary>
        /// Callers pass both lists null (full rebuild) or both non-null (incremental); with
        /// unchanged overrides and two empty lists it returns false without touching any entry.
        /// </summary>
        private bool DoLineStyleRenderingDataUpdate(List<ISketchCurve> curvesNeedingVisualUpdate, List<ISketchCurve> removedCurves)
        {
            bool changed = false;
            Dictionary<IHasVisualOverride, IUpdateState> newVisualOverrideUpdateStates;
            LazySet<IHasVisualOverride> deletedOverrides;
            LazySet<IHasVisualOverride> changedOverrides = GetChangedOverrides(out newVisualOverrideUpdateStates, out deletedOverrides, out var visualOverridesUpdateState);
            if (ReferenceEquals(visualOverrideUpdateStates, newVisualOverrideUpdateStates) && curvesNeedingVisualUpdate != null
                && curvesNeedingVisualUpdate.Count == 0 && removedCurves.Count == 0)
            {
                lastVisualOverrideGlobalUpdateState = visualOverridesUpdateState;
                return false;
            }
            // The new override stamps are adopted before entries are refreshed, so the next check
            // compares against them.
            visualOverrideUpdateStates = newVisualOverrideUpdateStates;

            using (DictionaryModifier<LineStyleRenderingKey, SketchLineStyleRenderingData> dm = this.lineStyleRenderingData.GetModifier())
            {
                // An entry whose override was deleted is removed; an entry gets a full Update when
                // the lists are null, when the curve list is empty (only overrides changed), or
                // when its own override changed; otherwise it gets only the changed and removed
                // curves, for example three edited curves plus one removed one.
                foreach (KeyValuePair<LineStyleRenderingKey, SketchLineStyleRenderingData> cur in lineStyleRenderingData)
                {
                    if (cur.Key.VisualOverride != null)
                    {
                        if (deletedOverrides.Contains(cur.Key.VisualOverride))
                        {
                            dm.Remove(cur.Key);
                            continue;
                        }
                    }
                    if (curvesNeedingVisualUpdate == null || curvesNeedingVisualUpdate.Count == 0 ||
                        cur.Key.VisualOverride != null && changedOverrides.Contains(cur.Key.VisualOverride))
                    {
                        cur.Value.Update(this.polylineDataTable);
                        changed = true;
                    }
                    else if (curvesNeedingVisualUpdate.Count > 0 || removedCurves.Count > 0)
                    {
                        cur.Value.UpdateSpecificCurves(this.polylineDataTable, curvesNeedingVisualUpdate, removedCurves);
                        changed = true;
                    }
                }
            }
            lastVisualOverrideGlobalUpdateState = visualOverridesUpdateState;
            return changed;
        }

        /// <summary>
        /// When the global attribute-table stamp is unchanged it returns the current stamp
        /// dictionary and empty sets at once; otherwise it checks each tracked override, copying
        /// the dictionary on the first difference, and returns the original instance when nothing
        /// differed, so callers can use a reference comparison.
        /// </summary>
        LazySet<IHasVisualOverride> GetChangedOverrides(out Dictionary<IHasVisualOverride, IUpdateState> newVisualOverrideUpdateStates, out LazySet<IHasVisualOverride> deletedOverrides, out DefinitionGlobalUpdateState visualOverrideGlobalUpdateState)
        {
            LazySet<IHasVisualOverride> changedOverrides = new LazySet<IHasVisualOverride>();
            newVisualOverrideUpdateStates = null;
            deletedOverrides = new LazySet<IHasVisualOverride>();
            visualOverrideGlobalUpdateState = AttributeTableDef.GlobalUpdateState;
            if (visualOverrideGlobalUpdateState == lastVisualOverrideGlobalUpdateState)
            {
                newVisualOverrideUpdateStates = this.visualOverrideUpdateStates;
                return changedOverrides;
            }

            foreach (KeyValuePair<IHasVisualOverride, IUpdateState> pair in visualOverrideUpdateStates)
            {
                // Only overrides that are evaluations can be detected as deleted; their stamps are
                // dropped from the new dictionary.
                if (pair.Key is IEvaluation && ((IEvaluation)pair.Key).IsDeleted)
                {
                    deletedOverrides.Add(pair.Key);
                    if (newVisualOverrideUpdateStates == null)
                        newVisualOverrideUpdateStates = new Dictionary<IHasVisualOverride, IUpdateState>(visualOverrideUpdateStates);
                    newVisualOverrideUpdateStates.Remove(pair.Key);
                    continue;
                }
                // Don't clean the vis overrides yet since we don't want to reclean in the forthcoming
                // CheckUpdate call.
                IUpdateState updateState = pair.Key.OverrideUpdateState;
                IUpdateState prevUpdateState = pair.Value;
                if (!ReferenceEquals(updateState, prevUpdateState))
                {
                    changedOverrides.Add(pair.Key);
                    if (newVisualOverrideUpdateStates == null)
                        newVisualOverrideUpdateStates = new Dictionary<IHasVisualOverride, IUpdateState>(visualOverrideUpdateStates);
                    newVisualOverrideUpdateStates[pair.Key] = updateState;
                }
            }
            if (newVisualOverrideUpdateStates == null)
                newVisualOverrideUpdateStates = this.visualOverrideUpdateStates;

            return changedOverrides;
        }

        /// <summary>
        /// Recomputes beam flags only when the beam stamp differs from the one recorded by the
        /// previous DoUpdate and the container has a part ancestor; returns true if any record's
        /// flag flipped.
        /// </summary>
        bool DoUpdateBeams(DefinitionGlobalUpdateState beamState)
        {
            if (beamState == renderingUpdateState.LastBeamUpdateState)
                return false;

            IPart part = parent.GetParent<IPart>();
            if (part == null)
                return false;

            bool changed = false;
            foreach (KeyValuePair<ISketchCurve, SketchCurvePolylineData> polyninfo in this.polylineDataTable)
            {
                bool wasBeam = polyninfo.Value.IsBeam;
                polyninfo.Value.IsBeam = CurveFolder.IsBeam(part, polyninfo.Key);
                changed |= polyninfo.Value.IsBeam != wasBeam;
            }
            return changed;
        }

        /// <summary>
        /// Filters the cached records without refreshing them. Construction curves are skipped when
        /// all are hidden or when they are off the construction plane. With forceAll, visibility
        /// ranges are ignored and only curves on the section plane are kept; otherwise only the
        /// ranges apply. As an iterator, its Update calls run at the first MoveNext, not when the
        /// method is called.
        /// </summary>
        public IEnumerable<KeyValuePair<ISketchCurve, SketchCurvePolylineData>> WalkSketchCurves(SectionPlaneInfo sectionInfo, List<Pair<int, int>> curveVisibilityRanges,
                                                                                                bool showConstructionCurvesOffPlane, IPlane masterSketchPlane, bool forceAll)
        {
            bool planarize;
            SectionPlaneInfo construction_info = GetSectionPlaneInfoForFilteringConstructionCurves(showConstructionCurvesOffPlane, masterSketchPlane, this.Parent, out planarize);
            construction_info.Update();

            if (forceAll)
            {
                sectionInfo.Update();
                foreach (KeyValuePair<ISketchCurve, SketchCurvePolylineData> pair in this.polylineDataTable)
                {
                    if (pair.Value.IsConstruction == true &&
                       (planarize || !construction_info.IsCurveOnPlaneNoUpdate(pair.Key)))
                        continue;
                    if (!sectionInfo.IsCurveOnPlaneNoUpdate(pair.Key))
                        continue;
                    yield return pair;
                }
            }
            else
            {
                foreach (KeyValuePair<ISketchCurve, SketchCurvePolylineData> pair in WalkRanges(this.polylineDataTable, curveVisibilityRanges))
                {
                    if (pair.Value.IsConstruction == true && (planarize ||
                                                              !construction_info.IsCurveOnPlaneNoUpdate(pair.Key)))
                        continue;
                    yield return pair;
                }
            }
        }

        /// <summary>
        /// Yields the items whose zero-based positions fall in the inclusive ranges; null ranges
        /// yield everything. For example, ranges (2,3) and (6,6) over eight items yield positions
        /// 2, 3 and 6, then stop. A non-null list must hold at least one range, since ranges[0] is
        /// read at once, and ranges must be ascending with each starting after the previous one
        /// ends; otherwise the position passes the next start and all later items are skipped.
        /// </summary>
        public static IEnumerable<T> WalkRanges<T>(IEnumerable<T> source, List<Pair<int, int>> ranges)
        {
            int n = 0;
            Pair<int, int> currentRange = default(Pair<int, int>);
            int rangeIndex = -1;
            bool rangeStart = false;
            if (ranges != null)
            {
                currentRange = ranges[0];
                rangeIndex = 0;
                rangeStart = currentRange.First > 0;
            }
            foreach (T obj in source)
            {
                // don't give users access to curves outside of the range of visible curves
                if (ranges != null && rangeStart)
                {
                    if (n == currentRange.First)
                        rangeStart = false;
                    else
                    {
                        n++;
                        continue;
                    }
                }

                yield return obj;

                // After the last range's end the walk stops without reading the rest of the
                // source.
                if (ranges != null && n == currentRange.Second)
                {
                    // found the end of the current range
                    if (rangeIndex == ranges.Count - 1)
                        // this is the last range -> done
                        break;

                    // move on to the next range
                    ++rangeIndex;
                    currentRange = ranges[rangeIndex];
                    // remember to stop ignoring the curves at the start of this range
                    rangeStart = true;
                }

                ++n;
            }
        }

        /// <summary>
        /// Transforms each cached record's box rather than its polyline, so the result covers the
        /// transformed boxes of the visible curves.
        /// </summary>
        public Box GetVisibileBoundingBox(List<Pair<int, int>> curveVisibilityRanges, Matrix trans)
        {
            Box box = Box.Empty;
            CheckUpdate();
            foreach (KeyValuePair<ISketchCurve, SketchCurvePolylineData> pair in WalkRanges(this.polylineDataTable, curveVisibilityRanges))
                box += trans * pair.Value.Box;
            return box;
        }

        /// <summary>
        /// Stores the stamps recorded at the last update and answers whether the cache is stale;
        /// CheckUpdate uses it both to trigger a full rebuild and to ask for an override-only
        /// check.
        /// </summary>
        private class RenderingUpdateState
        {
            /// <summary>
            /// Invalid is the default value, present before the first Record and after Invalidate,
            /// and forces a refresh.
            /// </summary>
            private enum EmptyState : byte
            {
                Invalid = 0,  // nothing is recorded.
                Empty = 1,
                NonEmpty = 2,
            }

            SessionCore.SessionUpdateState lastSessionUpdateState;
            ObjectId lastDocumentUpdateState;
            int lastTessellationQuality;
            DefinitionGlobalUpdateState lastBeamUpdateState;
            DefinitionGlobalUpdateState lastLayerUpdateState;
            ObjectId lastFamilyUpdateState;
            bool wasComplete;
            EmptyState emptyState;

            public int LastTesselationQuality
            {
                get { return this.lastTessellationQuality; }
            }

            public DefinitionGlobalUpdateState LastBeamUpdateState
            {
                get { return this.lastBeamUpdateState; }
            }

            /// <summary>
            /// With no document the global definition stamps are used; otherwise the document's
            /// stamps for the beam and layer keys.
            /// </summary>
            internal static void GetGlobalUpdateStates(IDocument doc, bool isImplicit, out DefinitionGlobalUpdateState beamState, out DefinitionGlobalUpdateState layerState)
            {
                if (isImplicit)
                {
                    if (doc == null)
                    {
                        beamState = BeamDef.GlobalUpdateState;
                        layerState = LayerDef.GlobalUpdateState;
                    }
                    else
                    {
                        doc.TryGetDefinitionGlobalUpdateState(BeamDef.GlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.Normal, out beamState);
                        doc.TryGetDefinitionGlobalUpdateState(LayerDef.GlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.Normal, out layerState);
                    }
                }
                else
                {
                    if (doc == null)
                    {
                        beamState = BeamDef.GlobalUpdateState;
                        layerState = LayerDef.GlobalUpdateState;
                    }
                    else
                    {
                        doc.TryGetDefinitionGlobalUpdateState(BeamDef.GlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.Normal, out beamState);
                        doc.TryGetDefinitionGlobalUpdateState(LayerDef.GlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.Normal, out layerState);
                    }
                }
            }

            /// <summary>
            /// Called at the end of every DoUpdate; it captures the session, document, tessellation
            /// quality and completeness as of this moment, together with the stamps passed in.
            /// </summary>
            public void Record(IDocument masterDocument, DefinitionGlobalUpdateState beamUpdateState, DefinitionGlobalUpdateState layerUpdateState, bool isEmpty,
                               ObjectId familyUpdateState)
            {
                lastSessionUpdateState = Session.Current.CurrentSessionUpdateState;
                lastDocumentUpdateState = masterDocument.UpdateState;
                lastTessellationQuality = GraphicsSceneContext.TessellationQuality;
                lastBeamUpdateState = beamUpdateState;
                lastLayerUpdateState = layerUpdateState;
                wasComplete = masterDocument.IsComplete;
                emptyState = isEmpty ? EmptyState.Empty : EmptyState.NonEmpty;
                lastFamilyUpdateState = familyUpdateState;
            }

            /// <summary>
            /// Checks run in order. A tessellation change is stale. A document becoming complete
            /// since the last record is stale. An unchanged session stamp with no running command
            /// is fresh. Otherwise implicit containers and invalid records are stale. A changed
            /// document stamp is stale when the beam or family stamp changed, or the layer stamp
            /// for a non-empty container. Every fresh path after the quick one asks for an override
            /// check and records the session stamp; the document stamp is not recorded, so the
            /// global checks repeat until the next DoUpdate.
            /// </summary>
            public bool IsOutOfDateWith(ISketchCurveContainer sketch, MasterSketchRenderingData renderingData, out bool checkVisualOverrides)
            {
                checkVisualOverrides = false;
                if (lastTessellationQuality != GraphicsSceneContext.TessellationQuality)
                    return true;

                IDocument doc = null;
                if (!wasComplete)
                {
                    doc = sketch.Context.Document;
                    if (doc.IsComplete)
                    {
                        return true;
                    }
                }

                SessionCore.SessionUpdateState sessionState = Session.Current.CurrentSessionUpdateState;
                if (lastSessionUpdateState == sessionState && (Session.Current as SessionCore.ISessionCore).CurrentCommand == null)
                    return false;
                if (sketch.IsImplicit)
                    return true;

                if (emptyState == EmptyState.Invalid)
                    return true;
                if (doc == null)
                    doc = sketch.Context.Document;
                if (doc.UpdateState != lastDocumentUpdateState)
                {
                    DefinitionGlobalUpdateState beamState;
                    DefinitionGlobalUpdateState layerState;
                    GetGlobalUpdateStates(doc, false, out beamState, out layerState);
                    if (beamState != lastBeamUpdateState)
                        return true;

                    if (sketch.Definition.Family.UpdateState != lastFamilyUpdateState)
                        return true;

                    if (emptyState == EmptyState.NonEmpty && layerState != lastLayerUpdateState)
                        return true;
                    checkVisualOverrides = true;
                    lastSessionUpdateState = sessionState;
                    return false;
                }
                checkVisualOverrides = true;
                lastSessionUpdateState = sessionState;
                return false;
            }

            /// <summary>
            /// Tessellation quality and document completeness are left as they were; clearing the
            /// other stamps and the empty state makes the next check report staleness once it gets
            /// past the quick session test.
            /// </summary>
            public void Invalidate()
            {
                this.lastSessionUpdateState = SessionCore.SessionUpdateState.Empty;
                this.lastDocumentUpdateState = ObjectId.Empty;
                this.lastLayerUpdateState = DefinitionGlobalUpdateState.Empty;
                this.lastBeamUpdateState = DefinitionGlobalUpdateState.Empty;
                this.emptyState = EmptyState.Invalid;
                this.lastFamilyUpdateState = ObjectId.Empty;
            }
        }

        /// <summary>
        /// Builds a single highlight for large selections: only with more than 200 selected items
        /// and line weights disabled does it produce graphics; otherwise it returns null.
        /// </summary>
        public class SelectedGraphicsHelper : IBuildSelectedGraphics
        {
            public ISelectedGraphics BuildGraphics(Dictionary<IEvaluation, SelectionType> evals, IEvaluation preselection, GraphicsScene scene)
            {
                return this.BuildGraphicsInternal(evals, preselection, scene);
            }

            unsafe ISelectedGraphics BuildGraphicsInternal(Dictionary<IEvaluation, SelectionType> evals, IEvaluation preselection, GraphicsScene scene)
            {
                Matrix rootTransform = Matrix.Identity;
                SelectedGraphics gfx = null;

                IHasVisualOverride visualOverrides = scene.VisualOverrides;

                // Without line weights every edge becomes exactly two vertices, so a first pass
                // can count the vertices needed before anything is written.
                if (evals.Count > 200 && !scene.IsLineWeightEnabled)
                {
                    // we can do an optimized drawing scheme since we can count
                    // the number of vertices neccessary

                    // special case for selecting too many curves
                    int vertices = 0;
                    // First pass: sums two vertices per edge of every line-style polyline of the
                    // visible selected curves; a polyline of n points adds 2 × (n − 1).
                    foreach (KeyValuePair<IEvaluation, SelectionType> kvp in evals)
                    {
                        ISketchCurve curve = kvp.Key as ISketchCurve;
                        if (AppearanceHelper.IsVisible(curve, visualOverrides) == false)
                            continue;
                        ISketchCurveContainer parent = curve.Parent;
                        RenderSketchItem item;
                        if (!scene.TryGetSketchItem(parent, out item))
                            continue;

                        // Line-style data is keyed by master curves, so occurrences are mapped to
                        // their master before the lookup.
                        ISketchCurve master = Occurrence.GetMaster<ISketchCurve>(curve);

                        ObjectLineStyleData data = null;
                        // Entries with pending graphics take their data from the shared pending
                        // table; others use committed per-curve data, and curves without data are
                        // skipped.
                        if (item.sketchLineStyleRenderingData.pendingGraphics == true)
                        {
                            Pair<Dictionary<ISketchCurve, ObjectLineStyleData>, SketchGraphics> pendingData;
                            if (SketchLineStyleRenderingData.PendingSketchLineStyleRenderingData.TryGetValue(item.sketchLineStyleRenderingData, out pendingData))
                                data = pendingData.First[master];
                        }
                        else if (item.sketchLineStyleRenderingData.CurveLineStyleData.Count > 0)
                        {
                            data = item.sketchLineStyleRenderingData.CurveLineStyleData[master];
                        }
                        if (data == null)
                            continue;


                        foreach (ICollection<Point3D[]> renderings in data.GetLineStyleRendering(false, null, null))
                        {
                            foreach (Point3D[] points in renderings)
                            {
                                vertices += 2 * (points.Length - 1);
                            }
                        }
                    }

                    if (vertices > 0)
                    {
                        bool first = true;
                        List<VertexBuffer> vbList;
                        int totalVertices = 0;
                        int vertexCount = 0;
                        int vertBufStart = 0;

                        Device device = Gx.Device;
                        vbList = new List<VertexBuffer>();

                        // make sure we don't exceed the D3DHelper.GraphicsBuffer on the CPU side or the GPU side
                        int maxIndices = D3DHelper.IndexBuffer.Length - 2;
                        int maxVertices = D3DHelper.GraphicsBuffer.Size / CustomVertex.PositionColoredTextured.StrideSize - 2;

                        // Vertices are written into the shared staging buffer through this pointer
                        // and copied into a new vertex buffer whenever a cap is passed.
                        CustomVertex.PositionColoredTextured* gpuVertex = (CustomVertex.PositionColoredTextured*)D3DHelper.GraphicsBuffer.Data;

                        foreach (KeyValuePair<IEvaluation, SelectionType> kvp in evals)
                        {
                            ISketchCurve curve = kvp.Key as ISketchCurve;
                            if (AppearanceHelper.IsVisible(curve, visualOverrides) == false)
                                continue;
                            ISketchCurveContainer parent = curve.Parent;
                            RenderSketchItem item;
                            if (!scene.TryGetSketchItem(parent, out item))
                                continue;

                            // Occurrence curves are drawn at their transform from master; the root
                            // transform comes from the first such curve, and only when its root
                            // instance is an abstract view, since the flag is cleared either way.
                            ITransformOcc transformCurve = curve as ITransformOcc;
                            Matrix transform = Matrix.Identity;
                            ISketchCurve master = curve;
                            if (transformCurve != null)
                            {
                                if (first)
                                {
                                    if (transformCurve.RootInstance is IAbstractView)
                                        rootTransform = transformCurve.RootInstance.Transform;
                                    first = false;
                                }
                                transform = transformCurve.TransformFromMaster;
                                master = Occurrence.GetMaster<ISketchCurve>(curve);
                            }

                            ObjectLineStyleData data = null;
                            if (item.sketchLineStyleRenderingData.pendingGraphics == true)
                            {
                                Pair<Dictionary<ISketchCurve, ObjectLineStyleData>, SketchGraphics> pendingData;
                                if (SketchLineStyleRenderingData.PendingSketchLineStyleRenderingData.TryGetValue(item.sketchLineStyleRenderingData, out pendingData))
                                    data = pendingData.First[master];
                            }
                            else if (item.sketchLineStyleRenderingData.CurveLineStyleData.Count > 0)
                            {
                                data = item.sketchLineStyleRenderingData.CurveLineStyleData[master];
                            }
                            if (data == null)
                                continue;

                            // Highlight color: lightness set to 0.5, near-gray colors (saturation
                            // below 0.0001) get hue 120, others saturation 0.75, and alpha is set
                            // to 100 out of 255.
                            ColorHls color = (ColorHls)data.Color;
                            color.Light = 0.5f;
                            if (color.Saturation < 0.0001f)
                                color.Hue = 120.0f;
                            else
                                color.Saturation = 0.75f;

                            Color drawingColor = Color.FromArgb(100, (Color)color);
                            unchecked
                            {
                                // Enough to say that we are selected
                                int drawingColorAsInt = (int)drawingColor.ToArgb();

                                foreach (ICollection<Point3D[]> renderings in data.GetLineStyleRendering(false, null, null))
                                {
                                    foreach (Point3D[] points in renderings)
                                    {
                                        // The first edge of each polyline gets v coordinates 9 and
                                        // 10; after it, uextra is zeroed, so later edges get −1
                                        // and 0.
                                        float uextra = 10.0f;

                                        // just do a point (assumes a 3 pixel square)
                                        if (points.Length == 1)
                                        {
                                            // draw as a two point line so we can specify the length.
                                            if (totalVertices > maxVertices ||
                                                vertexCount > maxIndices)
                                            {
                                                // upload the vertex data to the card
                                                VertexBuffer vb = device.CreateVertexBuffer(totalVertices * CustomVertex.PositionColoredTextured.StrideSize, Usage.WriteOnly);
                                                vb.Lock(vb.Size, 0).Write(D3DHelper.GraphicsBuffer, vb.Size);
                                                vb.Unlock();
                                                vbList.Add(vb);
                                                // reset the counters
                                                totalVertices = 0;
                                                vertexCount = 0;
                                            }

                                            Point3D pt = transform * points[0];
                                            float voffset = -1.0f;

                                            // two vertices - for the two end points of the line
                                            CustomVertex.PositionColoredTextured edge1 = new CustomVertex.PositionColoredTextured(pt.X,
                                                                                                                                 pt.Y,
                                                                                                                                 pt.Z,
                                                                                                                                 drawingColorAsInt,
                                                                                                                                 3.0f,
                                                                                                                                 voffset++ + uextra);
                                            CustomVertex.PositionColoredTextured edge2 = new CustomVertex.PositionColoredTextured(pt.X,
                                                                                                                                 pt.Y,
                                                                                                                                 pt.Z,
                                                                                                                                 drawingColorAsInt,
                                                                                                                                 3.0f,
                                                                                                                                 voffset++ + uextra);

                                            gpuVertex[totalVertices++] = edge1;
                                            gpuVertex[totalVertices++] = edge2;
                                            vertexCount += 2;
                                            // Unlike the per-buffer counters, this total is never
                                            // reset, and it becomes the vertex count of the
                                            // rendering run.
                                            vertBufStart += 2;
                                        }
                                        else
                                        {
                                            // Each edge is written as its own two-vertex pair from
                                            // previous to current point, so n points produce n − 1
                                            // independent segments.
                                            Point3D previous = transform * points[0];

                                            for (int i = 1; i < points.Length; ++i)
                                            {
                                                // Upload when we are getting close to overflowing the vertex and index buffers
                                                if (totalVertices > maxVertices ||
                                                    vertexCount > maxIndices)
                                                {
                                                    // upload the vertex data to the card
                                                    VertexBuffer vb = device.CreateVertexBuffer(totalVertices * CustomVertex.PositionColoredTextured.StrideSize, Usage.WriteOnly);
                                                    vb.Lock(vb.Size, 0).Write(D3DHelper.GraphicsBuffer, vb.Size);
                                                    vb.Unlock();
                                                    vbList.Add(vb);
                                                    // reset the counters
                                                    totalVertices = 0;
                                                    vertexCount = 0;
                                                }
                                                Point3D current = transform * points[i];

                                                float voffset = -1.0f;
                                                // two vertices per edge for drawing in a non-shared vertex buffer
                                                CustomVertex.PositionColoredTextured edge1 = new CustomVertex.PositionColoredTextured(previous.X,
                                                                                                                                     previous.Y,
                                                                                                                                     previous.Z,
                                                                                                                                     drawingColorAsInt,
                                                                                                                                     3.0f,
                                                                                                                                     voffset++ + uextra);
                                                CustomVertex.PositionColoredTextured edge2 = new CustomVertex.PositionColoredTextured(current.X,
                                                                                                                                     current.Y,
                                                                                                                                     current.Z,
                                                                                                                                     drawingColorAsInt,
                                                                                                                                     3.0f,
                                                                                                                                     voffset++ + uextra);

                                                gpuVertex[totalVertices++] = edge1;
                                                gpuVertex[totalVertices++] = edge2;

                                                previous = current;
                                                vertexCount += 2;
                                                vertBufStart += 2;
                                                uextra = 0.0f;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        {
                            // Uploads the last partly filled batch; without this, vertices written
                            // after the final flush would never be drawn.
                            if (vertexCount > 0)
                            {
                                VertexBuffer vb = device.CreateVertexBuffer(totalVertices * CustomVertex.PositionColoredTextured.StrideSize, Usage.WriteOnly);
                                vb.Lock(vb.Size, 0).Write(D3DHelper.GraphicsBuffer, vb.Size);
                                vb.Unlock();
                                vbList.Add(vb);
                            }
                        }

                        // The run covers all vertices across every buffer, starting at zero.
                        gfx = new SelectedGraphics(rootTransform);

                        gfx.dxRun = new RenderingRun(0, 0, vertBufStart);
                        gfx.dxVertex = new VertexBuffer[vbList.Count];
                        vbList.CopyTo(gfx.dxVertex);
                        return gfx;
                    }
                    else
                    {
                        // With nothing to draw, the result holds no buffers, so Draw does nothing.
                        return new SelectedGraphics(Matrix.Identity);
                    }
                }
                return gfx;
            }
        }

        /// <summary>
        /// Owns the vertex buffers built by SelectedGraphicsHelper and releases them in Dispose.
        /// </summary>
        public class SelectedGraphics : ISelectedGraphics, IDisposable
        {
            internal RenderingRun dxRun;
            internal VertexBuffer[] dxVertex;
            internal Matrix rootTransform = Matrix.Identity;

            internal SelectedGraphics(Matrix rootTransform)
            {
                this.rootTransform = rootTransform;
            }

            /// <summary>
            /// Reports true when the first buffer was disposed, so the caller can rebuild; the
            /// setter ignores its value.
            /// </summary>
            public bool NeedUpdate
            {
                get
                {
                    return (dxVertex != null && dxVertex[0].IsDisposed);
                }
                set
                {
                }
            }

            /// <summary>
            /// During a mouse drag with a non-identity drag transform, applies the drag in the root
            /// instance's frame (root × drag × root inverse) and pops it afterwards; the previous
            /// shader program is restored after drawing.
            /// </summary>
            public void Draw(GraphicsScene scene, Dictionary<IEvaluation, SelectionType> evals, IEvaluation preselection)
            {
                if (dxVertex != null)
                {
                    if (GraphicsSceneContext.IsMouseDrag && !GraphicsSceneContext.DragTransform.IsIdentity)
                    {
                        scene.PushTransform();
                        scene.AddTransform(this.rootTransform * GraphicsSceneContext.DragTransform *
                                           this.rootTransform.Inverse);
                    }
                    Gx.Device.BeginDrawCurves(false, false);
                    EffectHandle prevProgram = Gx.Device.SetProgram(Device.ShaderLine3);
                    Gx.Device.SetLineColorLSA(new Vector4(1.0f, 1.0f, 0.0f, 1.0f));
                    Gx.Device.SetLineWidth(0.0f);
                    Gx.Device.BeginProgram();
                    Gx.Device.DrawCurves(dxRun, dxVertex, CustomVertex.PositionColoredTextured.StrideSize);
                    Gx.Device.EndProgram();
                    Gx.Device.SetProgram(prevProgram);
                    if (GraphicsSceneContext.IsMouseDrag && !GraphicsSceneContext.DragTransform.IsIdentity)
                    {
                        scene.PopTransform();
                    }
                }
            }

            /// <summary>
            /// Nulling the array after disposal makes a second Dispose and any later Draw do
            /// nothing, and NeedUpdate then reports false.
            /// </summary>
            public void Dispose()
            {
                if (this.dxVertex != null)
                {
                    foreach (VertexBuffer vertexBuffer in this.dxVertex)
                    {
                        vertexBuffer.Dispose();
                    }
                    this.dxVertex = null;
                }
            }
        }
    }
}
