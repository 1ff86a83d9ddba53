/*
 * Works out, caches and serves the boundary drawn for a detail view on a drawing sheet. The
 * boundary comes from the view region's model-space curve, copied into sheet space, and from it
 * follow an optional circle fit, line chains, arrowheads, trim curves, and attachment and
 * translation points. Every cached getter calls CheckUpdate first and fills its field on first
 * read, and Update resets all these fields to "not computed". PlaceNote fills the line chains,
 * arrowheads, dragging chains and trim curves together, so any of those getters computes all four.
 * Handles are child evaluations built by a child cache from the keys that GetFixedEvaluations
 * produces, and hit testing and highlighting read the same caches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio
{
    /// <summary>
    /// Two instances count as equal when they wrap the same parent reference, and the hash code is
    /// taken from the parent.
    /// </summary>
    public class DetailViewGraphics : ImplicitEvaluation<IDetailViewGraphics>, IDetailViewGraphics
    {
        /// <summary>
        /// Builds the keys for the handle children. A boundary of four trimmed curves gives indices
        /// 0 to 3 with no point type, then the two point handles, six keys in all. A single-curve
        /// boundary such as a circle gives only the two point handles. An invalid or deleted parent
        /// gives the shared empty list.
        /// </summary>
        public static ICollection<DetailViewGraphicsHandleIndex> GetFixedEvaluations(IDetailViewGraphics parent)
        {
            if (!parent.IsValid || parent.IsDeleted)
                return EmptyList<DetailViewGraphicsHandleIndex>.Default;

            var result = new List<DetailViewGraphicsHandleIndex>();

            var compositeCurve = parent.CompositeCurve;
            // Segment handles are made only when the boundary has more than one trimmed curve, so
            // a closed single curve gets no per-segment handles.
            if (((compositeCurve != null) && (compositeCurve.TrimmedCurves.Count > 1)))
            {
                for (var i = 0; (i < compositeCurve.TrimmedCurves.Count); i++)
                {
                    result.Add(new DetailViewGraphicsHandleIndex(i, null));
                }
            }

            // Index -1 marks a point handle that is tied to no segment. HighlightAll tells these
            // apart from segment handles by their non-null point type.
            result.Add(new DetailViewGraphicsHandleIndex((- 1), DetailViewBoundaryPointHandleType.Attachment));
            result.Add(new DetailViewGraphicsHandleIndex((- 1), DetailViewBoundaryPointHandleType.TranslationPoint));

            return result;
        }

        /// <summary>
        /// Holds the DetailViewGraphicsHandle children keyed by GetFixedEvaluations. Update
        /// invalidates it so the handle set is rebuilt when the number of segments changes.
        /// </summary>
        private readonly DetailViewPresentationHandlesChildCache extensionHandleCache;
        /// <summary>
        /// Checked through CheckUpdate before any cached value is read, and also by the handle
        /// cache through CheckUpdateParent.
        /// </summary>
        private CachedDataState cachedDataState;
        /// <summary>
        /// Null means not yet computed. PlaceNote sets it to the empty item before doing anything
        /// else.
        /// </summary>
        private ILineStyleRenderItem renderedLineChains;
        private List<Point3D[]> draggingLineChains;
        private List<ArrowHeadDisplay> arrowHeads;
        private Point3D? translationPoint;
        private Point3D? attachmentPoint;
        /// <summary>
        /// The nullable wrapper tells "not computed" apart from "computed and found no curve", so a
        /// missing boundary is cached too.
        /// </summary>
        private SingleItemCache<CompositeCurve>? cachedCompositeCurve;
        private bool? cachedIsValid;
        /// <summary>
        /// Reentry guard for PlaceNote. While it is set, a nested call returns at once. Meanwhile
        /// renderedLineChains already holds the empty item, and the other three PlaceNote outputs
        /// keep their earlier value, which is null after Update.
        /// </summary>
        private bool notePlacementInProgress;
        private SingleItemCache<ICircle>? cachedCircle;
        private List<ITrimmedCurve> trimCurves;

        public DetailViewGraphics(IHasDetailViewEvaluation parent) : 
                base(parent)
        {
            // The explicit subclass ties the handle cache's parent check to this object's
            // cachedDataState.
            extensionHandleCache = new DetailViewPresentationHandlesChildCacheExplicit(this);
        }

        /// <summary>
        /// The parent is fixed at construction. Assigning it always throws.
        /// </summary>
        public IHasDetailViewEvaluation Parent
        {
            get
            {
                return ((IHasDetailViewEvaluation)(base.Parent));
            }
            set
            {
                throw ErrorNotSupported;
            }
        }

        /// <summary>
        /// Copies the base children, then appends the handle children when TChild is the handle
        /// interface or one of its base types and a sheet-space boundary exists. Reading
        /// CompositeCurve here can start the boundary computation.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            EvalArgument.IsNotDeleted("this", this);

            var result = new LazyList<TChild>();
            foreach (var child in base.GetChildren<TChild>())
            {
                result.Add(child);
            }

            if (typeof (TChild).IsAssignableFrom(typeof (IDetailViewGraphicsHandle)) && (CompositeCurve != null))
            {
                // The cast through object lets the compiler accept the conversion, which is
                // checked only at run time.
                result.AddRange((TChild[]) (object) extensionHandleCache.Children);
            }

            return result.List;
        }

        /// <summary>
        /// Never creates an occurrence: every instance gets null.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        /// <summary>
        /// Deleting any handle child deletes this whole graphics object and reports the deletion as
        /// handled. Deletion of any other child returns false.
        /// </summary>
        public bool HandleChildDeletion(IEvaluation child)
        {
            if (((child is DetailViewGraphicsHandle)))
            {
                Delete();
                return true;
            }

            return false;
        }

        IMoniker<IDetailViewGraphics> IDetailViewGraphics.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDetailViewGraphics>(sourceContext);
        }

        public override bool Equals(object obj)
        {
            {
                var temp = (obj as DetailViewGraphics);
                if ((temp == null))
                {
                    return false;
                }

                return ReferenceEquals(temp.Parent, Parent);
            }
        }

        public override int GetHashCode()
        {
            return Parent.GetHashCode();
        }

        /// <summary>
        /// The moniker wraps the parent's target moniker, so this object is identified through its
        /// parent rather than on its own.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new DetailViewGraphicsMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext));
        }

        public static IDetailViewGraphics GetDetailViewGraphics(IHasDetailViewEvaluation dimensionPresentation)
        {
            return dimensionPresentation.DetailViewGraphics;
        }

        /// <summary>
        /// Returns a one-element list. The explicit cast throws when the graphics object is not a
        /// T.
        /// </summary>
        public static IList<T> GetDetailViewGraphics<T>(IHasDetailViewEvaluation dimensionPresentation) where T : class
        {
            var detailViewChainGraphics = GetDetailViewGraphics(dimensionPresentation);
            return ListHelper.Create<T>(new[] {(T) detailViewChainGraphics});
        }

        protected void CheckUpdate()
        {
            // Every cached getter in this class calls this before it reads a field.
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Records the states the cached geometry depends on. The boundary comes from the outer
        /// region, the sheet transform comes from a view, the source view's orientation, scaling
        /// and placement feed that transform, and the note feeds PlaceNote. Each missing link in
        /// this chain is skipped.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            var dimensionPresentation = Parent;
            state.AddState(dimensionPresentation.UpdateState);
            var view = Parent.DetailView;
            if ((view != null))
            {
                state.AddState(view.UpdateState);
                IViewRegion region;
                if (view.TryGetOuterRegion(out region))
                {
                    state.AddState(region.UpdateState);
                    var sourceView = region.SourceView;
                    if ((sourceView != null))
                    {
                        var orientation = sourceView.Orientation;
                        if ((orientation != null))
                        {
                            state.AddState(orientation.UpdateState);
                        }

                        var scaling = sourceView.Scaling;
                        if ((scaling != null))
                        {
                            state.AddState(scaling.UpdateState);
                        }

                        var placement = sourceView.Placement;
                        if ((placement != null))
                        {
                            state.AddState(placement.UpdateState);
                        }
                    }
                }
            }

            {
                var hasNote = (Parent as IHasDetailNote);
                if ((hasNote != null))
                {
                    var note = hasNote.DetailNote;
                    if ((note != null))
                    {
                        state.AddState(note.UpdateState);
                    }
                }
            }
        }

        public void Update()
        {
            // Every cache below goes back to null or "not computed", so the next getter recomputes
            // it. The reentry flag is left as it is.
            base.Update();
            arrowHeads = null;
            renderedLineChains = null;
            cachedCompositeCurve = null;
            cachedCircle = null;
            cachedIsValid = null;
            draggingLineChains = null;
            attachmentPoint = null;
            translationPoint = null;
            trimCurves = null;
            // The handle children are rebuilt later from GetFixedEvaluations, so the segment
            // handles follow any change in the number of trimmed curves.
            extensionHandleCache.Invalidate();
        }

        public bool IsDeleted
        {
            get
            {
                var parent = Parent;
                // Reports deleted when there is no parent at all, as well as when the parent is
                // deleted.
                return ((parent == null) || parent.IsDeleted);
            }
        }

        protected override StringFormat StringFormat
        {
            get
            {
                // If adding the parent throws, a fresh base format without it is returned instead.
                try
                {
                    var stringFormat = base.StringFormat;
                    if ((Parent != null))
                    {
                        stringFormat.AddProperty(nameof(Parent), Parent);
                    }

                    return stringFormat;
                }
                catch (Exception)
                {
                    return base.StringFormat;
                }
            }
        }

        public IPlane Plane
        {
            get
            {
                // This is the plane of the enclosing drawing sheet, or null when there is no
                // sheet.
                return GetPlane();
            }
        }

        public ILineStyleRenderItem RenderedLineChains
        {
            get
            {
                CheckUpdate();

                if (renderedLineChains == null)
                {
                    // For an invalid boundary, PlaceNote leaves the empty item in place. This
                    // getter then returns an empty render item rather than null.
                    PlaceNote();

                    if (renderedLineChains == null)
                    {
                        return EmptyLineStyleRenderItem.Instance;
                    }
                }

                return renderedLineChains;
            }
        }

        /// <summary>
        /// These are the raw sheet-space line chains before line styling, which hit testing walks
        /// point by point.
        /// </summary>
        public ICollection<Point3D[]> DraggingLineChains
        {
            get
            {
                CheckUpdate();

                if ((draggingLineChains == null))
                {
                    PlaceNote();
                }

                return draggingLineChains;
            }
        }

        /// <summary>
        /// Gives points only when the boundary is a single trimmed curve with spline geometry.
        /// Otherwise it returns an empty array and never null.
        /// </summary>
        public Point3D[] SplinePolyline
        {
            get
            {
                ITrimmedCurve curve;
                if ((!TryGetFirstTrimmedCurveFromCompositeCurve(CompositeCurve, out curve)))
                {
                    return EmptyArray<Point3D>.Default;
                }

                if (((curve.GetCurve<ISpline>() != null)))
                {
                    return curve.GetPolyline(PolylineAccuracy.Default);
                }

                return EmptyArray<Point3D>.Default;
            }
        }

        public IList<ArrowHeadDisplay> ArrowHeads
        {
            get
            {
                CheckUpdate();

                if ((arrowHeads == null))
                {
                    PlaceNote();
                }

                return arrowHeads;
            }
        }

        /// <summary>
        /// A single circular curve is returned as it is. A single spline gets a fitted circle. Any
        /// other case returns null, including several curves, other geometry, a null plane for a
        /// spline, or a zero radius.
        /// </summary>
        public static ICircle MakeCircleBoundary(CompositeCurve compositeCurve, IPlane plane)
        {
            ITrimmedCurve curve;
            if ((!TryGetFirstTrimmedCurveFromCompositeCurve(compositeCurve, out curve)))
            {
                return null;
            }

            var iCircle = curve.GetCurve<ICircle>();
            if ((iCircle != null))
            {
                return iCircle;
            }

            if (curve.IsGeometry<ISpline>())
            {
                if ((plane == null))
                {
                    return null;
                }

                // The center is the center of the polyline's bounding box, and the radius is the
                // largest in-plane distance from it to a polyline point. For example, the points
                // (0,0), (4,0), (4,2) and (0,2) have center (2,1), and every distance is √5, about
                // 2.236.
                var points = curve.GetPolyline(PolylineAccuracy.Default);
                var box = new Box(points);
                var radius = 0d;
                var pointCurve = plane.ProjectPoint(box.Center).Point;
                foreach (var position in points)
                {
                    // Both points are projected onto the plane first, so any offset along the
                    // plane normal does not enlarge the radius.
                    var distance = (pointCurve - plane.ProjectPoint(position).Point).Magnitude;
                    if ((distance > radius))
                    {
                        radius = distance;
                    }
                }

                if ((!Accuracy.LengthIsPositive(radius)))
                {
                    return null;
                }

                // The circle uses the unprojected box center and takes the plane normal as its
                // axis.
                var circle = new Circle(box.Center, plane.DirZ, radius);
                iCircle = circle;
                return iCircle;
            }

            return null;
        }

        #region IHasLayer Members

        public bool IsLayerReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The layer belongs to the detail view. Setting it also moves every note that references
        /// the parent, but only when the parent can carry a detail note.
        /// </summary>
        ILayer IHasLayer.Layer
        {
            get
            {
                return AppearanceHelper.GetLayer(((IHasLayer) Parent.DetailView));
            }
            set
            {
                AppearanceHelper.SetLayer(((IHasLayer) Parent.DetailView), value);

                if ((!((Parent as IHasDetailNote) != null)))
                {
                    return;
                }

                foreach (var iHasLayer in Note.GetNotesReferencingThis(Parent, Parent.Parent))
                {
                    AppearanceHelper.SetLayer(((IHasLayer) iHasLayer), value);
                }
            }
        }

        /// <summary>
        /// This member and the next two report fixed values and discard any assignment.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get
            {
                return false;
            }
            set
            {
                ;
            }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get
            {
                return null;
            }
            set
            {
                ;
            }
        }

        LineWeight IHasLayer.LineWeight
        {
            get
            {
                return LineWeight.None;
            }
            set
            {
                ;
            }
        }

        #endregion

        #region IHasModifiableMasterVisibility Members

        /// <summary>
        /// Reports false when the detail view or its source view is explicitly hidden, and null
        /// otherwise, since this object has no override of its own.
        /// </summary>
        public bool? MasterOverrideVisibility
        {
            get
            {
                if ((Parent.DetailView.MasterOverrideVisibility == false))
                {
                    return false;
                }

                if (Parent.DetailView.DetailSourceView != null && Parent.DetailView.DetailSourceView.MasterOverrideVisibility == false)
                {
                    return false;
                }

                return null;
            }
            // Nothing is stored on this object. The value is applied only to notes that reference
            // the parent, and only when the parent can carry a detail note.
            set
            {
                if ((!((Parent as IHasDetailNote) != null)))
                {
                    return;
                }

                foreach (var iHasVisibility in Note.GetNotesReferencingThis(Parent, Parent.Parent))
                {
                    AppearanceHelper.SetVisible(iHasVisibility, value,
                        Parent.Parent as IDrawingSheet);
                }
            }
        }

        #endregion

        /// <summary>
        /// When the parent is itself a view region, that region's detail view is used. Otherwise
        /// the region's source view is used, or the parent's detail view if there is no source
        /// view. CompositeCurve and AttachmentPoint both use the result's TransformToSheet.
        /// </summary>
        public IDrawingView GetAppropriateHostView(IViewRegion region)
        {
            var regionAsEval = (Parent as IViewRegion);
            if ((regionAsEval != null))
            {
                return regionAsEval.DetailView;
            }

            return (region.SourceView ?? Parent.DetailView);
        }

        /// <summary>
        /// A circle boundary gives its origin. A four-segment boundary gives the midpoint between
        /// the midpoints of segments 0 and 2. For the rectangle (0,0), (4,0), (4,2), (0,2), those
        /// are (2,0) and (2,2), so the result is (2,1). Other shapes give null, which is not cached
        /// and is worked out again on each read.
        /// </summary>
        public Point3D? TranslationPoint
        {
            get
            {
                CheckUpdate();
                if ((!translationPoint.HasValue))
                {
                    var arcBoundary = CircleBoundary;
                    var compositeCurve = CompositeCurve;
                    if (arcBoundary != null)
                    {
                        translationPoint = arcBoundary.Origin;
                    }
                    else if (compositeCurve != null && compositeCurve.TrimmedCurves.Count == 4)
                    {
                        var first = compositeCurve.TrimmedCurves[0];
                        var third = compositeCurve.TrimmedCurves[2];
                        translationPoint = Point3D.GetMidPoint(first.MidPoint, third.MidPoint);
                    }
                }
                return translationPoint;
            }
        }

        /// <summary>
        /// Resolves the region's attachment point option in the context of the host view's root
        /// part, then maps its origin to the sheet. Each null outcome returns without caching, so
        /// it is retried on the next read.
        /// </summary>
        public Point3D? AttachmentPoint
        {
            get
            {
                CheckUpdate();
                IViewRegion region;
                CompositeCurve compositeCurveInModelSpace;
                if ((!attachmentPoint.HasValue && GetBoundaryCompositeCurveInModelSpace(out compositeCurveInModelSpace, out region)))
                {
                    var view = GetAppropriateHostView(region);
                    var pointOption = region.RegionAttachmentPoint;
                    if ((pointOption == null))
                    {
                        return null;
                    }

                    var derivedGeometry = pointOption.GetDerivedGeometry(view.RootPartMaster.Context, true);
                    if ((derivedGeometry == null))
                    {
                        return null;
                    }

                    attachmentPoint = (view.TransformToSheet * derivedGeometry.Origin);
                }
                return attachmentPoint;
            }
        }

        /// <summary>
        /// Yields a sheet-space copy of the region's model-space boundary, made through the host
        /// view's transform. The result is cached even when it is null.
        /// </summary>
        public CompositeCurve CompositeCurve
        {
            get
            {
                CheckUpdate();
                if ((!cachedCompositeCurve.HasValue))
                {
                    CompositeCurve value;
                    IViewRegion region;
                    if ((GetBoundaryCompositeCurveInModelSpace(out value, out region)))
                    {
                        var view = GetAppropriateHostView(region);
                        value = (region.BoundaryCurveInModelSpace.CreateTransformedCopy(view.TransformToSheet));
                    }
                    else
                    {
                        value = null;
                    }

                    cachedCompositeCurve = new SingleItemCache<CompositeCurve>(value);
                }

                var result = cachedCompositeCurve.Value.Value;
                return result;
            }
        }

        /// <summary>
        /// True exactly when the detail view, its outer region and that region's boundary curve all
        /// exist. The result is cached until Update.
        /// </summary>
        public bool IsValid
        {
            get
            {
                CheckUpdate();
                if ((!cachedIsValid.HasValue))
                {
                    IViewRegion region;
                    CompositeCurve value;
                    cachedIsValid = (GetBoundaryCompositeCurveInModelSpace(out value, out region));
                }

                return cachedIsValid.Value;
            }
        }

        /// <summary>
        /// Walks from the parent to the detail view, then to its outer region, then to the region's
        /// boundary curve. Any missing link ends with TryGetHelper.Failed.
        /// </summary>
        private bool GetBoundaryCompositeCurveInModelSpace(out CompositeCurve curve, out IViewRegion region)
        {
            var detailView = Parent.DetailView;
            if ((detailView == null))
            {
                return TryGetHelper.Failed(out curve, out region);
            }

            if ((!detailView.TryGetOuterRegion(out region)))
            {
                return TryGetHelper.Failed(out curve, out region);
            }

            curve = region.BoundaryCurveInModelSpace;
            if (curve == null)
            {
                return TryGetHelper.Failed(out curve, out region);
            }
            return true;
        }

        /// <summary>
        /// Succeeds only when the composite has exactly one trimmed curve and that curve is not
        /// null. On failure the out value is null.
        /// </summary>
        public static bool TryGetFirstTrimmedCurveFromCompositeCurve(CompositeCurve compositeCurve, out ITrimmedCurve trimCurve)
        {
            trimCurve = null;
            if ((compositeCurve == null))
            {
                return false;
            }

            if ((compositeCurve.TrimmedCurves.Count != 1))
            {
                return false;
            }

            trimCurve = compositeCurve.TrimmedCurves[0];
            if ((trimCurve == null))
            {
                return false;
            }
            return true;
        }

        private IPlane GetPlane()
        {
            var drawingSheet = GetParent<IDrawingSheet>();
            if ((drawingSheet != null))
            {
                return drawingSheet.Plane;
            }

            return null;
        }

        /// <summary>
        /// Produces the line chains, arrowheads and trim curves in one pass through
        /// DrawingViewHelper. It then turns the chains into a styled render item using the
        /// effective line weight for the detail boundary type.
        /// </summary>
        private void PlaceNote()
        {
            if ((notePlacementInProgress))
            {
                return;
            }

            try
            {
                notePlacementInProgress = true;
                // Because this is set first, an invalid boundary or a later exception leaves an
                // empty render item, and a nested read during placement also sees it.
                renderedLineChains = EmptyLineStyleRenderItem.Instance;
                if ((!IsValid))
                {
                    return;
                }

                INote detailNote = null;
                {
                    var temp = (Parent as IHasDetailNote);
                    if ((temp != null))
                    {
                        detailNote = temp.DetailNote;
                    }
                }

                var lineChains = new List<Point3D[]>();
                var arrowHeads = new List<ArrowHeadDisplay>();
                var trimCurves = new List<ITrimmedCurve>();
                var plane = GetPlane();

                DrawingViewHelper.MakeDetailViewPresentationDisplay(this, plane, detailNote, lineChains, arrowHeads, trimCurves);

                var detailSettings = DetailSettingsHelper.GetSettings(this);
                double width;
                double? widthOnScreenInPixels;
                double widthOnScreen;
                // LineWeight.Thin and the constant 0.00035 go in here. Hit testing passes null in
                // the same slot.
                LineStyleHelper.GetEffectiveLineWeightByObjectType(this, UserDetailSettings.DetailViewBoundaryType,
                    LineWeight.Thin, 0.00035, out width, out widthOnScreenInPixels, out widthOnScreen);
                renderedLineChains = LineStyleHelper.GetLineChainsByLineType(plane.DirZ, lineChains, width, widthOnScreen, widthOnScreenInPixels,
                    detailSettings, UserDetailSettings.DetailViewBoundaryType);
                // The fields are assigned only after every step has finished, so partial lists are
                // never stored. The locals share the fields' names, hence the explicit this.
                this.arrowHeads = arrowHeads;
                this.draggingLineChains = lineChains;
                this.trimCurves = trimCurves;
            }
            finally
            {
                notePlacementInProgress = false;
            }
        }

        public ICircle CircleBoundary
        {
            get
            {
                CheckUpdate();
                if ((!cachedCircle.HasValue))
                {
                    // Wrapping the result caches a null result for a non-circular boundary as
                    // well, so the fit is not repeated.
                    cachedCircle = new SingleItemCache<ICircle>(MakeCircleBoundary(CompositeCurve, Plane));
                }

                var result = cachedCircle.Value.Value;
                return result;
            }
        }

        public ICollection<ITrimmedCurve> TrimCurves
        {
            get
            {
                CheckUpdate();

                if (trimCurves == null)
                {
                    PlaceNote();
                }

                return trimCurves;
            }
        }

        public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // Returns the first hit from the hit list, which may be null.
            return SelectionHitList.GetFirstHit(GetHitListOrNull(renderer, cursorRay));
        }

        public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
        {
            // Always returns the empty hit, whatever hit is passed in.
            return SelectionHit.Empty;
        }

        public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
        {
            // Never returns null: a miss gives an empty list.
            return GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
        }

        public bool IsPartialBoundary
        {
            get
            {
                // True when the parent is itself a view region.
                return ((Parent as IViewRegion) != null);
            }
        }

        /// <summary>
        /// Adds at most one hit and returns at the first match, or returns null when the boundary
        /// is invalid or nothing is hit. When the line weight is enabled and the view faces along
        /// Z, it tests a thick line of the effective width. Otherwise it tests a thin polyline.
        /// </summary>
        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            var screen = ((CursorRay) cursorRay).View;
            SelectionHitList list = null;
            {
                // The view counts as forward when the screen's Z direction is parallel to the
                // global Z direction.
                bool forward = screen.ScreenDirZ.IsParallelTo(Direction.DirZ);
                var plane = Plane;
                double width;
                double? widthOnScreenInPixels;
                double widthOnScreen;
                LineStyleHelper.GetEffectiveLineWeightByObjectType(this, UserDetailSettings.DetailViewBoundaryType,
                    LineWeight.Thin, null, out width, out widthOnScreenInPixels, out widthOnScreen);
                var isLineWeightEnabled = screen.IsLineWeightEnabled;
                // A zero effective width turns the line-weight test off, even when the screen
                // enables line weight.
                if (Accuracy.LengthIsZero(width))
                {
                    isLineWeightEnabled = false;
                }

                if (!IsValid)
                {
                    return list;
                }

                var partialBoundary = IsPartialBoundary;
                var polyline = SplinePolyline;
                if (isLineWeightEnabled & forward)
                {
                    SelectionHit hit = null;

                    // A partial boundary with a spline is tested against the spline polyline.
                    // Every other case is tested against the dragging line chains.
                    if (partialBoundary && polyline != null && polyline.Length > 0)
                    {
                        hit = DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(this, new[]
                        {
                            polyline
                        }, cursorRay, plane, width);

                        if (hit != null)
                        {
                            SelectionHitList.AddHit(ref list, hit);
                            return list;
                        }
                    }
                    else
                    {
                        hit = DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(this, DraggingLineChains, cursorRay, plane, width);
                        if (hit != null)
                        {
                            SelectionHitList.AddHit(ref list, hit);
                            return list;
                        }
                    }
                }
                else
                {
                    if (partialBoundary && polyline != null && polyline.Length > 0)
                    {
                        Point3D position;
                        if ((CursorRay.IsSelectPolyline(cursorRay, polyline, out position)))
                        {
                            // The ray parameter of the picked position is stored with the hit.
                            var num = cursorRay.Ray.ProjectPoint(position).Param;
                            SelectionHitList.AddHit(ref list, new SelectionHit(this, position, num));
                            return list;
                        }
                    }
                    else
                    {
                        // The first chain that is hit decides the result, and later chains are not
                        // tested.
                        foreach (var array in DraggingLineChains)
                        {
                            Point3D position;
                            if ((CursorRay.IsSelectPolyline(cursorRay, array, out position)))
                            {
                                var num = cursorRay.Ray.ProjectPoint(position).Param;
                                SelectionHitList.AddHit(ref list, new SelectionHit(this, position, num));
                                return list;
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Does nothing unless the scene is a DrawingScene. The boundary gets the selection style
        /// only when this object is the one highlighted. Point handles are always drawn, while
        /// segment handles are drawn only when highlighted.
        /// </summary>
        public void HighlightAll(IEvaluation highlightedEval, GraphicsScene graphicsScene, SelectionStyle selectionStyle, bool renderBoundary,
            bool renderChildren, bool renderLine)
        {
            var drawingScene = (graphicsScene as DrawingScene);
            if ((drawingScene == null))
            {
                return;
            }

            if ((renderBoundary))
            {
                DrawingScene.DrawDetailViewGraphics(this, drawingScene,
                    highlightedEval == this ? selectionStyle : SelectionStyle.None, Color.Black);
            }

            if ((!renderChildren))
            {
                return;
            }

            // weepyHandle holds the first Attachment handle found and arcHandle holds the first
            // TranslationPoint handle found. They mark the two ends of the rubber-band line.
            IDetailViewGraphicsHandle weepyHandle = null;
            IDetailViewGraphicsHandle arcHandle = null;

            foreach (var childHandle in extensionHandleCache.Children)
            {
                var index = childHandle.Index;
                // A non-null point type marks a point handle. Segment handles have a null type and
                // are skipped unless they are the highlighted evaluation.
                if ((index.pointHandleType != null))
                {
                    if ((weepyHandle == null))
                    {
                        index = childHandle.Index;
                        if ((index.pointHandleType == DetailViewBoundaryPointHandleType.Attachment))
                        {
                            weepyHandle = childHandle;
                        }
                    }

                    if ((arcHandle == null))
                    {
                        index = childHandle.Index;
                        if ((index.pointHandleType == DetailViewBoundaryPointHandleType.TranslationPoint))
                        {
                            arcHandle = childHandle;
                        }
                    }
                }
                else if (!ReferenceEquals(childHandle, highlightedEval))
                {
                    continue;
                }

                DetailViewGraphicsHandle.RenderDetailViewGraphicsHandle(childHandle, graphicsScene,
                    highlightedEval == childHandle ? selectionStyle : SelectionStyle.None);
            }

            if ((!renderLine))
            {
                return;
            }
            {
                // The line is drawn only when both handles exist and both yield a trimmed curve.
                // It runs between the start points of those two curves.
                if (weepyHandle != null && arcHandle != null &&
                    weepyHandle.TryGetTrimmedCurve(out var weepyTrim) && arcHandle.TryGetTrimmedCurve(out var arcTrim))
                {
                    var points = new[] {weepyTrim.StartPoint, arcTrim.StartPoint};
                    drawingScene.DrawLine(points, LineAppearance.ConstructionRubberbandLine);
                }
            }
        }

        public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle)
        {
            // Highlights this object with its boundary, its handles and the rubber-band line.
            HighlightAll(this, graphicsScene, selectionStyle, true, true, true);
        }

        public bool RenderingIsClipped
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Wrapping the value lets a nullable field of this struct mean "computed" even when the
        /// value inside is null.
        /// </summary>
        private struct SingleItemCache<T>
        {
            private T value;
            public SingleItemCache(T value)
            {
                this.value = value;
            }

            public T Value
            {
                get
                {
                    return value;
                }
            }
        }

        /// <summary>
        /// Takes its keys from GetFixedEvaluations. A child matches a key when its Index compares
        /// equal to it, and a new DetailViewGraphicsHandle is made for a key without a match.
        /// </summary>
        private abstract class DetailViewPresentationHandlesChildCache : ImplicitChildCache<IDetailViewGraphics, IDetailViewGraphicsHandle,
            DetailViewGraphicsHandleIndex>
        {
            public DetailViewPresentationHandlesChildCache(IDetailViewGraphics parent) : base(parent)
            {
            }

            protected override IEnumerable<DetailViewGraphicsHandleIndex> GetChildData(IDetailViewGraphics parent)
            {
                return GetFixedEvaluations(parent);
            }

            protected override bool ChildDataEqual(IDetailViewGraphicsHandle child, DetailViewGraphicsHandleIndex data)
            {
                return (child.Index.CompareTo(data) == 0);
            }

            protected override IDetailViewGraphicsHandle GetNewChild(IDetailViewGraphics parent, DetailViewGraphicsHandleIndex data)
            {
                return new DetailViewGraphicsHandle(parent, data);
            }
        }

        private class DetailViewPresentationHandlesChildCacheExplicit : DetailViewPresentationHandlesChildCache
        {
            public DetailViewPresentationHandlesChildCacheExplicit(IDetailViewGraphics parent) : base(parent)
            {
            }

            /// <summary>
            /// Sends the cache's parent check to the owner's cachedDataState. The cast holds
            /// because the DetailViewGraphics constructor passes this.
            /// </summary>
            protected override void CheckUpdateParent(IDetailViewGraphics parent)
            {
                ((DetailViewGraphics) parent).cachedDataState.CheckUpdate(parent);
            }
        }
    }
}
