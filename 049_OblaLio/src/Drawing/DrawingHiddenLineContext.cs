/*
 * Specializes hidden-line rendering for one drawing view on a sheet. It maps the view into sheet
 * coordinates and adds cross-section and total-section geometry to the scene before hidden-line
 * removal. After removal it turns detail-view or broken-view clipping surfaces into projected
 * clipping edges, which it appends to the result as one extra body. StartUpdate and EndUpdate
 * bracket a window in which the total section plane is computed once and reused. Update stores a
 * snapshot of the view's rendering state, and IsValid and NeedsUpdate compare it with a fresh one;
 * the clipping-edge style, weights and extent live in inherited fields that are seeded lazily and
 * rechecked in IsTransformOrQualityChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Hidden-line context tied to a single drawing view, which supplies the sheet transform,
    /// detail settings, section data and clipping regions used by the overrides below.
    /// </summary>
    public class DrawingHiddenLineContext : HiddenLineContext
    {
        private IDrawingView view;
        /// <summary>
        /// Snapshot of the view's rendering state, taken at the end of each Update; until the first
        /// Update it holds the type's default value.
        /// </summary>
        private RenderingUpdateState formerRenderingUpdateState;
        /// <summary>
        /// True only between StartUpdate and EndUpdate; it decides whether CurrentTotalSectionPlane
        /// may store what it computes.
        /// </summary>
        private bool inUpdate;
        /// <summary>
        /// Total section plane kept during one update; sectionPlaneCached tells a stored null apart
        /// from "not yet computed".
        /// </summary>
        private IPlane cachedCurrentSectionPlane;
        private bool sectionPlaneCached;

        public DrawingHiddenLineContext(IDrawingView view) => this.view = view;

        public override IAbstractView View => view;

        /// <summary>
        /// Post-processed output goes to the default layer of the presentation that belongs to this
        /// view.
        /// </summary>
        public override ILayer PostProcessingLayer => Presentation.GetPresentation(view).DefaultLayer;

        /// <summary>
        /// The view's sheet transform serves as the model transform, so the view transform below
        /// can stay the identity.
        /// </summary>
        public override Matrix ModelTransform => view.TransformToSheet;

        public override Matrix ViewTransform => Matrix.Identity;

        public override IDetailSettings DetailSettings => DetailSettingsHelper.GetSettings(view);
		
        /// <summary>
        /// While an update is running, the first access asks DrawingViewRenderingHelper for the
        /// plane and later accesses in the same update reuse it. Outside an update the plane is
        /// recomputed on every access, because nothing would clear a stored value.
        /// </summary>
        private IPlane CurrentTotalSectionPlane
        {
            get
            {
                if (sectionPlaneCached)
                {
                    return cachedCurrentSectionPlane;
                }

                IPlane plane = DrawingViewRenderingHelper.GetCurrentTotalSectionPlane(view);
                if (inUpdate)
                {
                    // The flag is set as well as the value, so a null plane is also cached and not
                    // looked up again in this update.
                    sectionPlaneCached = true;
                    cachedCurrentSectionPlane = plane;
                }

                return plane;
            }
        }

        private ICrossSectionInfo CrossSectionInfo => DrawingViewRenderingHelper.GetCrossSectionInfo(view);

        /// <summary>
        /// A fresh snapshot is built on each access, so every comparison reflects the view as it is
        /// at that moment.
        /// </summary>
        private RenderingUpdateState CurrentRenderingUpdateState => new RenderingUpdateState(view);

        private bool ViewSpecificGeometryNeedsUpdate
        {
            // Compares the snapshot stored by the last Update with the current one; any difference
            // marks the cross-section or clipping geometry as stale.
            get { return formerRenderingUpdateState != CurrentRenderingUpdateState; }
        }

        public override string ClipEdgesSetting
        {
            // Views with broken-view cuts take the broken-view clipping edge type; all other views
            // take the detail-view clipping edge type.
            get { return view.HasBrokenViewCuts ? UserDetailSettings.BrokenViewClippingEdgesType : UserDetailSettings.DetailViewClippingEdges; }
        }

        public override Color ClipEdgesColor
        {
            get { return view.HasBrokenViewCuts ? DetailSettings.BrokenViewClippedEdgesColor : DetailSettings.DetailViewClippedEdgesColor; }
        }

        /// <summary>
        /// Length by which clipping edges are extended at both ends; it is zero without broken-view
        /// cuts, so detail-view clipping edges get no extensions.
        /// </summary>
        double ClipEdgesExtent
        {
            get { return view.HasBrokenViewCuts ? DetailSettings.DefaultBrokenViewClippedEdgeExtent : 0.0; }
        }

        /// <summary>
        /// Returns true when a rerender with hidden-line removal is needed. It first defers to the
        /// base check. It then compares the cached clip-edge line style, the three line weights and
        /// the extent with the current detail settings, but only when the document is complete and
        /// all three line style assignments can be found.
        /// </summary>
        protected override bool IsTransformOrQualityChanged(RenderingModeQualityFlags requiredQuality)
        {
            if (base.IsTransformOrQualityChanged(requiredQuality))
            {
				return true;
            }

            IDocument doc = null;
            var docView = View;
            if (docView != null)
            {
                doc = docView.Document;
            }
            if (doc != null
                && doc.IsComplete
                && DetailSettings.TryGetLineStyleAssignment(ClipEdgesSetting, out var ss)
                && DetailSettings.TryGetLineStyleAssignment(UserDetailSettings.DrawingHiddenEdgesType, out var hh)
                && DetailSettings.TryGetLineStyleAssignment(UserDetailSettings.DrawingVisibleEdgesType, out var vv)
                )
            {
                SystemLineStyleId lineStyleID = (SystemLineStyleId)ss.GetLineStyleId();
                // A null cached style counts as changed, so the first complete pass always
                // refreshes the cache.
                bool style = detailViewClippedEdgesLineStyle == null || detailViewClippedEdgesLineStyle.Type != lineStyleID.Type;
                // Each weight is compared after GetLGWeight converts it, so the comparison uses
                // the same units that are stored.
                bool weight = partialClippingLineWeight == null || partialClippingLineWeight.Value != GetLGWeight(ss.LineWeight);
                weight = weight || hiddenEdgesLineWeight == null || hiddenEdgesLineWeight.Value != GetLGWeight(hh.LineWeight);
                weight = weight || visibleEdgesLineWeight == null || visibleEdgesLineWeight.Value != GetLGWeight(vv.LineWeight);
                var ext = ClipEdgesExtent;
                var extn = partialClippingExtent == null || partialClippingExtent.Value != ext;
                // Any difference discards the current DX rendering and refreshes all cached values
                // together, so the cache never mixes old and new settings.
                if (style || weight || extn)
                {
                    DisposeDxRendering();
                    // This must be read before the cached style is overwritten on the next line. A
                    // null cached style counts as not "not solid".
                    bool wasNotSolidBefore = detailViewClippedEdgesLineStyle != null && detailViewClippedEdgesLineStyle != SystemLineStyleId.SystemSolidId;
                    detailViewClippedEdgesLineStyle = lineStyleID;
                    partialClippingLineWeight = GetLGWeight(ss.LineWeight);
                    hiddenEdgesLineWeight = GetLGWeight(hh.LineWeight);
                    visibleEdgesLineWeight = GetLGWeight(vv.LineWeight);
                    partialClippingExtent = ext;
                    // Pure weight changes fall through to return false after the refresh; only
                    // extent and some style changes ask for a new hidden-line pass.
                    if (extn)
                    {
                        return true; //else GL does not update
                    }
                    if (style)
                    {
                        // From solid or unset to a non-solid style gives true. Solid to dashed:
                        // wasNotSolidBefore is false and the new style is not solid, so the method
                        // returns true. Dashed to dotted: wasNotSolidBefore is true, so it returns
                        // false.
                        if (lineStyleID == SystemLineStyleId.SystemSolidId || wasNotSolidBefore)
                        {
                            return false; // normal GL update, no HLR, coz' the DRAWING VIEW HLR is valid
                        }

                        return true;
                    }
                }
            }
            return false;
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void DebugCheckLinestyleIsUpToDate()
        {
            LineStyleAssignmentPair ss;
            if (!DetailSettings.TryGetLineStyleAssignment(ClipEdgesSetting, out ss))
            {
                return;
            }

            _ = detailViewClippedEdgesLineStyle;
        }

        /// <summary>
        /// Always returns true. On first use it also seeds the cached clip-edge style, weights and
        /// extent when all three line style assignments exist, so that IsTransformOrQualityChanged
        /// has values to compare against.
        /// </summary>
        protected override bool NeedsDetailViewClippingInformation(IList<MasterNominalBodyWithTransformation> sceneHlr, bool isRenderListComplete)
        {
            if (detailViewClippedEdgesLineStyle == null)
            {
                LineStyleAssignmentPair ss;
                LineStyleAssignmentPair hh;
                LineStyleAssignmentPair vv;
                if (DetailSettings.TryGetLineStyleAssignment(ClipEdgesSetting, out ss)
                    && DetailSettings.TryGetLineStyleAssignment(UserDetailSettings.DrawingHiddenEdgesType, out hh)
                    && DetailSettings.TryGetLineStyleAssignment(UserDetailSettings.DrawingVisibleEdgesType, out vv)
                    )
                {
                    detailViewClippedEdgesLineStyle = (SystemLineStyleId)ss.GetLineStyleId();
                    partialClippingLineWeight = GetLGWeight(ss.LineWeight);
                    hiddenEdgesLineWeight = GetLGWeight(hh.LineWeight);
                    visibleEdgesLineWeight = GetLGWeight(vv.LineWeight);
                    partialClippingExtent = ClipEdgesExtent;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds a view-state check to the base validity, so the context is invalid as soon as the
        /// view's rendering state differs from the snapshot taken at the last Update.
        /// </summary>
        public override bool IsValid()
        {
            if (!base.IsValid())
            {
                return false;
            }

            if (ViewSpecificGeometryNeedsUpdate)
            {
                return false;
            }

            return true;
        }

        protected override PersistentId PersistentId => ((IAbstractView)view).PersistentId;

        /// <summary>
        /// Requests an update when the base does, or when the view-specific rendering state has
        /// changed since the last Update.
        /// </summary>
        protected override bool NeedsUpdate(IList<MasterNominalBodyWithTransformation> sceneHLR)
        {
            if (base.NeedsUpdate(sceneHLR))
            {
                return true;
            }

            if (ViewSpecificGeometryNeedsUpdate)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The base update always runs with hidden-line result projection turned off, whatever the
        /// caller passes. The snapshot is taken only after the base update returns, so an update
        /// that throws leaves the geometry marked as stale.
        /// </summary>
        public override void Update(RenderList renderList, RenderingModeQualityFlags requiredQuality, GraphicsScene scene, bool projectHlrResults)
        {
            base.Update(renderList, requiredQuality, scene, false);

            formerRenderingUpdateState = CurrentRenderingUpdateState;
        }

        /// <summary>
        /// Gets the detail view clipping region for the view.
        /// </summary>
        /// <param name="view">The view from which the detail view clipping region is to be obtained</param>
        /// <param name="region">the detail view clipping region if able to get one</param>
        /// <returns>true if region found where its boundary curve is of a supported type, false otherwise</returns>
        static bool GetDetailViewClippingRegion(IDrawingView view, out IViewRegion region)
        {
            if (!view.TryGetOuterRegion(out region))
            {
                return false;
            }

            // A region without a boundary curve does not count; TryGetHelper.Failed then supplies
            // both the result and the out value.
            return region.BoundaryCurve != null || TryGetHelper.Failed(out region);
        }

        /// <summary>
        /// Runs the base scene computation first and then applies the drawing view's cross sections
        /// and total section to its output. The clipping surface dictionary that the base returns
        /// is replaced by the one from DrawingViewRenderingHelper.
        /// </summary>
        protected override IList<MasterNominalBodyWithTransformation> ComputeSceneSpecificGeometry(IList<MasterNominalBodyWithTransformation> sceneHLR, Matrix modelTransRotationElement, Matrix sceneTransRotationElement, Stack<IDisposable> itemsToDispose, ModelerTransaction transaction, bool wantDetailViewClippingSurface, out bool anyThreads, out IDictionary<ITrimmedCurve, ISurface> detailViewClippingSurface)
        {
            // This runs before any geometry is computed, so the view's clipping trajectory data
            // already exists when the helpers below use it.
            ViewRegionHelper.PrecomputeSomeDrawingViewClippingTrajectoryDataToAvoidGraphicsCrash(view);

            // compute our view specific geometry after applying cross sections and total cross sections
            var retParts = base.ComputeSceneSpecificGeometry(sceneHLR, modelTransRotationElement, sceneTransRotationElement, itemsToDispose, transaction, wantDetailViewClippingSurface, out anyThreads, out detailViewClippingSurface);

            // Disposables created by the helper go into a local list and are then pushed onto the
            // caller's stack. That way they stay alive through hidden-line removal and are
            // released with the caller's other items.
            var itemsToAddToCleanUpAfterHlr = new List<IDisposable>();
            var retVal = DrawingViewRenderingHelper.ComputeSceneSpecificGeometry(view,
                CrossSectionInfo,
                CurrentTotalSectionPlane,
                retParts,
                modelTransRotationElement,
                itemsToAddToCleanUpAfterHlr,
                wantDetailViewClippingSurface,
                out detailViewClippingSurface
            );
            foreach (var item in itemsToAddToCleanUpAfterHlr)
            {
                itemsToDispose.Push(item);
            }

            return retVal;
        }

        /// <summary>
        /// Computes the projected clipping edges from the projected clipping surfaces of the zoomed detail view of the given view.
        /// </summary>
        /// <param name="extent">
        /// The maximum amount of extension to give to each end of the clipping edge
        /// </param>
        /// <param name="quality">
        /// The rendering polyline accuracy to use when preparing the rendering.
        /// </param>
        /// <param name="plane">
        /// Derived from the plane of the detail view.
        /// </param>
        /// <param name="detailViewClippingSurface">
        /// Derived from the view - the detail view clipping surface.
        /// </param>
        /// <param name="viewOrientTrans">
        /// The transformation to apply to points before projecting onto plane.
        /// </param>
        /// <param name="outputDetailViewRendering">
        /// If the view has a clip, this parameter will be filled in with the projected clipping surfaces. Each item in the
        /// collection represents a single continuous curve.
        /// </param>
        /// <param name="clippingCurvesResult">
        /// Receives the clipping curves, including the extensions at their ends.
        /// </param>
        public static void ProcessDetailViewClippedEdges(double extent, PolylineAccuracy quality,
                                  IPlane plane,
                                  IDictionary<ITrimmedCurve, ISurface> detailViewClippingSurface,
                                  Matrix viewOrientTrans,
                                  out ICollection<Point3D[]> outputDetailViewRendering,
                                  out ICollection<ITrimmedCurve> clippingCurvesResult
                                 )
        {
            // Both outputs start as shared empty collections, so an early return or a run with no
            // composite curves still gives non-null results.
            outputDetailViewRendering = EmptyCollection<Point3D[]>.Default;
            clippingCurvesResult = EmptyCollection<ITrimmedCurve>.Default;

            if (detailViewClippingSurface == null)
            {
                return;
            }

            // Groups the clipping curves by the surface they lie on, after bringing each curve
            // into view orientation.
            var curvesBySurface = new MultiValueDictionary<ISurface, ITrimmedCurve>();
            foreach (var item in detailViewClippingSurface)
            {
                var origCurve = item.Key;
                if (origCurve == null)
                {
                    continue;
                }
                var origCurveStay = origCurve;

                // Spline curves are rebuilt from their B-spline data and keep the original
                // interval. Ellipses and circles are converted to splines within LengthAccuracy
                // and wrapped untrimmed. All other curve types pass through unchanged.
                if (origCurveStay is ITrimmedCurve tc && origCurveStay.GetCurve<OblaLio.Geometry.ISpline>() != null)
                {
                    var byData = SplineCurve.Create(((ISpline)tc.Curve).GetBSplineData());
                    if (byData != null)
                    {
                        origCurveStay = TrimmedCurve.Create(byData, origCurveStay.Interval);
                    }
                }
                else if (origCurveStay is ITrimmedCurve tc2 && origCurveStay.GetCurve<OblaLio.Geometry.IEllipse>() != null)
                {
                    var spl = DefaultModeler.Modeler.ConvertToSpline(tc2, true, Accuracy.LengthAccuracy);
                    if (spl != null)
                    {
                        origCurveStay = TrimmedCurve.Create(spl);
                    }
                }
                else if (origCurveStay is ITrimmedCurve tc3 && origCurveStay.GetCurve<OblaLio.Geometry.ICircle>() != null)
                {
                    var spl = DefaultModeler.Modeler.ConvertToSpline(tc3, true, Accuracy.LengthAccuracy);
                    if (spl != null)
                    {
                        origCurveStay = TrimmedCurve.Create(spl);
                    }
                }

                if (origCurveStay != null)
                {
                    var orientedCurve = TrimmedCurve.Create(origCurveStay, viewOrientTrans);
                    curvesBySurface.Add(item.Value, orientedCurve);
                }
            }

            var outDetailViewRendering = new List<ITrimmedCurve>();
            // Each surface projects all its curves and unites their parameter intervals. The
            // iso-parameter curve across the middle of the surface is then cut to the united
            // intervals.
            foreach (var surface in curvesBySurface.Keys)
            {
                var curves = curvesBySurface.GetValues(surface);
                if (curves == null || curves.Count < 1)
                {
                    continue;
                }
                // The surface is moved into view orientation to match the curves, which were
                // transformed the same way above.
                var targetSurface = surface.CreateTransformedCopy(viewOrientTrans);
                IParameterization ptz = null;
                bool partzIsU = false;

                // A planar clipping surface is replaced by a plane built from its origin, the
                // cross product of its normal with the view normal, and the view normal; that
                // plane is parameterized along U. When the two normals are parallel the cross
                // product is zero, and the surface is skipped because it meets the view plane in
                // no single line.
                if (targetSurface.SurfaceType == SurfaceType.Plane)
                {
                    var targetPlane = (Plane)targetSurface;
                    var perpendicularToBothPlanes = Direction.Cross(targetPlane.DirZ, -plane.DirZ);
                    if (perpendicularToBothPlanes.IsZero)
                    {
                        continue;
                    }
                    targetSurface = new Plane(targetPlane.Origin, perpendicularToBothPlanes, plane.DirZ);
                    ptz = targetSurface.ParameterizationU;
                    partzIsU = true;
                }

                var projectedIntervals = new List<Interval>();
                foreach (var curve in curves)
                {
                    if (curve == null || curve.Interval.IsEmpty)
                    {
                        continue;
                    }

                    var paramCurves = new List<BoxUV>();
                    // ProjectTrimmedCurveToSurface fills paramCurves with parameter-space boxes;
                    // only the first box's U or V interval is used for each curve.
                    var projectedCurves = DefaultModeler.Modeler.ProjectTrimmedCurveToSurface(curve, targetSurface, paramCurves);
                    if (projectedCurves == null || projectedCurves.Count < 1)
                    {
                        continue;
                    }
                    // For non-planar surfaces the parameter direction is chosen once, from the
                    // first curve that projects. On a cylinder the U derivative is tested at the
                    // projected start point: if it is perpendicular to the view normal, U runs
                    // across the view, otherwise V does. Other surfaces use U.
                    if (ptz == null)
                    {
                        if (targetSurface.SurfaceType == SurfaceType.Cylinder)
                        {
                            var projCurve = projectedCurves.GetFirstMember();
                            if (projCurve == null)
                            {
                                continue;
                            }

                            var preprocEvent = targetSurface.ProjectPointToSurface(projCurve.StartPoint);
                            if (preprocEvent == null)
                            {
                                continue;
                            }
                            var surfaceParam = preprocEvent.Param;
                            var evaluation = targetSurface.EvaluateMath(surfaceParam);
                            if (evaluation == null)
                            {
                                continue;
                            }
                            if (evaluation.UDerivative.Direction.IsPerpendicularTo(plane.DirZ))
                            {
                                ptz = targetSurface.ParameterizationU;
                                partzIsU = true;
                            }
                            else
                            {
                                ptz = targetSurface.ParameterizationV;
                                partzIsU = false;
                            }

                        }
                        else
                        {
                            ptz = targetSurface.ParameterizationU;
                            partzIsU = true;
                        }
                    }

                    if (paramCurves.Count > 0)
                    {
                        projectedIntervals.Add(partzIsU ? paramCurves[0].IntervalU : paramCurves[0].IntervalV);
                    }
                }

                if (ptz != null && projectedIntervals.Count >= 1)
                {
                    //we now have all projections we can make for a certain surface in the current view: unite all intervals
                    var intSet = new IntervalSet(ptz, projectedIntervals);
                    // Overlapping parameter intervals merge into one, so the curves of one surface
                    // produce no doubled edge segments.
                    var unitedIntervals = intSet.Unite();

                    var regularizedIntervals = unitedIntervals.Intervals;

                    ITrimmedCurve param;
                    if (partzIsU)
                    {
                        var rangeV = targetSurface.ParameterizationV.Range;
                        // Takes the iso-parameter curve halfway along the other direction. With V
                        // in [2, 10], for example, it is the U curve at V = 2 + 8 / 2 = 6.
                        param = targetSurface.GetUParamCurve(rangeV.Start + rangeV.Span / 2);
                    }
                    else
                    {
                        var rangeU = targetSurface.ParameterizationU.Range;
                        param = targetSurface.GetVParamCurve(rangeU.Start + rangeU.Span / 2);
                    }
                    if (param != null && param.GetCurve<ISpline>() != null)
                    {
                        // A spline iso-curve is rebuilt from its B-spline data, so that Subset
                        // below works on a plain spline curve.
                        var bSplineData = SplineCurve.Create(((ISpline)param.Curve).GetBSplineData());
                        if (bSplineData != null)
                        {
                            param = TrimmedCurve.Create(bSplineData);
                        }
                    }

                    if (param != null && param.Curve != null)
                    {
                        var fullyDone = false;
                        foreach (var _interval in regularizedIntervals) // If an interval is at least the full length
                        {
                            // One united interval that spans the whole parameter range, within
                            // EqualDoubles tolerance or beyond it, means the entire iso-curve is
                            // emitted once over the full range.
                            if (Accuracy.EqualDoubles(_interval.Span, ptz.Range.Span) || _interval.Span > ptz.Range.Span)
                            {
                                fullyDone = true;
                                break;
                            }
                        }

                        if (fullyDone)
                        {
                            outDetailViewRendering.Add(TrimmedCurve.Create(param.Curve, ptz.Range));
                        }
                        else
                        {
                            // Spline iso-curves are cut with Subset; any other curve is trimmed to
                            // each interval. Empty and zero-length intervals are skipped.
                            bool viaPolyline = !(param.Curve is ISpline);
                            foreach (var interval in regularizedIntervals)
                            {
                                if (!interval.IsEmpty && !interval.IsZero)
                                {
                                    if (!viaPolyline)
                                    {
                                        var spline = (param.Curve as ISpline).Subset(interval);
                                        if (spline != null)
                                        {
                                            outDetailViewRendering.Add(TrimmedCurve.Create(spline));
                                        }
                                    }
                                    else
                                    {
                                        outDetailViewRendering.Add(TrimmedCurve.Create(param.Curve, interval));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            var projectedClippingEdges = new List<ITrimmedCurve>();
            foreach (var item in outDetailViewRendering)
            {
                if (item == null)
                {
                    continue;
                }

                if (item.Interval.IsEmpty)
                {
                    continue;
                }

                // Each edge is projected onto the view plane; null projections are dropped.
                var projectedItem = ProjectionHelper.ProjectTrimmedCurve(item, plane);
                if (projectedItem != null)
                {
                    projectedClippingEdges.Add(projectedItem);
                }
            }

            // The projected pieces are chained into composite curves, and endpoints within
            // FitTolerance squared count as joined.
            var compositeCurves = CompositeCurveHelper.Create(projectedClippingEdges, Accuracy.FitTolerance*Accuracy.FitTolerance, out bool? isClosed);
            if (compositeCurves != null && compositeCurves.Count > 0)
            {
                outputDetailViewRendering = new List<Point3D[]>();
                clippingCurvesResult = new List<ITrimmedCurve>();
                foreach (var curve in compositeCurves)
                {
                    if (curve.TrimmedCurves == null)
                    {
                        continue;
                    }
                    var numberOfPieces = curve.TrimmedCurves.Count;
                    if (numberOfPieces == 0)
                    {
                        continue;
                    }

                    var markersPolylineAsList = new List<Point3D>();
                    // Extensions are added only for a positive extent. The first piece of a
                    // composite gets one at its start and the last piece one at its end, each
                    // along the tangent.
                    bool doExtend = Accuracy.LengthIsPositive(extent);
                    ITrimmedCurve startMarker = null;
                    ITrimmedCurve endMarker = null;
                    if (doExtend && numberOfPieces > 0)
                    {
                        startMarker = curve.TrimmedCurves[0];
                        endMarker = curve.TrimmedCurves[numberOfPieces - 1];
                    }

                    if (startMarker != null)
                    {
                        // The start extension runs against the tangent at parameter 0. With
                        // StartPoint (0,0,0), tangent (1,0,0) and extent 2, the extra polyline
                        // point is (-2,0,0), and a segment from (0,0,0) to (-2,0,0) is added when
                        // IsValidLine accepts it.
                        var tangent = startMarker.Evaluate(0.0).Tangent;
                        markersPolylineAsList.Add(startMarker.StartPoint - tangent * extent);
                        if (LineSegment.IsValidLine(startMarker.StartPoint, startMarker.StartPoint - tangent * extent))
                        {
                            clippingCurvesResult.Add(new LineSegment(startMarker.StartPoint, startMarker.StartPoint - tangent * extent));
                        }
                    }

                    // Pieces go into clippingCurvesResult in chain order, and their polylines are
                    // appended so that each composite becomes one continuous point array.
                    foreach (var item in curve.TrimmedCurves)
                    {
                        clippingCurvesResult.Add(item);
                        markersPolylineAsList.AddRange(item.GetPolyline((PolylineAccuracy)quality));
                    }

                    if (endMarker != null)
                    {
                        // The end extension runs along the tangent at parameter 1, so it points
                        // away from the curve at its end.
                        var tangent = endMarker.Evaluate(1.0).Tangent;
                        markersPolylineAsList.Add(endMarker.EndPoint + tangent * extent);
                        if (LineSegment.IsValidLine(endMarker.EndPoint, endMarker.EndPoint + tangent * extent))
                        {
                            clippingCurvesResult.Add(new LineSegment(endMarker.EndPoint, endMarker.EndPoint + tangent * extent));
                        }
                    }

                    outputDetailViewRendering.Add(markersPolylineAsList.ToArray());
                }
            }
        }

        /// <summary>
        /// Produces the extra clipping-edge renderings and appends them to the hidden-line result.
        /// projectPoly is always false. partialClippingCurves is filled only when clipping surfaces
        /// are present.
        /// </summary>
        protected override IList<MasterNominalBodyWithTransformation> PostProcessHLR(IList<MasterNominalBodyWithTransformation> sceneSpecificHLR, IPlane plane, IDictionary<ITrimmedCurve, ISurface> detailViewClippingSurface, bool projectHlrResults, out bool projectPoly, out ICollection<ITrimmedCurve> partialClippingCurves)
        {
            projectPoly = false;
            partialClippingCurves = EmptyCollection<ITrimmedCurve>.Default;
            var projectedClippingEdges = new List<ExtendedWireRendering>();

            // With no clipping surfaces, the existing renderings of every body that have Surface
            // visibility are collected and reused as the clipping edges.
            if (detailViewClippingSurface == null || detailViewClippingSurface.Count < 1)
            {
                var surfaceMarkings = new List<ExtendedWireRendering>();
                foreach (var bodyWithTransformation in sceneSpecificHLR)
                {
                    var wireRendering = bodyWithTransformation.WireRendering;
                    if (wireRendering == null)
                    {
                        continue;
                    }

                    foreach (var item in wireRendering.ExtendedWireRenderings)
                    {
                        if (item.Visibility == Visibility.Surface)
                        {
                            surfaceMarkings.Add(item);
                        }
                    }
                }

                projectedClippingEdges.AddRange(surfaceMarkings);
            }
            else
            {
                ICollection<Point3D[]> outputDetailViewRendering;
                // The extent is divided by the view scale. An extent of 5 at scale 2 gives 5 * 0.5
                // = 2.5 to ProcessDetailViewClippedEdges.
                ProcessDetailViewClippedEdges(ClipEdgesExtent * (1.0 / view.Scale),
                    3,
                    plane,
                    detailViewClippingSurface,
                    view.OrientationTransformation,
                    out outputDetailViewRendering,
                    out partialClippingCurves);
                foreach (var surfaceMarking in outputDetailViewRendering)
                {
                    // Each clipping polyline becomes a Surface-visibility rendering with no
                    // topology, no segment and an empty interval.
                    projectedClippingEdges.Add(new ExtendedWireRendering()
                    {
                        Topology = null,
                        Polyline = surfaceMarking,
                        Segment = null,
                        Interval = Interval.Empty,
                        Visibility = Visibility.Surface
                    });
                }
            }

            var bodyProjections = new List<BodyRenderingHelper>(32);
            foreach (var body in sceneSpecificHLR)
            {
                var wireRendering = body.WireRendering;
                if (wireRendering == null)
                {
                    continue;
                }

                // Each body's wire renderings are projected onto the plane through
                // DesignHiddenLineContext.
                DesignHiddenLineContext.TryProjectMasterNominalBodyWithTransformation(body, plane, bodyProjections, wireRendering.ExtendedWireRenderings);
            }

            // Edges are attached only when at least one body exists, because the extra body takes
            // its index from the last body. The caller's list is copied, never modified.
            if (projectedClippingEdges.Count > 0 && sceneSpecificHLR.Count > 0)
            {
                var modifiedHlr = new List<MasterNominalBodyWithTransformation>(sceneSpecificHLR);
                var lastHlr = sceneSpecificHLR[sceneSpecificHLR.Count - 1];
                var highIndex = lastHlr.Index;
                // The extra body has no components and an identity transform, and it reuses the
                // last body's Index.
                var lastBody = new MasterNominalBodyWithTransformation(EmptyArray<IComponent>.Default, null, Matrix.Identity, highIndex);
                lastBody.InitializeRendering(projectedClippingEdges.Count);
                foreach (var edge in projectedClippingEdges)
                {
                    lastBody.AddRendering(edge.Visibility, edge.Segment, edge.Polyline, plane);
                }
                modifiedHlr.Add(lastBody);
                return modifiedHlr;
            }
            return sceneSpecificHLR;
        }

        /// <summary>
        /// Clears any plane left from earlier use and opens the window in which
        /// CurrentTotalSectionPlane caches its value.
        /// </summary>
        protected override void StartUpdate()
        {
            base.StartUpdate();

            cachedCurrentSectionPlane = null;
            sectionPlaneCached = false;

            inUpdate = true;
        }

        /// <summary>
        /// Drops the cached plane and closes the caching window, so any later access outside an
        /// update recomputes the plane.
        /// </summary>
        protected override void EndUpdate()
        {
            base.EndUpdate();

            cachedCurrentSectionPlane = null;
            sectionPlaneCached = false;
            inUpdate = false;
        }

        /// <summary>
        /// Compiled only in DEBUG builds. It does nothing unless the total-cross-section debug flag
        /// is set and the view has total sections.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        internal void DebugDrawWireCutBodies(GraphicsScene scene)
        {
            if (!DrawingView.DebugTotalCrossSections)
            {
                return;
            }

            if (!view.HasTotalSections)
            {
                return;
            }

            IList<MasterNominalBodyWithTransformation> sceneHLR;
            Matrix viewRot = view.TransformToSheet.RotationElement;
            RenderListBuildData buildData = new RenderListBuildData(view, scene.HostWindow);
            var list = view.GetRenderList(buildData);
            // Builds the hidden-line scene from a freshly built render list, and uses the view
            // rotation as the scene transform.
            GetHiddenLineScene(ref renderList, list, viewRot, out sceneHLR);
            using (var transaction = new ModelerTransaction())
            {
                var items = new Stack<IDisposable>();
                try
                {
                    bool anyThreads;
                    IDictionary<ITrimmedCurve, ISurface> detailViewClippingSurface;
                    // Runs inside a modeler transaction, and every disposable that the computation
                    // collects is released in the finally block.
                    IList<MasterNominalBodyWithTransformation> processedHlr = ComputeSceneSpecificGeometry(sceneHLR, Matrix.Identity, viewRot, items, transaction, false, out anyThreads, out detailViewClippingSurface);
                    Color color = Color.FromArgb(80, Color.SandyBrown);
                    foreach (var hlr in processedHlr)
                    {
                    }
                }
                finally
                {
                    // Items are popped, so they are disposed in reverse order of creation; null
                    // entries are skipped.
                    while (items.Count > 0)
                    {
                        var disposable = items.Pop();
                        disposable?.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// IsValid can throw while the view is in a partial state; in that case only the base
        /// description is returned.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return string.Format("{0}, view = {1}, IsValid={2}", base.ToString(), view, IsValid());
            }
            catch (System.Exception)
            {
                return base.ToString();
            }
        }
    }
}
