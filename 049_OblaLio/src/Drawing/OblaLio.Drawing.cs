/*
 * Part of the drawing view class: it holds the view's clipping-boundary, orientation-type and
 * alignment-type properties, and the nested helpers they and the rendering code rely on. The
 * boundary, orientation and alignment setters first check whether the change is allowed, then edit
 * the view's regions, view elements and relationships, and finally refresh the view's notes. An
 * implicit annotation container builds bend dimension notes from the sheet-metal unfold notes of
 * the view's root part master. It rebuilds them only when the unfold anchor datum's update state
 * changes. Other nested types project rendering curves onto a plane as sketches, walk visible
 * sketch curves lazily, and track update, session and document states so that dependent data is
 * refreshed on change.
 */
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    public partial class DrawingView : TransformInstance, OblaLio.UserInterface.IAbstractView, IDeleteStateProvider,
        IHasVisualOverrideProvider, IDrawingView, IDeleteParent, IEvaluation, IHasMoniker<IEvaluation>, IHasLayer,
        IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IAnnotationView,
        IComponent, ITransformInstance, IInstance, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>,
        IHasMoniker<IComponent>, OblaLio.Geometry.IBounded, IHasMoniker<IAnnotationView>, IHasViewScale,
        OblaLio.UserInterface.ISpinnable, IHasMoniker<IDrawingView>, IFramedEvaluation,
        IHasMoniker<IFramedEvaluation>, IConfigurable, OblaLio.UserInterface.ISelectable,
        OblaLio.UserInterface.IHighlightable, OblaLio.UserInterface.ISelectionHitComparable,
        IImplicitAnnotationContainerParent
    {
        private static readonly System.Drawing.Color LockedViewColor = System.Drawing.Color.Red;

        /// <summary>
        /// Bundle of the geometry, text and style needed to draw a projection arrow. A default
        /// instance has a null section plane and so counts as invalid.
        /// </summary>
        public struct CachedProjectionArrowData
        {
            /// <summary>
            /// Shared invalid marker: every other member is left at its default value, and IsValid
            /// reads false.
            /// </summary>
            public static readonly DrawingView.CachedProjectionArrowData Empty =
                new DrawingView.CachedProjectionArrowData()
                {
                    SectionPlane = (OblaLio.Geometry.IPlane)null
                };

            /// <summary>
            /// Validity depends only on SectionPlane; the other members are not checked, so a valid
            /// instance may still have null arrays or collections.
            /// </summary>
            public bool IsValid => (object)this.SectionPlane != null;

            public OblaLio.Geometry.ILine Axis { get; set; }

            public int ArrowsCount { get; set; }

            public OblaLio.Geometry.IFrame[] NoteFrames { get; set; }

            public OblaLio.Drawing.IDrawingView ArrowView { get; set; }

            public OblaLio.Geometry.IPlane SectionPlane { get; set; }

            public OblaLio.Geometry.BoxUV PlaneExtent { get; set; }

            public OblaLio.Geometry.Point3D LeftArrowStart { get; set; }

            public OblaLio.Geometry.Point3D LeftArrowEnd { get; set; }

            public OblaLio.Geometry.Point3D RightArrowStart { get; set; }

            public OblaLio.Geometry.Point3D RightArrowEnd { get; set; }

            public double ArrowSize { get; set; }

            public ICollection<ICollection<OblaLio.Geometry.Point3D[]>> LeftArrowChains
            {
                get; set;
            }

            public ICollection<ICollection<OblaLio.Geometry.Point3D[]>> RightArrowChains
            {
                get; set;
            }

            public ICollection<ICollection<OblaLio.Geometry.Point3D[]>> ContourChains
            {
                get; set;
            }

            public ILineStyleRenderItem[] EffectiveTopContourRendering
            {
                get; set;
            }

            public OblaLio.Annotations.IText[] Text { get; set; }

            public ProjectionArrowStyle ArrowStyle { get; set; }
        }

        public enum ContainerType
        {
            BendDimensions,
            ProjectionArrow,
        }

        private interface IDrawingViewImplicitAnnotationContainer
            : IImplicitAnnotationContainer, IAnnotation, IEvaluation, IDeleteStateProvider,
              IHasMoniker<IEvaluation>, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility,
              IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking,
              IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>,
              IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings,
              IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase,
              OblaLio.Geometry.IBounded
        {
            /// <summary>
            /// Re-declares the parent with the drawing-view type so that the cache code can reach
            /// view members such as RootPartMaster and IsDeleted without casting.
            /// </summary>
            IDrawingView Parent { get; set; }
        }

        /// <summary>
        /// Annotation container whose children are not stored but derived from the view's
        /// sheet-metal unfold notes through a cache. It records the anchor datum's update state so
        /// that the cache is rebuilt only when the unfolding actually changes.
        /// </summary>
        private class DrawingViewImplicitAnnotationContainer : ImplicitAnnotationContainer, IDrawingViewImplicitAnnotationContainer
        {
            private readonly BendDimensionNoteCache _bendDimensionNoteCache;
            private IUpdateState _updateStateAtLastCacheUpdate;

            /// <summary>
            /// When the deleted child is a bend dimension note, the note it was derived from is
            /// deleted too and the cache is invalidated. Otherwise the derived note would be
            /// regenerated on the next read. True is returned for every child, including children
            /// of other types.
            /// </summary>
            public override bool HandleChildDeletion(IEvaluation child)
            {
                if (child is IBendDimensionNote bendDimensionNote)
                {
                    if (bendDimensionNote.OriginalNote is OblaLio.Annotations.INote originalNote &&
                        !originalNote.IsDeleted)
                    {
                        originalNote.Delete();
                        _bendDimensionNoteCache.Invalidate();
                    }
                }

                return true;
            }

            public new IDrawingView Parent
            {
                // The cast assumes that the parent given to the constructor is a drawing view; any
                // other parent makes this getter throw.
                get { return (IDrawingView)base.Parent; }
                // The parent is fixed at construction, so assigning it is rejected.
                set { throw ErrorNotSupported; }
            }

            public DrawingViewImplicitAnnotationContainer(IImplicitAnnotationContainerParent parent)
                : base(parent, 0)
            {
                // The cache receives this container and later casts it back to the concrete class
                // in CheckUpdateParent.
                _bendDimensionNoteCache = new BendDimensionNoteCache(this);
            }

            /// <summary>
            /// Called by the cache before it is used. It invalidates the cache only when the anchor
            /// datum's update state is a different object (compared by reference) from the one last
            /// recorded. With no unfold info or no anchor datum, it returns without invalidating,
            /// so the cache keeps its previous children.
            /// </summary>
            private void CheckUpdateNoteCache()
            {
                if (IsDeleted)
                    return;

                var unfoldInfo = OblaLio.SheetMetal.SheetMetalUnfoldInfo.GetUnfoldInfo(Parent.RootPartMaster);
                if (unfoldInfo == null)
                    return;

                var anchor = unfoldInfo.AnchorDatum;
                if (anchor == null)
                    return;

                var state = anchor.UpdateState;
                if (ReferenceEquals(state, _updateStateAtLastCacheUpdate))
                    return;

                // The new state is stored after invalidation, so repeated calls with an unchanged
                // anchor state skip invalidation.
                _bendDimensionNoteCache.Invalidate();
                _updateStateAtLastCacheUpdate = state;
            }

            /// <summary>
            /// Always invalidates after the base update, then records the current anchor state so
            /// that the next CheckUpdateNoteCache does not invalidate again for the same state. If
            /// there is no unfold info or anchor datum, the earlier recorded state stays in place.
            /// </summary>
            public new void Update()
            {
                base.Update();
                _bendDimensionNoteCache.Invalidate();

                var unfoldInfo = OblaLio.SheetMetal.SheetMetalUnfoldInfo.GetUnfoldInfo(Parent.RootPartMaster);
                if (unfoldInfo == null)
                    return;

                var anchor = unfoldInfo.AnchorDatum;
                if (anchor == null)
                    return;

                _updateStateAtLastCacheUpdate = anchor.UpdateState;
            }

            public override IList<TChild> GetChildren<TChild>()
            {
                // Matches when TChild is IBendDimensionNote or any type it converts to, such as
                // IEvaluation. For example, a request for IEvaluation returns the bend notes,
                // while a request for an unrelated note type gets the empty list.
                if (typeof(TChild).IsAssignableFrom(typeof(IBendDimensionNote)))
                {
                    int count = _bendDimensionNoteCache.Children.Length;
                    if (count > 0)
                    {
                        // A fresh TChild array is filled so that callers get their own list typed
                        // as requested; CopyTo relies on array covariance from the cached note
                        // array.
                        TChild[] children = new TChild[count];
                        _bendDimensionNoteCache.Children.CopyTo(children, 0);
                        return CollectionHelper.ToList<TChild>((ICollection<TChild>)children);
                    }
                }

                // Also reached when the cache holds no notes, so zero children and a non-matching
                // type give the same shared empty list.
                return EmptyList<TChild>.Default;
            }

            /// <summary>
            /// Keeps one bend dimension note per unfold note moniker. The base class compares the
            /// data from GetChildData with existing children through ChildDataEqual and creates
            /// missing ones with GetNewChild.
            /// </summary>
            private class BendDimensionNoteCache
                : ImplicitChildCache<IDrawingViewImplicitAnnotationContainer, IBendDimensionNote,
                                     IMoniker<OblaLio.Annotations.INote>>
            {
                public BendDimensionNoteCache(IDrawingViewImplicitAnnotationContainer parent) : base(parent)
                {
                }

                protected override void CheckUpdateParent(IDrawingViewImplicitAnnotationContainer parent)
                {
                    // This cache is only created by DrawingViewImplicitAnnotationContainer with
                    // itself as parent, so the cast holds.
                    var container = (DrawingViewImplicitAnnotationContainer)parent;
                    container.CheckUpdateNoteCache();
                }

                /// <summary>
                /// Yields one moniker per undeleted note in the unfold note collection. Each
                /// moniker names the note's occurrence inside the parent view, not the note itself.
                /// A deleted or missing view, missing unfold info or missing note collection yields
                /// nothing, which leaves the cache empty.
                /// </summary>
                protected override IEnumerable<IMoniker<OblaLio.Annotations.INote>> GetChildData(
                    IDrawingViewImplicitAnnotationContainer blockInstance)
                {
                    IDrawingView parentView = blockInstance.Parent;
                    if (parentView != null)
                    {
                        if (parentView.IsDeleted)
                            yield break;

                        var unfoldInfo = OblaLio.SheetMetal.SheetMetalUnfoldInfo.GetUnfoldInfo(parentView.RootPartMaster);
                        if (unfoldInfo == null)
                            yield break;

                        var noteCollection = unfoldInfo.GetNoteCollection();
                        if (noteCollection == null)
                            yield break;

                        foreach (IEvaluation note in noteCollection)
                        {
                            if (note is OblaLio.Annotations.INote target && target != null &&
                                !target.IsDeleted)
                            {
                                // The occurrence ties the note to this view's instance, so the
                                // same unfold note shown in two views gives two distinct monikers.
                                var bodyOccurrence = ((IInstance)parentView).GetOccurrence<OblaLio.Annotations.INote>(target);
                                yield return bodyOccurrence.Moniker;
                            }
                        }
                    }
                }

                protected override bool ChildDataEqual(IBendDimensionNote child,
                                                       IMoniker<OblaLio.Annotations.INote> data)
                {
                    // An existing child is reused when its implicit index equals the moniker.
                    // object.Equals is used, so two null values also count as equal.
                    return Equals(child.ImplicitEvalIndex, data);
                }

                protected override IBendDimensionNote GetNewChild(
                    IDrawingViewImplicitAnnotationContainer container,
                    IMoniker<OblaLio.Annotations.INote> data)
                {
                    return new BendDimensionNote(container, data);
                }
            }
        }

        /// <summary>
        /// Sketch that shows, on one plane, only the rendering curves whose visibility flags
        /// overlap the requested ones. Children are rebuilt from the stored curves on each
        /// GetChildren call, and nothing is cached.
        /// </summary>
        private class AreaRenderingSketch : SketchFactory
        {
            private readonly OblaLio.Modeler.Visibility visibility;
            private readonly IPlane plane;
            private readonly ICollection<IRenderingCurve> renderingCurves;

            public override IPlane Plane
            {
                get { return this.plane; }
            }

            public override IList<TChild> GetChildren<TChild>()
            {
                List<TChild> children = new List<TChild>();
                foreach (IRenderingCurve renderingCurve in this.renderingCurves)
                {
                    // Bitwise test on the visibility flags: a curve is kept if it shares at least
                    // one flag with the requested visibility. For example, a curve marked both
                    // hidden and visible passes a visible-only request.
                    if ((renderingCurve.Visibility & this.visibility) != 0)
                    {
                        ITrimmedCurve trimmedCurve =
                            ProjectionHelper.ProjectTrimmedCurve(renderingCurve.Curve, this.plane);
                        ISpline spl;
                        Interval interval;
                        // Only projected curves whose geometry is a modeler curve are passed to
                        // the spline simplification helper. When that helper succeeds, the curve
                        // is replaced by the returned spline trimmed to the returned interval;
                        // otherwise the projected curve is kept as is.
                        if (((IHasGeometry)trimmedCurve).IsGeometry<IModelerCurve>() &&
                            SplineCurve.MichaelPseudoSimplify(trimmedCurve, out spl, out interval))
                            trimmedCurve = (ITrimmedCurve)new TrimmedCurve((ICurve)spl, interval);
                        TChild child =
                            new RenderingSketchCurve(trimmedCurve, renderingCurve.Color, renderingCurve.Layer) as
                                TChild;
                        children.Add(child);
                    }
                }

                return (IList<TChild>)children;
            }

            public AreaRenderingSketch(
                OblaLio.Modeler.Visibility visibility,
                IPlane plane,
                ICollection<IRenderingCurve> renderingCurves)
            {
                this.visibility = visibility;
                this.plane = plane;
                this.renderingCurves = renderingCurves;
            }
        }

        /// <summary>
        /// Rendering that draws the filtered section border curves in sheet space. The model
        /// transform is the view's transform to sheet, the view transform is identity, and the
        /// bounds are the whole view's bounds rather than those of the curves.
        /// </summary>
        private class SectionBorderRendering : IRendering
        {
            private readonly IDrawingView view;
            private readonly OblaLio.Modeler.Visibility visibility;
            private readonly IPlane plane;
            private readonly ICollection<IRenderingCurve> renderingCurves;

            public OblaLio.Modeler.Visibility Visibility
            {
                get { return this.visibility; }
            }

            public Matrix ModelTransform
            {
                get { return this.view.TransformToSheet; }
            }

            public Matrix ViewTransform
            {
                get { return Matrix.Identity; }
            }

            public OblaLio.Sketch.ISketch Sketch
            {
                // A new sketch is built on each access from the same curve collection, so changes
                // to that collection show up the next time Sketch is read.
                get { return (OblaLio.Sketch.ISketch)new AreaRenderingSketch(this.visibility, this.plane, this.renderingCurves); }
            }

            public Box GetBoundingBox(Matrix trans)
            {
                return ((OblaLio.Geometry.IBounded)this.view).GetBoundingBox(trans);
            }

            internal SectionBorderRendering(
                IDrawingView view,
                OblaLio.Modeler.Visibility visibility,
                IPlane plane,
                ICollection<IRenderingCurve> renderingCurves)
            {
                this.visibility = visibility;
                this.plane = plane;
                this.renderingCurves = renderingCurves;
                this.view = view;
            }
        }

        /// <summary>
        /// Lazy sequence: nothing is walked at construction. Each enumeration walks the sketch item
        /// again along the part item's path and reads the window's layout-curve setting at that
        /// moment.
        /// </summary>
        private class VisibleSketchCurves : IEnumerable<ISketchCurve>
        {
            private readonly IHostWindow window;
            private readonly RenderPartItem partItem;
            private readonly RenderSketchItem sketchItem;
            private readonly IPlane masterSketchPlane;
            private readonly bool showConstructionCurvesOffPlane;
            private readonly bool forceAll;

            public IEnumerator<ISketchCurve> GetEnumerator()
            {
                return this.sketchItem.WalkVisibleSketchCurves((IList<IInstance>)this.partItem.Path,
                                                               ((IHostWindow)this.window).ShowLayoutCurves,
                                                               this.showConstructionCurvesOffPlane,
                                                               this.masterSketchPlane, this.forceAll).GetEnumerator();
            }

            /// <summary>
            /// The non-generic enumerator forwards to the generic one, so both produce the same
            /// walk.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return (System.Collections.IEnumerator)this.GetEnumerator();
            }

            public VisibleSketchCurves(
                IHostWindow window,
                RenderPartItem partItem,
                RenderSketchItem sketchItem,
                IPlane masterSketchPlane,
                bool showConstructionCurvesOffPlane,
                bool forceAll)
            {
                this.window = window;
                this.partItem = partItem;
                this.sketchItem = sketchItem;
                this.masterSketchPlane = masterSketchPlane;
                this.showConstructionCurvesOffPlane = showConstructionCurvesOffPlane;
                this.forceAll = forceAll;
            }
        }

        /// <summary>
        /// Stored as a byte to keep the per-view footprint small; the alias below makes Valid
        /// compare equal to UpdatedFromDirectlyProvidedBuildData.
        /// </summary>
        private enum RenderListState : byte
        {
            Invalidated,
            UpdatedFromLeftoverBuildData,
            UpdatedFromDirectlyProvidedBuildData,
            // The list built from the data the caller gave, for the caller's transform (a list
            // rebuilt from leftover data is built for TransformToSheet already).
            Valid = UpdatedFromDirectlyProvidedBuildData,
        }

        /// <summary>
        /// Remembers the last seen evaluation, session and document update states, and calls the
        /// view's matching refresh method when one of them changes. Because it is a mutable struct,
        /// CheckUpdate must be called on the stored field itself; calling it on a copy would update
        /// only the copy.
        /// </summary>
        private struct DrawingViewCachedDataState
        {
            private IUpdateState updateState;
            private EvalContextUpdateState contextUpdateState;
            private OblaLio.SessionCore.SessionUpdateState lastSessionUpdateState;
            private ObjectId lastDocumentUpdateState;

            public void CheckUpdate(DrawingView obj)
            {
                EvalContextUpdateState contextUpdateState;
                IUpdateState updateState = obj.Context.GetUpdateState(obj, this.updateState,
                                                                       this.contextUpdateState, out contextUpdateState);
                // The evaluation state is compared by reference. On the first call the stored
                // state is null, so the new state is only recorded and no dependent data is
                // refreshed.
                if (!ReferenceEquals((object)this.updateState, (object)updateState))
                {
                    if (this.updateState != null)
                        obj.UpdateEvaluationUpdateStateDependentData();
                    this.updateState = updateState;
                }

                // The context state is overwritten on every call, so the next GetUpdateState call
                // compares against the latest context state.
                this.contextUpdateState = contextUpdateState;
                OblaLio.SessionCore.SessionUpdateState currentSessionUpdateState =
                    OblaLio.UserInterface.Session.Current.CurrentSessionUpdateState;
                // The session and document checks run on every call and do not depend on the
                // evaluation check. On the first call they fire whenever the current value differs
                // from the field's default.
                if (currentSessionUpdateState != this.lastSessionUpdateState)
                {
                    this.lastSessionUpdateState = currentSessionUpdateState;
                    obj.UpdateSessionDependentData();
                }

                ObjectId updateState1 = obj.Context.Document.UpdateState;
                if (updateState1 != this.lastDocumentUpdateState)
                {
                    this.lastDocumentUpdateState = updateState1;
                    obj.UpdateDocumentDependentData();
                }
            }

            /// <summary>
            /// Calls to this method are compiled only when DEBUG is defined.
            /// </summary>
            [System.Diagnostics.Conditional("DEBUG")]
            internal void AssertUpToDate(DrawingView obj)
            {
            }
        }

        public ClippingBoundaryType BoundaryType
        {
            get
            {
                // The current check-update flag is saved and restored in finally, so the
                // suspension made here is undone even if computing the boundary type throws.
                bool checkUpdateIsActive = this.CheckUpdateIsActive;
                try
                {
                    this.CheckUpdateAndSuspend();
                    // The computed type is cached in the nullable field, so later reads skip
                    // GetBoundaryType.
                    if (!this.boundaryType.HasValue)
                        this.boundaryType = new ClippingBoundaryType?(this.GetBoundaryType());
                    return (ClippingBoundaryType)this.boundaryType;
                }
                finally
                {
                    this.RestoreCheckUpdate(checkUpdateIsActive);
                }
            }
            set
            {
                // The comparison reads through the getter, so it sees the cached or freshly
                // computed current type.
                if (this.BoundaryType == value)
                    return;
                switch (value)
                {
                    case ClippingBoundaryType.None:
                        // Switching to None clears the boundary curve, attachment point and source
                        // view of every explicit view region child, so the view is no longer
                        // clipped or tied to a source view.
                        foreach (IViewRegion explicitChild in this.GetExplicitChildren<IViewRegion>())
                        {
                            explicitChild.BoundaryCurve = null;
                            explicitChild.RegionAttachmentPoint = null;
                            explicitChild.SourceView = (IDrawingView)null;
                        }

                        break;
                    case ClippingBoundaryType.Partial:
                        // Partial can only be reached from Detail. From any other type, the setter
                        // returns here without changing anything and without refreshing notes.
                        if (this.BoundaryType != ClippingBoundaryType.Detail)
                            return;
                        IDrawingView viewForDetailView =
                            DrawingViewInternalHelper.GetDeterminantViewForDetailView(this);
                        if (viewForDetailView == null)
                            return;
                        ((IViewElement)this.Orientation).DetachFromDeterminant<IDrawingView>(viewForDetailView);
                        IViewRegion clippingViewRegion =
                            DrawingViewInternalHelper.GetSingleClippingViewRegion(this);
                        if (clippingViewRegion == null)
                            return;
                        clippingViewRegion.SourceView = (IDrawingView)null;
                        break;
                }

                // Reached after None, after a completed Detail-to-Partial change, and for any
                // value without its own case, which then only refreshes notes.
                DrawingViewHelper.RefreshDrawingViewNotes((IDrawingView)this);
            }
        }

        /// <summary>
        /// Precedence: an aligned principal view's type wins, then Detail for a detail view, then
        /// Partial if exactly one clipping region can be found, else None. For example, a detail
        /// view with no aligned principal view returns Detail even if it has a clipping region.
        /// </summary>
        private ClippingBoundaryType GetBoundaryType()
        {
            IDrawingView drawingView = this.AlignedPrincipalView;
            if (drawingView != null)
                return drawingView.BoundaryType;
            if (this.IsDetailView)
                return ClippingBoundaryType.Detail;
            return DrawingViewInternalHelper.GetSingleClippingViewRegion(this) != null
                       ? ClippingBoundaryType.Partial
                       : ClippingBoundaryType.None;
        }

        public bool UseSourceViewCrossHatchCosmetics
        {
            get { return this.Definition.UseSourceViewCrossHatchCosmetics; }
            set { this.Definition.UseSourceViewCrossHatchCosmetics = value; }
        }

        public IDrawingView DetailSourceView
        {
            get { return global::OblaLio.Drawing.DrawingViewInternalHelper.GetDeterminantViewForDetailView(this); }
        }

        /// <summary>
        /// The getter falls back to General when the helper cannot describe the view's orientation.
        /// </summary>
        public DrawingViewOrientationType OrientationType
        {
            get
            {
                DrawingViewOrientationType result;
                ICollection<DrawingViewOrientationType> validNewTypes;
                if (DrawingViewInternalHelper.GetOrientationTypeData((IDrawingView)this, out result,
                                                                     out validNewTypes))
                    return result;
                return DrawingViewOrientationType.General;
            }
            set
            {
                DrawingViewOrientationType currentType;
                ICollection<DrawingViewOrientationType> validNewTypes;
                // Rules in order: a view the helper cannot describe throws NotSupported, a target
                // outside the valid set throws NotImplemented, and the current type is a no-op.
                // Only then is a change attempted.
                if (!DrawingViewInternalHelper.GetOrientationTypeData((IDrawingView)this, out currentType,
                                                                      out
                                                                          validNewTypes))
                    throw Error.NotSupportedException((object)this);
                if (!validNewTypes.Contains(value))
                    throw Error.NotImplementedException((object)this);
                if (currentType == value)
                    return;
                // The helper's conversion is tried first. Success refreshes notes and ends here,
                // so the determinant removal below runs only when the helper does not handle the
                // change.
                if (DrawingViewInternalHelper.TryChangeOrientationTypeFromProjected(this, currentType, value, true))
                {
                    DrawingViewHelper.RefreshDrawingViewNotes((IDrawingView)this);
                    return;
                }

                // The fallback covers only a change from a projected, auxiliary or linked view to
                // General. Every other pair that passes validation but is not handled by the
                // helper ends in the NotImplemented throw below.
                if (currentType == DrawingViewOrientationType.Auxiliary ||
                    currentType == DrawingViewOrientationType.Projected ||
                    currentType == DrawingViewOrientationType.TopProjected ||
                    currentType == DrawingViewOrientationType.BottomProjected ||
                    currentType == DrawingViewOrientationType.LeftProjected ||
                    currentType == DrawingViewOrientationType.RightProjected ||
                    currentType == DrawingViewOrientationType.Linked)
                {
                    if (value == DrawingViewOrientationType.General)
                    {
                        // Removing the determinants from orientation, placement, scaling and
                        // origin frees the view from the views it was derived from; the getter is
                        // then re-read to confirm that the view really became General.
                        DrawingViewInternalHelper.TryRemoveExistingDeterminants(this,
                                                                                OblaLio.Collections.Walk.Over<IViewElement>((IViewElement)this.Orientation,
                                                                                    (IViewElement)this.Placement,
                                                                                    (IViewElement)this.Scaling,
                                                                                    (IViewElement)this.Origin));
                        if (this.OrientationType != DrawingViewOrientationType.General)
                            throw Error.UnexpectedCaseException(string.Format("failed to convert view to {0}", (object)value));
                        DrawingViewHelper.RefreshDrawingViewNotes((IDrawingView)this);
                        return;
                    }
                }

                throw Error.NotImplementedException((object)this);
            }
        }

        /// <summary>
        /// Applies the same two checks as the setter's first steps. A true result does not promise
        /// that the setter succeeds, because the setter also needs the helper conversion or the
        /// projected-to-General path.
        /// </summary>
        public bool ValidNewOrientationType(DrawingViewOrientationType newType)
        {
            DrawingViewOrientationType currentType;
            ICollection<DrawingViewOrientationType> validNewTypes;
            return DrawingViewInternalHelper.GetOrientationTypeData((IDrawingView)this, out currentType,
                                                                    out
                                                                        validNewTypes) &&
                   validNewTypes.Contains(newType);
        }

        public DrawingViewAlignmentType AlignmentType
        {
            get
            {
                // A view with no placement element is reported as Independent.
                OblaLio.Drawing.IPlacementElement placement = this.Placement;
                if (placement == null)
                    return DrawingViewAlignmentType.Independent;
                return placement.AlignmentType;
            }
            set
            {
                // A missing placement is created at the origin before the equality check. An
                // assignment that turns out to be a no-op can therefore still add a placement
                // element.
                if (this.Placement == null)
                    DrawingViewFactory.CreateOrGetPlacementElement((IDrawingView)this, Point3D.Origin);
                if (value == this.AlignmentType)
                    return;
                switch (value)
                {
                    case DrawingViewAlignmentType.Independent:
                        // The origin and position are read before the relationships are cleared,
                        // so that the view can be pinned where it currently is instead of jumping.
                        Point3D originToSheet = this.Origin.ModelOrigin;
                        Point3D placedPosition = this.Placement.Position;
                        this.Placement.Relationships = EmptyList<IPlacementViewRelationship>.Default;
                        // The derived origin is replaced by one absolute origin relationship at
                        // the old model origin.
                        this.Origin.Relationships = CollectionHelper.Create<IOriginViewRelationship>(
                            new IOriginViewRelationship[] { new AbsoluteOriginViewRelationship(originToSheet) });
                        this.Placement.UserPosition = placedPosition;
                        break;
                    case DrawingViewAlignmentType.Aligned:
                        // Aligning needs a single determinant view for the orientation, a
                        // different orientation transform from that view, and a projected,
                        // auxiliary or linked orientation type. Each failure throws the same
                        // command error naming the view.
                        IDrawingView alignedView = ((IViewElement)this.Orientation).SingleDeterminantView;
                        if (alignedView == null)
                            throw CommandException.Create(string.Format(
                                                              Properties.Resources
                                                                        .ViewIsNotAProjectionAndCannotBeAligned,
                                                              (object)DrawingViewNameHelper.GetDrawingViewNameForStructureView(this)));
                        if (((ITransformInstance)alignedView.Orientation).Transform ==
                            ((ITransformInstance)this.Orientation).Transform)
                            throw CommandException.Create(string.Format(
                                                              Properties.Resources
                                                                        .ViewIsNotAProjectionAndCannotBeAligned,
                                                              (object)DrawingViewNameHelper.GetDrawingViewNameForStructureView(this)));
                        switch (this.OrientationType)
                        {
                            case DrawingViewOrientationType.Auxiliary:
                            case DrawingViewOrientationType.TopProjected:
                            case DrawingViewOrientationType.BottomProjected:
                            case DrawingViewOrientationType.LeftProjected:
                            case DrawingViewOrientationType.RightProjected:
                            case DrawingViewOrientationType.Projected:
                            case DrawingViewOrientationType.Linked:
                                {
                                    // Annotation placement is watched around the change and
                                    // committed only after the property change has run; an
                                    // exception skips the commit.
                                    using (var watchPosition =
                                        new WatchAnnotationPlacementRelativeToLeaderAttachViews(this.Parent))
                                    {
                                        DrawingView.SetAlignmentTypeTask operation =
                                            new DrawingView.SetAlignmentTypeTask(alignedView);
                                        DrawingViewHelper.ChangeDrawingViewPropertySafely((IDrawingView)this,
                                                                                          new SetPropertyDelegate<IDrawingView>(
                                                                                              operation.Task), true,
                                                                                          false,
                                                                                          Properties.Resources
                                                                                                    .ChangeViewAlignment);
                                        watchPosition.Commit();
                                    }

                                    break;
                                }
                            default:
                                throw CommandException.Create(string.Format(
                                                                  Properties.Resources
                                                                            .ViewIsNotAProjectionAndCannotBeAligned,
                                                                  (object)DrawingViewNameHelper.GetDrawingViewNameForStructureView(this)));
                        }

                        break;
                    default:
                        // Any alignment value without its own case is rejected with an empty
                        // message.
                        throw CommandException.Create(string.Empty);
                }
            }
        }

        /// <summary>
        /// Returns at most one view. For an independent view it is the orientation's single
        /// determinant, offered only if alignment is allowed. For an aligned view it is the
        /// placement's current determinant. Every other case returns an empty collection.
        /// </summary>
        public ICollection<IDrawingView> ValidNewAlignmentViews
        {
            get
            {
                switch (this.AlignmentType)
                {
                    case DrawingViewAlignmentType.Independent:
                        if (!this.ValidNewAlignmentType(DrawingViewAlignmentType.Aligned))
                            return EmptyCollection<IDrawingView>.Default;
                        IDrawingView singleDeterminantView = ((IViewElement)this.Orientation).SingleDeterminantView;
                        if (singleDeterminantView != null)
                            return (ICollection<IDrawingView>)new IDrawingView[1]
                            {
                                singleDeterminantView
                            };
                        return EmptyCollection<IDrawingView>.Default;
                    case DrawingViewAlignmentType.Aligned:
                        IDrawingView drawingView = ((IViewElement)this.Placement).SingleDeterminantView;
                        if (drawingView != null)
                            return (ICollection<IDrawingView>)new IDrawingView[1]
                            {
                                drawingView
                            };
                        return EmptyCollection<IDrawingView>.Default;
                    default:
                        return EmptyCollection<IDrawingView>.Default;
                }
            }
        }

        /// <summary>
        /// Mirrors the setter's rules without side effects: the current type is always valid,
        /// Independent is always valid, and Aligned needs the same three checks the setter
        /// enforces.
        /// </summary>
        public bool ValidNewAlignmentType(DrawingViewAlignmentType newType)
        {
            if (newType == this.AlignmentType)
                return true;
            switch (newType)
            {
                case DrawingViewAlignmentType.Independent:
                    return true;
                case DrawingViewAlignmentType.Aligned:
                    IDrawingView alignedView = ((IViewElement)this.Orientation).SingleDeterminantView;
                    if (alignedView == null)
                        return false;
                    if (((ITransformInstance)alignedView.Orientation).Transform ==
                        ((ITransformInstance)this.Orientation).Transform)
                        return false;
                    switch (this.OrientationType)
                    {
                        case DrawingViewOrientationType.Auxiliary:
                        case DrawingViewOrientationType.TopProjected:
                        case DrawingViewOrientationType.BottomProjected:
                        case DrawingViewOrientationType.LeftProjected:
                        case DrawingViewOrientationType.RightProjected:
                        case DrawingViewOrientationType.Projected:
                        case DrawingViewOrientationType.Linked:
                            return true;
                        default:
                            return false;
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// NotProjectionView is an alias with the same value as None.
        /// </summary>
        public enum ProjectionViewLabelType
        {
            None,
            Projected,
            Auxiliary,
            NotProjectionView = None,
        }

        /// <summary>
        /// Holds a target orientation so that Task can be used as a single-argument view delegate;
        /// a null view is ignored.
        /// </summary>
        private class SetAbsoluteOrientationTask
        {
            private Matrix orientation;

            public SetAbsoluteOrientationTask(Matrix orientation)
            {
                this.orientation = orientation;
            }

            public void Task(IDrawingView view)
            {
                if (view == null)
                    return;
                view.Orientation.SetAbsoluteOrientation(this.orientation);
            }
        }

        /// <summary>
        /// Holds a 2D shift so that Task can move one view through the same helper used for moving
        /// several views; a null view is ignored.
        /// </summary>
        private class MoveViewTask
        {
            private Vector shift2d;

            public MoveViewTask(Vector shift2d)
            {
                this.shift2d = shift2d;
            }

            public void Task(IDrawingView view)
            {
                if (view == null)
                    return;
                DrawingViewHelper.MoveView(new IDrawingView[1] { view }, this.shift2d);
            }
        }

        /// <summary>
        /// Provider that never skips a cross cut: it returns false for every body, part and path.
        /// The private constructor leaves the shared Instance as its only access point.
        /// </summary>
        private class DummySkipCrossCutProvider : IsSkipCrossCutProvider
        {
            private DummySkipCrossCutProvider()
            {
            }

            public bool IsSkipCrossCut(INominalBody nomBodyOcc, IPart part, IComponent[] path,
                                       IPart rootPart)
            {
                return false;
            }

            public static DrawingView.DummySkipCrossCutProvider Instance
            {
                get { return Singleton<DrawingView.DummySkipCrossCutProvider>.Instance; }
            }
        }

        /// <summary>
        /// Delegate body used by the Aligned case of AlignmentType; it ties the view's placement to
        /// the determinant view.
        /// </summary>
        private class SetAlignmentTypeTask
        {
            private readonly IDrawingView determinantView;

            public SetAlignmentTypeTask(IDrawingView determinantView)
            {
                this.determinantView = determinantView;
            }

            public void Task(IDrawingView view)
            {
                // The position is captured first and written back as the user position after the
                // relationships change, so that the view stays where it was placed.
                Point3D placedPosition = view.Placement.Position;
                List<IPlacementViewRelationship> relationships = new List<IPlacementViewRelationship>();
                // The new list holds only the projection alignment relationship, and it replaces
                // any placement relationships the view had before.
                relationships.Add((IPlacementViewRelationship)new ProjectionAlignedRelationship(this.determinantView));
                view.Placement.Relationships = (IList<IPlacementViewRelationship>)relationships;
                DrawingViewFactory.LinkModelOriginToDeterminant(view, this.determinantView);
                view.Placement.UserPosition = placedPosition;
            }
        }
    }
}
