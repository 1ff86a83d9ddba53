/*
 * Defines the drawing annotation that marks where a section cut passes through an arrow view and
 * ties that view to the view showing the resulting cross section. Display geometry (arrow lines,
 * top contour, side lines, export curves and pick planes) is built by CreateData through
 * TryCreateData. It is cached in private fields until Update clears them, and the calculator used
 * depends on whether the outer cross section of the section view is planar or composite.
 * Drag-handle edits (arrow length, side offsets, principal plane, composite segments) either write
 * lengths, offsets and depth into the definition or rebuild the composite segment list through
 * DrawingViewFactory, then refresh the arrow. Segment handles live in an implicit child cache
 * keyed by plane index, which is invalidated when the definition's update state changes.
 * Selection, highlighting, layer and visibility members work through the arrow view, the cross
 * section view and the notes that reference this arrow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// The <see cref="CrossSectionArrow"/> is an annotation that defines the position of a <see cref="CrossSection"/>.
    /// The <see cref="CrossSection"/> that a <see cref="CrossSectionArrow"/> is referring to can only be seen in <see cref="CrossSectionView"/>.
    /// The plane that cuts the model for a cross section is controlled by this arrow definition which also specifies
    /// the moniker referring to the cross section view.
    /// </summary>
    public class CrossSectionArrow : Evaluation, IDeleteParent, ICrossSectionArrow, IHasLayer, IHasModifiableMasterVisibility, ISelectable, ISelectionHitComparable, IHighlightable
    {
        /// <summary>
        /// Creates a <see cref="CrossSectionArrow"/>.
        /// </summary>
        /// 
        /// <param name="context">A context to record from and report functional dependencies to.</param>
        /// <param name="definition">The related <see cref="IDefinition">evaluation definition</see>.</param>
        public CrossSectionArrow(IEvalContext context, IDefinition definition)
            : base(context, definition)
        {
            // The cache is created once per arrow and is readonly. Later refreshes call Invalidate
            // on it rather than replacing it, so handle lookups always go through the same cache
            // object.
            this.segmentHandlesCache = new SegmentHandlesCache(this);
        }

        /// <summary>
        /// Creates a new <see cref="CrossSectionArrow"/> defined with the length of the arrows.
        /// </summary>
        /// 
        /// <param name="parent">The <see cref="IDrawingSheet"/> which owns this <see cref="CrossSectionArrow"/>.</param>
        /// <param name="arrowView">
        /// The drawing view in which to create the <see cref="CrossSectionArrow"/>.
        /// </param>
        /// <param name="sectionView">
        /// The cross section view that is associated with the <see cref="CrossSectionArrow"/> object.
        /// </param>
        /// <param name="leftArrowLength">The length of the left arrow in document units.</param>
        /// <param name="rightArrowLength">The length of the right arrow in document units.</param>
        /// 
        /// <returns>A new <see cref="CrossSectionArrow"/> if the initial arrow parameters could be determined;
        /// otherwise null.</returns>
        public static ICrossSectionArrow Create(IDrawingSheet parent, IDrawingView arrowView, IDrawingView sectionView, double leftArrowLength, double rightArrowLength)
        {
            // All three inputs are checked before any geometry is computed, so a null argument
            // fails here and not deep inside the helper calls.
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(arrowView), arrowView);
            Argument.IsNotNull(nameof(sectionView), sectionView);

            // Could not determine initial cross section arrow parameters
            if (!TryGetInitialCrossSectionArrowParameters(arrowView, sectionView, leftArrowLength, rightArrowLength,
                    out Vector leftOffset, out Vector rightOffset, out Vector leftOffsetR4, out Vector rightOffsetR4, out double depth)) {
                // A null return means no cutting plane could be read from the section view or the
                // offset helper failed. Callers of Create must handle null instead of an arrow.
                return null;
            }

            // The definition is parented to the sheet's definition and evaluated in the sheet's
            // context. The evaluation, not the definition, is what the caller receives, and the
            // two setters below write through it into the definition.
            ICrossSectionArrow def = new CrossSectionArrowDef(parent.Definition, arrowView, sectionView, leftArrowLength, rightArrowLength,
                    leftOffset, rightOffset, leftOffsetR4, rightOffsetR4, depth).GetEvaluation(parent.Context);
            // The label is seeded from user settings, but the description starts hidden. Until
            // ShowCarGridDescription is turned on, CarGridSectionDescriptionGeometry returns the
            // invalid placeholder.
            def.CarGridDescriptionLabel = UserSettings.Default.CarGridSettings.CarGridDescriptionLabel;
            def.ShowCarGridDescription = false;
            return def;   
        }

        /// <summary>
        /// Tries to calculate the initial extent offsets and depth of a new cross section arrow.
        /// </summary>
        /// <returns><c>True</c> if successful; otherwise <c>false</c>.</returns>
        public static bool TryGetInitialCrossSectionArrowParameters(IDrawingView arrowView, IDrawingView sectionView, double leftArrowLength, double rightArrowLength,
            out Vector leftOffset, out Vector rightOffset, out Vector leftOffsetR4, out Vector rightOffsetR4, out double depth)
        {
            // Every output is zeroed first so that a false return still leaves defined values. On
            // the composite path leftOffset and rightOffset also stay zero, because only the R4
            // offsets and depth are computed there.
            leftOffset = Vector.Zero;
            rightOffset = Vector.Zero;
            leftOffsetR4 = Vector.Zero;
            rightOffsetR4 = Vector.Zero;
            depth = 0;
            // Both the outward plane and the plain section plane must be readable from the section
            // view, otherwise no arrow parameters can be derived. The flipped flag is produced but
            // not consulted afterwards.
            if (!TryGetModelCuttingPlane(sectionView, out IPlane modelCutPlane, out bool isCuttingPlaneFlipped))
            {
                return false;
            }
            // A planar section gets all five values from the offset helper, measured against the
            // model cutting plane.
            if (!sectionView.IsCompositeCrossSectionView)
            {
                return CrossSectionArrowHelper.TryCalculateArrowOffsets(arrowView, modelCutPlane, leftArrowLength, rightArrowLength,
                    out leftOffset, out rightOffset, out leftOffsetR4, out rightOffsetR4, out depth);
            }
            // A composite section derives its initial R4 offsets and depth from its first and last
            // composite segments.
            return TryGetInitialCompositeArrowSettings(arrowView, sectionView, modelCutPlane, leftArrowLength, rightArrowLength,
                out leftOffsetR4, out rightOffsetR4, out depth);
        }

        /// <summary>
        /// Holds the computed car grid description geometry. Null means not yet computed; Update
        /// resets it to null.
        /// </summary>
        private ICarGridSectionDescriptionGeometry carGridSectionDescriptionGeometry = null;
        /// <summary>
        /// Created lazily by GetCrossSectionArrowPrincipalHandle and then reused, so repeated
        /// requests return the same handle object.
        /// </summary>
        private ICrossSectionArrowPrincipalHandle principalHandle;
        private readonly SegmentHandlesCache segmentHandlesCache;
        /// <summary>
        /// The left (true) and right (false) length handles are built on first request in
        /// GetCrossSectionLengthHandle and kept for the arrow's lifetime.
        /// </summary>
        private ICrossSectionArrowLengthHandle leftLengthHandle;
        private ICrossSectionArrowLengthHandle rightLengthHandle;
        /// <summary>
        /// Side offset handles follow the same lazy, create-once pattern as the length handles.
        /// </summary>
        private ICrossSectionArrowSideOffsetHandle leftSideOffsetHandle;
        private ICrossSectionArrowSideOffsetHandle rightSideOffsetHandle;
        /// <summary>
        /// Gets if the Car Grid Description should be displayed for this CrossSectionArrow
        /// </summary>
        public bool ShowCarGridDescription
        {
            // Stored on the definition, so the value persists with the document rather than with
            // this evaluation.
            get { return this.Definition.ShowCarGridDescription; }
            set { this.Definition.ShowCarGridDescription = value; }
        }
        /// <summary>
        /// Gets the text used for the car grid description.
        /// </summary>
        public string CarGridDescriptionLabel
        {
            get { return this.Definition.CarGridDescriptionLabel; }
            set { this.Definition.CarGridDescriptionLabel = value; }
        }

        /// <summary>
        /// Indicated whether the Car Grid Description Geometry can be computed.
        /// </summary>
        public bool CanComputeCarGridDescription
        {
            // The geometry is computed afresh on every read instead of using the cached field.
            // ShowCarGridDescription is ignored here, so this answers whether the geometry could
            // be shown, not whether it is shown. Composite aligned sections are rejected before
            // any computation.
            get {
                if (IsCompositeAligned) {
                    return false;
                }
                var cangedsg = CalculateCarGridSectionDescriptionGeometry();
                return cangedsg != null && cangedsg.IsValid;
            }
        }

        /// <summary>
        /// Returns the shared invalid instance unless three conditions hold: the section is planar,
        /// the arrow view exists and is not deleted, and a car grid presentation is found for that
        /// view. Only then is the real geometry requested.
        /// </summary>
        private ICarGridSectionDescriptionGeometry CalculateCarGridSectionDescriptionGeometry()
        {
            // Only offered in Planar section views
            if (this.CrossSection is IPlanarCrossSection == false) {
                return InvalidCarGridSectionDescriptionGeometry.Instance;
            }
            var cv = this.ArrowView;
            if (cv == null || cv.IsDeleted) {
                return InvalidCarGridSectionDescriptionGeometry.Instance;
            }
            ICarGridPresentation carGridPresentation;
            if (!CarGridHelper.TryGetCarGridPresentation(cv, out carGridPresentation)) {
                return InvalidCarGridSectionDescriptionGeometry.Instance;
            }
            // The helper receives the document units of this arrow, the arrow view, the grid
            // presentation, this arrow and the current label, so changing any of these needs a
            // recompute.
            return CarGridHelper.GetCarGridSectionDescriptionGeometry(DocumentUnitHelper.GetUnits(this), cv, carGridPresentation, this, this.CarGridDescriptionLabel);
        }

        /// <summary>
        /// Gets the CarGridSectionDescriptionGeometry
        /// </summary>
        public ICarGridSectionDescriptionGeometry CarGridSectionDescriptionGeometry
        {
            get {
                // CheckUpdate runs before the cache is read, so the cached geometry is looked at
                // only after the shared cached-data state has been checked.
                CheckUpdate();
                if (carGridSectionDescriptionGeometry == null) {
                    // When the description is hidden, the placeholder is returned without being
                    // stored, so turning it on later computes real geometry on the next read. Once
                    // a value is stored, this check is skipped until Update clears the field.
                    if (ShowCarGridDescription == false) {
                        return InvalidCarGridSectionDescriptionGeometry.Instance;
                    }
                    carGridSectionDescriptionGeometry = CalculateCarGridSectionDescriptionGeometry();                        
                }
                return carGridSectionDescriptionGeometry;
            }
        }

        #region IHasLayer Members
        /// <summary>
        /// Indicates if the ability to change the <see cref="IHasLayer.Layer"/> is disabled.
        /// </summary>
        public bool IsLayerReadOnly
        {
            // The layer can always be changed. The change is applied to the arrow view and the
            // notes, see IHasLayer.Layer.
            get { return false; }
        }

        ILayer IHasLayer.Layer
        {
            // The arrow has no layer of its own; it reports the layer of its arrow view.
            get { return AppearanceHelper.GetLayer(this.ArrowView); }
            set
            {
                AppearanceHelper.SetLayer(this.ArrowView, value);
                // Each note that references this arrow is moved to the same layer, so the notes
                // stay on the layer of their target.
                foreach (INote note in Note.GetNotesReferencingThis(this, this.Parent))
                {
                    // annotation defaults to the layer of its target
                    AppearanceHelper.SetLayer(note, value);
                }
            }
        }

        bool IHasLayer.IsLocked
        {
            // Locking is not supported, so the getter reports false and the setter discards the
            // value.
            get { return false; } //we have no locked property
            set {}  //we have no locked property
        }

        // we don't have a LineStyle
        ILineStyle IHasLayer.LineStyle
        {
            get { return null; }
            set {}
        }

        // we don't have a LineWeight
        LineWeight IHasLayer.LineWeight
        {
            get { return LineWeight.None; }
            set {}
        }

        /// <summary>
        /// Gets or sets the master override visibility. <value>False</value> if the arrow view or the cross section view
        /// is hidden, <value>null</value> otherwise. Setting it applies the visibility to the notes referencing this arrow.
        /// </summary>
        public bool? MasterOverrideVisibility
        {
            get {
                // The arrow view is cast to IHasModifiableMasterVisibility. If it does not
                // implement that interface, the cast throws InvalidCastException.
                bool? visible = ((IHasModifiableMasterVisibility)this.ArrowView).MasterOverrideVisibility;

                if (visible == false)
                {
                    return false;
                }

                // The cross section view is consulted only when the arrow view is not hidden.
                visible = ((IHasModifiableMasterVisibility)this.CrossSectionView).MasterOverrideVisibility;

                if (visible == false)
                {
                    return false;
                }

                // The getter yields only false or null, never true. It reports hidden when either
                // view is hidden and otherwise defers.
                return null;
            }
            set {
                // Setting visibility changes only the notes that reference this arrow, not the
                // arrow view or the section view. The parent sheet is cast to IHasVisualOverride
                // for the override context.
                foreach (INote note in Note.GetNotesReferencingThis(this, this.Parent)) {
                    // annotation defaults to the visibility of its target
                    AppearanceHelper.SetVisible(note, value, (IHasVisualOverride)this.Parent);
                }
            }
        }

        #endregion

        #region ICrossSectionArrow Members

        /// <summary>
        /// Gets the target moniker for a specific target context.
        /// Useful when using this object as a definition for other objects.
        /// </summary>
        public IMoniker<ICrossSectionArrow> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is resolved relative to the supplied context, so it can be stored in
            // definitions evaluated in a different context than this arrow's.
            return GetMoniker<ICrossSectionArrow>(sourceContext);
        }

        /// <summary>
        /// Gets the moniker associated with this object.
        /// Useful when using this object as a definition for other objects.
        /// </summary>
        public IMoniker<ICrossSectionArrow> Moniker
        {
            get { return GetMoniker<ICrossSectionArrow>(this.Context); }
        }

        /// <summary>
        /// The definition that defines the behavior of this Evaluation.
        /// </summary>
        /// 
        /// <value>A instance of an <see cref="ICrossSectionArrowDef"/>.</value>
        public new ICrossSectionArrowDef Definition
        {
            // The base definition is cast to ICrossSectionArrowDef; all length, offset, depth and
            // moniker properties below read and write through it.
            get { return (ICrossSectionArrowDef)base.Definition; }
        }

        /// <summary>
        /// Gets or sets the parent of this <see cref="CrossSectionArrow"/> object.
        /// </summary>
        /// 
        /// <value>The sheet that contains this cross section arrow.</value>
        public new IDrawingSheet Parent
        {
            get
            {
                return (IDrawingSheet)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <summary>
        /// Creates a <see cref="ICrossSectionArrowPrincipalHandle"/> or returns the existing one if it already exists in the cache
        /// </summary>
        public ICrossSectionArrowPrincipalHandle GetCrossSectionArrowPrincipalHandle(ICrossSectionArrow crossSectionArrow)
        {
            // The argument is used only when the handle is first created. Later calls return the
            // cached handle whatever arrow is passed.
            if (principalHandle == null)
            {
                principalHandle = new CrossSectionArrowPrincipalHandle(crossSectionArrow);
            }
            return principalHandle;
        }

        /// <summary>
        /// Gets the <see cref="ICrossSectionArrowPrincipalHandle"/>
        /// </summary>
        public ICrossSectionArrowPrincipalHandle PrincipalHandle
        {
            get { return GetCrossSectionArrowPrincipalHandle(this); }
        }

        #endregion

        /// <summary>
        /// Implements the <see cref="IHasInstance.CreateOccurrence"/> function for this instance.
        /// <para>
        /// This removes the <see cref="CrossSectionArrow"/> in the new <see cref="IInstance"/>.
        /// </para>
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        /// <summary>
        /// Handle the deletion of a child. This method is called in response to the <see cref="IEvaluation.Delete"/> method.
        /// </summary>
        /// 
        /// <param name="child">The child that is being deleted.</param>
        /// <returns><c>True</c> if this parent handles the deletion of the child; otherwise <c>false</c>.</returns>
        public bool HandleChildDeletion(IEvaluation child)
        {
            // Deletion dispatch: the section must be composite and not frozen, and the child must
            // be a segment handle. Horizontal dimension handles reset their segment; aligned
            // handles at the first or last segment remove that end of the section. Every other
            // case deletes the whole arrow at the end.
            ICrossSectionArrowSegmentHandle handle = child as ICrossSectionArrowSegmentHandle;
            if (handle != null) {
                ICompositeCrossSection compositeCrossSection = this.GetCrossSection<ICompositeCrossSection>();
                if (compositeCrossSection != null && !compositeCrossSection.IsFrozen) {
                    ISectionSegment[] allSegments = compositeCrossSection.Segments;
                    if (allSegments != null) {
                        if (handle.Type == CompositeSegmentType.DimensionHorizontalSegmentType) {
                            // The handle's SegmentIndex indexes the section's segment array
                            // directly, so it must be within 0..Segments.Length-1.
                            ISectionSegment selectedSegment = allSegments[handle.SegmentIndex];
                            // The copy keeps break location and step type. Its third argument,
                            // which other calls fill with ArcRadius, is null here, so the arc
                            // radius of that segment is dropped.
                            selectedSegment = selectedSegment.GetCopy(selectedSegment.BreakLocation, selectedSegment.StepType, null);
                            List<ISectionSegment> newSegments = new List<ISectionSegment>(allSegments);
                            newSegments[handle.SegmentIndex] = selectedSegment;
                            // The principal geometry is passed as null and only the segment list
                            // changes. The handle counts as handled and the arrow survives.
                            DrawingViewFactory.ModifyCompositeCrossSectionView(this.CrossSectionView, null, newSegments.ToArray());
                            return true;
                        }
                        else if (handle.Type == CompositeSegmentType.AlignedSegmentType) {
                            int selectedIndex = handle.SegmentIndex;
                            // Only the first or last aligned segment can be removed this way. A
                            // middle aligned segment falls through to deleting the whole arrow.
                            if (selectedIndex == 0 || selectedIndex == allSegments.Length - 1) {
                                AlignedSegment alignedSegment = allSegments[selectedIndex] as AlignedSegment;
                                IDictionary<int, Pair<int, int>> chunkDict = compositeCrossSection.SectionChunksDictionary;
                                if (alignedSegment != null && chunkDict != null) {
                                    // The chunk dictionary keys are sorted so that the smallest
                                    // key pairs with the first segment and the largest with the
                                    // last. For example, keys {2, 0, 5} sort to [0, 2, 5];
                                    // selectedIndex 0 picks 0 and the last index picks 5.
                                    List<int> allArrowViewIndex = new List<int>(chunkDict.Keys);
                                    allArrowViewIndex.Sort();
                                    int itemToDelete = -1;
                                    if (selectedIndex == 0) {
                                        itemToDelete = allArrowViewIndex[0];
                                    }
                                    else {
                                        itemToDelete = allArrowViewIndex[allArrowViewIndex.Count - 1];
                                    }
                                    // A key of 0 is never removed here. Control then drops to the
                                    // horizontal-segment search below.
                                    if (itemToDelete != 0) {
                                        using (Transaction xn = new Transaction()) {
                                            // Sub views built for that chunk index are deleted
                                            // inside the transaction before the section is
                                            // rebuilt.
                                            foreach (var drawingView in DrawingViewHelper.GetAllAlignedSubViewsWithCrossSectionByIndex(this.Parent.Parent, compositeCrossSection, itemToDelete)) {
                                                drawingView.Delete();
                                            }
                                            bool result = false;
                                            // With more than two segments, the segment, its break
                                            // parameter and its stored segment points are removed
                                            // at the same index. GetBreakParams and
                                            // GetLastSegments return lists as long as Segments,
                                            // which keeps the three lists aligned.
                                            if (allSegments.Length > 2) {
                                                List<ISectionSegment> newSegments = new List<ISectionSegment>(allSegments);
                                                List<double?> breaksList = CrossSectionArrow.GetBreakParams(compositeCrossSection);
                                                List<Pair<Point3D, Point3D>?> segmentsList = CrossSectionArrow.GetLastSegments(compositeCrossSection);
                                                newSegments.RemoveAt(selectedIndex);
                                                breaksList.RemoveAt(selectedIndex);
                                                segmentsList.RemoveAt(selectedIndex);
                                                // When the last segment is removed, the new last
                                                // segment is copied with SectionStepType.None, so no
                                                // step remains after the final segment.
                                                if (selectedIndex == allSegments.Length - 1) {
                                                    ISectionSegment last = newSegments[newSegments.Count - 1];
                                                    last = last.GetCopy(last.BreakLocation, SectionStepType.None, null);
                                                    newSegments[newSegments.Count - 1] = last;
                                                }
                                                result = DrawingViewFactory.ModifyCompositeCrossSectionView(this.CrossSectionView, null, newSegments.ToArray(), breaksList.ToArray(), segmentsList.ToArray());
                                            }
                                            else {
                                                // With two or fewer segments, removing one would
                                                // leave a single segment, so the section is turned
                                                // into a planar section instead.
                                                result = TryCollapseToPlanarSection(compositeCrossSection, this);
                                            }
                                            // The arrow is reset and the transaction committed
                                            // only when the rebuild or collapse reported success.
                                            if (result) {
                                                DrawingViewHelper.ResetCrossSectionArrow(this);
                                                xn.Commit();
                                            }
                                        }
                                        // Update runs after the transaction block whether or not
                                        // it committed, so cached geometry is dropped in both
                                        // cases.
                                        this.Update();
                                        return true;
                                    }
                                }
                                // Reached for a first or last segment that is horizontal when the
                                // aligned removal above did not run. It removes the run of
                                // segments between this end and the nearest other horizontal
                                // segment.
                                if (allSegments[selectedIndex] is HorizontalSegment) {
                                    int firstHorizontalArrowViewIndex = selectedIndex;
                                    int lastHorizontalArrowViewIndex = selectedIndex;
                                    bool horizontalExist = false;
                                    // Forward scan from the first segment, for example [H0, A1,
                                    // H2, A3, H4] with selectedIndex 0: at i = 0, segment 1 is not
                                    // horizontal, so last = 0; at i = 1, segment 2 is horizontal,
                                    // so last = 1. Indices 0..1 are removed.
                                    if (selectedIndex == 0) {
                                        for (int i = 0; i < allSegments.Length - 1; i++) {
                                            if (allSegments[i + 1] is HorizontalSegment) {
                                                horizontalExist = true;
                                                lastHorizontalArrowViewIndex = i;
                                                break;
                                            }
                                            lastHorizontalArrowViewIndex = i;
                                        }
                                    }
                                    else {
                                        // Backward scan from the last segment: first becomes the
                                        // index just after the nearest earlier horizontal segment,
                                        // so the removed run ends at selectedIndex.
                                        for (int i = selectedIndex; i > 0; i--) {
                                            if (allSegments[i - 1] is HorizontalSegment) {
                                                horizontalExist = true;
                                                firstHorizontalArrowViewIndex = i;
                                                break;
                                            }
                                            firstHorizontalArrowViewIndex = i;
                                        }
                                    }
                                    if (horizontalExist) {    // Should be the only case
                                        using (Transaction xn = new Transaction()) {
                                            // Run length is inclusive. In the example above, 1 - 0
                                            // + 1 = 2 segments go, leaving 5 - 2 = 3.
                                            int itemToDeletelength = lastHorizontalArrowViewIndex - firstHorizontalArrowViewIndex + 1;
                                            int finalLength = allSegments.Length - itemToDeletelength;
                                            bool result = false;
                                            // At least two segments must remain for a composite
                                            // rebuild; otherwise the section collapses to planar.
                                            if (finalLength >= 2) {
                                                List<ISectionSegment> newSegments = new List<ISectionSegment>(allSegments);
                                                List<double?> breaksList = CrossSectionArrow.GetBreakParams(compositeCrossSection);
                                                List<Pair<Point3D, Point3D>?> segmentsList = CrossSectionArrow.GetLastSegments(compositeCrossSection);
                                                // RemoveRange is applied with the same start and
                                                // count to segments, breaks and segment points so
                                                // that they keep matching indices.
                                                newSegments.RemoveRange(firstHorizontalArrowViewIndex, itemToDeletelength);
                                                breaksList.RemoveRange(firstHorizontalArrowViewIndex, itemToDeletelength);
                                                segmentsList.RemoveRange(firstHorizontalArrowViewIndex, itemToDeletelength);
                                                result = DrawingViewFactory.ModifyCompositeCrossSectionView(this.CrossSectionView, null, newSegments.ToArray(), breaksList.ToArray(), segmentsList.ToArray());
                                            }
                                            else {
                                                result = TryCollapseToPlanarSection(compositeCrossSection, this);
                                            }
                                            if (result) {
                                                DrawingViewHelper.ResetCrossSectionArrow(this);
                                                xn.Commit();
                                            }
                                        }
                                        this.Update();
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Any case not handled above, including a planar section, a frozen composite or a
            // non-segment child, deletes the arrow and still reports the child as handled.
            this.Delete();
            return true;
        }

        /// <summary>
        /// Deleting the arrow removes every sub view of the cross section view and clears that
        /// view's outer region cross section.
        /// </summary>
        public override void Delete()
        {
            IDrawingView crossSectionView = this.CrossSectionView;
            if (crossSectionView != null)
            {
                DrawingViewHelper.TryDeleteAllSubViews(crossSectionView);
                crossSectionView.SetOuterRegionCrossSection(null);
            }
            // Note: Do NOT delete dependent privates.
        }

        /// <summary>
        /// Get the topmost hit on this <see cref="CrossSectionArrow"/> object.
        /// </summary>
        ///
        /// <returns>The <see cref="SelectionHit"/> on this object if it is selected; <see cref="SelectionHit.Empty"/> otherwise.</returns>
        public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // Returns the topmost entry from the full hit list; a null list is passed through to
            // SelectionHitList.GetFirstHit.
            return SelectionHitList.GetFirstHit(GetHitListOrNull(renderer, cursorRay));
        }

        /// <summary>
        /// Get a selection hit on a cross section arrow if it exists and the intersection of the specified cursor ray with the arrow
        /// is closer than pickRadius and closer than the existingHit (if it exists.)
        /// </summary>
        public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
        {
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Gets all of the hits on this cross section arrow.
        /// </summary>
        public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
        {
            // Never returns null: a missing list becomes an empty SelectionHitList.
            return GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
        }

        /// <summary>
        /// Gets all of the hits on this cross section arrow.
        /// </summary>
        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            // Without computed data there is nothing to pick, so null is returned instead of an
            // empty list.
            CrossSectionArrowData data = this.Data;
            if (data == null)
            {
                return null;
            }

            // The scene is taken from the concrete CursorRay type; the view counts as planar when
            // its screen Z direction is parallel to world Z.
            GraphicsScene drawingScene = ((CursorRay)cursorRay).View;
            bool isPlanarView = (drawingScene.ScreenDirZ).IsParallelTo(Direction.DirZ);
            IPlane pickPlane = Plane.PlaneXY;
            SelectionHitList hits = null;

            // The effective line weight of the cut line type decides whether picking tests the
            // drawn thickness of the contour.
            LineStyleHelper.GetEffectiveLineWeightByObjectType(this, UserDetailSettings.CrossSectionCutLineType, LineWeight.Thick, null, out double lineweight, out double? patternScale, out double emptyOrDashedSegmentLength);
            bool doLineweightCheck = drawingScene.IsLineWeightEnabled;
            // A zero line weight switches off thickness-based picking even when the scene shows
            // line weights.
            if (Accuracy.LengthIsZero(lineweight))
            {
                doLineweightCheck = false;
            }
            if (doLineweightCheck && isPlanarView)
            {
                // Thickness-based picking runs only in a planar view. It tests the contour chains
                // with the line weight, and the break ends the loop after the first chain.
                foreach (ICollection<Point3D[]> chain in this.ContourChains)
                {
                    SelectionHit hit = DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(this, chain, cursorRay, pickPlane, lineweight);
                    if (hit != null)
                    {
                        SelectionHitList.AddHit(ref hits, hit);
                    }
                    break;
                }
            }
            else
            {
                Point3D segmentEnd;
                // A planar arrow is picked where the cursor ray meets the section plane, limited
                // to the data's plane extent.
                if (!this.IsComposite)
                {
                    // Its planar, pick on the cross section plane.
                    ICurveEvaluation eval2 = Plane.IntersectPlaneAndLine(data.SectionPlane, cursorRay.Ray, data.PlaneExtent);
                    if (eval2 != null)
                    {
                        SelectionHitList.AddHit(ref hits, new SelectionHit(this, eval2.Point, eval2.Param));
                    }
                }
                else
                {
                    // Its composite, add in each position.
                    foreach (Pair<IPlane, BoxUV> planeToHit in data.Planes)
                    {
                        // Composite data holds one plane per segment with its own UV box. Null
                        // planes are skipped and each hit plane adds a hit.
                        IPlane plane = planeToHit.First;
                        if (plane != null)
                        {
                            ICurveEvaluation eval = Plane.IntersectPlaneAndLine(plane, cursorRay.Ray, planeToHit.Second);
                            if (eval != null)
                            {
                                SelectionHitList.AddHit(ref hits, new SelectionHit(this, eval.Point, eval.Param));
                            }
                        }
                    }
                }

                // Polyline picking also runs over the polylines of the first contour chain only,
                // because of the break after the inner loop.
                foreach (var chain in this.ContourChains)
                {
                    foreach (Point3D[] polyline in chain)
                    {
                        if (CursorRay.IsSelectPolyline(cursorRay, polyline, out segmentEnd))
                        {
                            // The hit parameter is the projection of the polyline end point onto
                            // the cursor ray, so it orders hits along the ray like the plane hits.
                            double segmentEndParam = cursorRay.Ray.ProjectPoint(segmentEnd).Param;
                            SelectionHitList.AddHit(ref hits, new SelectionHit(this, segmentEnd, segmentEndParam));
                        }
                    }
                    break;
                }
            }
            return hits;
        }

        /// <summary>
        /// Compares the distance away and distance long the specified values with the values from the other selection hit.
        /// </summary>
        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            // A hit on anything other than a cross section arrow compares as equal.
            // myDistanceAlong is not used.
            ICrossSectionArrow otherArrow = other.TargetEvaluation as ICrossSectionArrow;
            if (otherArrow == null)
            {
                return 0;
            }
            int cmp = myDistanceAway.CompareTo(other.DistanceAway);
            if (cmp != 0)
            {
                return cmp;
            }
            else
            {
                // Equal distances are ordered by evaluation Id, so two arrows at the same distance
                // still compare in a fixed order.
                return base.Id.CompareTo(otherArrow.Id);
            }
        }

        /// <summary>
        /// Renders the cross section arrow in the rubberband scene.
        /// </summary>
        /// <param name="graphicsScene">The <see cref="GraphicsScene"/> in which to highlight.</param>
        /// <param name="selectionStyle">The <see cref="SelectionStyle"/> in which to highlight.</param>
        public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle)
        {
            // Without data nothing is highlighted. The scene is used as a DrawingScene for the
            // arrow-specific draw call.
            CrossSectionArrowData data = this.Data;
            if (data == null)
            {
                return;
            }
            DrawingScene drawingScene = graphicsScene as DrawingScene;

            // draw the cross section arrow lines and top contour line
            drawingScene.DrawCrossSectionArrow(this, selectionStyle, Color.Black);
            // Composite arrows also get a construction rubberband line from the principal handle's
            // start location to its end location.
            if (data.IsComposite)
            {
                // Show the start and end of a composite
                ICrossSectionArrowPrincipalHandle principal = this.PrincipalHandle;
                if (principal != null)
                {
                    drawingScene.DrawLine(
                        new Point3D[] { principal.StartLocation, principal.EndLocation },
                        LineAppearance.ConstructionRubberbandLine);
                }
            }
        }

        /// <summary>
        /// Gets if this rendering in a 3D graphics scene is clipped by the views or pages it resides on.
        /// <para>
        /// Always false.
        /// </para>
        /// </summary>
        public bool RenderingIsClipped
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the segment handle of a specified index.
        /// </summary>
        /// 
        /// <param name="i">Provided index.</param>
        /// <returns>An <see cref="ICrossSectionArrowSegmentHandle"/> object that is the handle to the segment that is specified by the 
        /// <paramref name="i"/>; <c>null</c> otherwise.</returns>
        public ICrossSectionArrowSegmentHandle GetSegmentHandle(int i)
        {
            // Negative indices return null without touching the cache.
            if (i < 0)
            {
                return null;
            }

            // The first child that is not deleted and whose ImplicitEvalIndex equals i is
            // returned. Indices come from SegmentHandlesCache.GetChildData and are
            // 0..Planes.Length-1.
            ICrossSectionArrowSegmentHandle[] children = this.segmentHandlesCache.Children;
            foreach (ICrossSectionArrowSegmentHandle handle in children)
            {
                if (!handle.IsDeleted && handle.ImplicitEvalIndex == i)
                {
                    return handle;
                }
            }

            return null;
        }

        /// <summary>
        /// The definition update state seen at the last invalidation of the segment handle cache.
        /// Empty forces an invalidation on the first check.
        /// </summary>
        private ObjectId updateStateAtLastCacheUpdate = ObjectId.Empty;

        /// <summary>
        /// Invalidates the segment handle cache only when the definition's UpdateState differs from
        /// the stored one. Deleted arrows are skipped, so their handles are not rebuilt.
        /// </summary>
        private void CheckUpdateChildrenCache()
        {
            if (IsDeleted)
            {
                return;
            }

            // Storing the new state right after invalidating means repeated checks within one
            // state cost a single comparison.
            ObjectId objectIdForThisUpdate = this.Definition.UpdateState;
            if (objectIdForThisUpdate == this.updateStateAtLastCacheUpdate)
            {
                return;
            }

            this.segmentHandlesCache.Invalidate();
            this.updateStateAtLastCacheUpdate = objectIdForThisUpdate;
        }

        /// <summary>
        /// An arrow without valid data exposes no length handles. Otherwise it returns the two
        /// handles, left then right, cast to the requested type.
        /// </summary>
        private IList<T> GetCrossSectionLengthHandle<T>() where T : class
        {
            if (!IsValid)
            {
                return EmptyList<T>.Default;
            }
            if (leftLengthHandle == null)
            {
                leftLengthHandle = new CrossSectionArrowLengthHandle(this, true);
            }
            if (rightLengthHandle == null)
            {
                rightLengthHandle = new CrossSectionArrowLengthHandle(this, false);
            }
            // The casts to T succeed only because GetChildren asks for these handles only when T
            // is assignable from ICrossSectionArrowLengthHandle.
            return ListHelper.Create<T>((T)leftLengthHandle, (T)rightLengthHandle);
        }

        /// <summary>
        /// Same pattern as the length handles: empty when invalid, otherwise the left then right
        /// side offset handles.
        /// </summary>
        private IList<T> GetCrossSectionSideOffsetHandle<T>() where T : class
        {
            if (!IsValid)
            {
                return EmptyList<T>.Default;
            }
            if (this.leftSideOffsetHandle == null)
            {
                this.leftSideOffsetHandle = new CrossSectionArrowSideOffsetHandle(this, true);
            }
            if (this.rightSideOffsetHandle == null)
            {
                this.rightSideOffsetHandle = new CrossSectionArrowSideOffsetHandle(this, false);
            }
            return ListHelper.Create<T>((T)this.leftSideOffsetHandle, (T)this.rightSideOffsetHandle);
        }



        /// <summary>
        /// Find all children of a specific type contained by this parent.
        /// </summary>
        /// <typeparam name="TChild">Base type of the child (IEvaluation, Representation, etc.)</typeparam>
        /// <returns>List of children of desired type contained by this parent.</returns>
        public override IList<TChild> GetChildren<TChild>()
        {
            // Base children come first, then the implicit handles appended in this order: length
            // handles, side offset handles, segment handles, principal handle. Segment and
            // principal handles appear only for composite sections.
            IList<TChild> baseResult = base.GetChildren<TChild>();
            int additionalCount = 0;
            IList<TChild> lengthHandles = EmptyList<TChild>.Default;
            IList<TChild> offsetHandles = EmptyList<TChild>.Default;
            // IsAssignableFrom asks whether the requested type is a base of the handle type.
            // Asking for IEvaluation matches, while asking for an unrelated type adds nothing.
            bool wantLengthHandle = typeof(TChild).IsAssignableFrom(typeof(ICrossSectionArrowLengthHandle));
            bool wantOffsetHandle = typeof(TChild).IsAssignableFrom(typeof(ICrossSectionArrowSideOffsetHandle));
            bool wantSegmentHandles = this.IsComposite && typeof(TChild).IsAssignableFrom(typeof(ICrossSectionArrowSegmentHandle));
            bool wantPrincipalHandle = this.IsComposite && typeof(TChild).IsAssignableFrom(typeof(ICrossSectionArrowPrincipalHandle));
            if (wantLengthHandle)
            {
                lengthHandles = this.GetCrossSectionLengthHandle<TChild>();
                additionalCount += lengthHandles.Count;
            }
            if (wantOffsetHandle)
            {
                offsetHandles = this.GetCrossSectionSideOffsetHandle<TChild>();
                additionalCount += offsetHandles.Count;
            }

            if (wantSegmentHandles)
            {
                additionalCount += this.segmentHandlesCache.Children.Length;
            }
            if (wantPrincipalHandle)
            {
                additionalCount++;
            }
            // When no handle kind was requested, or all requested lists are empty, the base list
            // is returned unchanged without allocating.
            if (additionalCount == 0)
            {
                return baseResult;
            }

            // Worked count for a valid composite arrow with three planes, asked for a common base
            // type: 2 length + 2 offset + 3 segment + 1 principal = 8 extra slots.
            TChild[] additionalChildren = new TChild[additionalCount];
            int write = 0;
            if (wantLengthHandle)
            {
                lengthHandles.CopyTo(additionalChildren, write);
                write += lengthHandles.Count;
            }
            if (wantOffsetHandle)
            {
                offsetHandles.CopyTo(additionalChildren, write);
                write += offsetHandles.Count;
            }

            if (wantSegmentHandles)
            {
                // The cache's Children array is read again here. Its length must match the count
                // taken above or CopyTo would overflow the buffer.
                this.segmentHandlesCache.Children.CopyTo(additionalChildren, write);
                write += this.segmentHandlesCache.Children.Length;
            }
            if (wantPrincipalHandle)
            {
                additionalChildren[write] = (TChild)this.PrincipalHandle;
            }

            // The compound list presents the base children followed by the extra handles as one
            // list.
            return CompoundList<TChild>.Create(baseResult, additionalChildren);
        }

        /// <summary>
        /// Records the update state of this <see cref="CrossSectionArrow">ICrossSectionArrow</see> object to the specified state.
        /// </summary>
        /// <param name="state">The specified state.</param>
        public void RecordUpdateState(IUpdateState state)
        {
            // Registers every input the arrow's geometry depends on, so a change to any of them
            // marks the arrow out of date.
            base.RecordUpdateState(state);
            IDrawingView arrowView = this.ArrowView;
            if (arrowView != null)
            {
                state.AddState(arrowView.UpdateState);

                ICarGridPresentation carGridPresentation;
                // The car grid presentation and the effective units are recorded only when the
                // arrow view has a car grid presentation, matching
                // CalculateCarGridSectionDescriptionGeometry, which needs both.
                if (CarGridHelper.TryGetCarGridPresentation(arrowView, out carGridPresentation))
                {
                    state.AddState(carGridPresentation.UpdateState);
                    IObjectUnits effUnits = DocumentUnitHelper.GetEffectiveUnitsEval(this);
                    if (effUnits != null)
                    {
                        state.AddState(effUnits.UpdateState);
                    }
                }
            }

            // The variable is reused for the cross section view, whose state is recorded as well.
            arrowView = this.CrossSectionView;
            if (arrowView != null)
            {
                state.AddState(arrowView.UpdateState);
            }

            //detail settings
            IObjectDetailSettings detailSettings = DetailSettingsHelper.GetEffectiveDetailSettingsEval(this);
            // Detail settings feed line styles, outward distance and section line length, so their
            // state is recorded too.
            if (detailSettings != null)
            {
                state.AddState(detailSettings.UpdateState);
            }
        }

        /// <summary>
        /// Updates this object.
        /// </summary>
        public void Update()
        {
            // After the base update, every cached geometry field is set to null so that the next
            // property read runs CreateData again.
            base.Update();

            // clear the cached data
            this.leftArrowChains = null;
            this.rightArrowChains = null;
            this.contourChains = null;
            this.topSideChains = null;
            this.effectiveTopContourRendering = null;
            this.data = null;
            this.curvesForAcadExport = null;
            this.carGridSectionDescriptionGeometry = null;

            // The handle cache is invalidated and the current definition state recorded in one
            // step, so CheckUpdateChildrenCache will not invalidate again for the same state.
            this.segmentHandlesCache.Invalidate();
            this.updateStateAtLastCacheUpdate = this.Definition.UpdateState;
        }

        /// <summary>
        /// Gets a Boolean value indicating whether the cross section is composite.
        /// </summary>
        public bool IsComposite
        {
            get
            {
                // True only when the outer cross section of the section view is an
                // ICompositeCrossSection; a missing view or section yields false.
                return GetCrossSection<ICompositeCrossSection>() != null;
            }
        }

        private bool IsCompositeAligned
        {
            get {
                // Requires both a composite section and its IsAligned flag; used to refuse car
                // grid descriptions.
                ICompositeCrossSection compositeCrossSection = GetCrossSection<ICompositeCrossSection>();
                return compositeCrossSection != null && compositeCrossSection.IsAligned;
            }
        }

        public bool IsR3ExtentOffsetActive
        {
            // Read from the definition; selects the R3OLD planar calculator in TryCreateData when
            // true.
            get { return this.Definition.IsR3ExtentOffsetActive; }
        }

        /// <summary>
        /// Gets the left arrow lines (2D only).
        /// </summary>
        public ICollection<ICollection<Point3D[]>> LeftArrowChains
        {
            get
            {
                CheckUpdate();
                if (this.leftArrowChains == null)
                {
                    // CreateData fills this field and the other chain fields through its out
                    // arguments; its returned data object is discarded here. If CreateData fails,
                    // the field stays null and the next read tries again.
                    CreateData();
                }
                return this.leftArrowChains;
            }
        }

        /// <summary>
        /// Gets the right arrow lines (2D only).
        /// </summary>
        public ICollection<ICollection<Point3D[]>> RightArrowChains
        {
            get
            {
                CheckUpdate();
                if (this.rightArrowChains == null)
                {
                    CreateData();
                }
                return this.rightArrowChains;
            }
        }

        /// <summary>
        /// Gets the contour curves for export.
        /// </summary>
        public ICollection<Pair<ITrimmedCurve, bool>> CurvesForAcadExport
        {
            get
            {
                CheckUpdate();
                if (this.curvesForAcadExport == null)
                {
                    CreateData();
                }
                return this.curvesForAcadExport;
            }
        }

        /// <summary>
        /// Gets the contour lines (2D only).
        /// </summary>
        public ICollection<ICollection<Point3D[]>> ContourChains
        {
            get
            {
                CheckUpdate();
                if (this.contourChains == null)
                {
                    CreateData();
                }
                return this.contourChains;
            }
        }

        /// <summary>
        /// Gets the top side line.
        /// </summary>
        public ICollection<ICollection<Point3D[]>> TopSideChains
        {
            get
            {
                CheckUpdate();
                if (this.topSideChains == null)
                {
                    CreateData();
                }
                return this.topSideChains;
            }
        }

        /// <summary>
        /// Gets the arrays of rendering facets with line styles and thicknesses for the top contour
        /// </summary>
        public ILineStyleRenderItem[] EffectiveTopContourRendering
        {
            get
            {
                CheckUpdate();
                if (this.effectiveTopContourRendering == null) {
                    // A failed computation leaves the field null, so an empty array is returned
                    // instead; callers can iterate the result without a null check.
                    CreateData();
                    if (effectiveTopContourRendering == null) {
                        return Collections.EmptyArray<ILineStyleRenderItem>.Default;
                    }
                }
                return this.effectiveTopContourRendering;
            }
        }

        /// <summary>
        /// CheckUpdate hands this state the arrow before any cached field is read; every lazy
        /// property below calls it first.
        /// </summary>
        private CachedDataState cachedDataState;
        protected void CheckUpdate()
        {
            this.cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Cached outputs of CreateData. They are all filled together and cleared together in
        /// Update.
        /// </summary>
        private CrossSectionArrowData data;
        private ICollection<ICollection<Point3D[]>> leftArrowChains;
        private ICollection<ICollection<Point3D[]>> rightArrowChains;
        private ICollection<Pair<ITrimmedCurve, bool>> curvesForAcadExport;
        private ICollection<ICollection<Point3D[]>> contourChains;
        private ICollection<ICollection<Point3D[]>> topSideChains;
        private ILineStyleRenderItem[] effectiveTopContourRendering = null;

        /// <summary>
        /// Gets the <see cref="CrossSectionArrowData"/> for this cross section arrow.
        /// The <see cref="Data"/> is the geometric data required to display the arrows and contour
        /// of the <see cref="CrossSectionArrow"/> object.
        /// </summary>
        /// <value>The <see cref="CrossSectionArrowData"/> object for this cross section arrow.</value>
        public CrossSectionArrowData Data
        {
            get
            {
                CheckUpdate();
                if (this.data == null)
                {
                    // Only this getter stores the returned data object. The other lazy properties
                    // run CreateData for its side effects on the chain fields.
                    this.data = this.CreateData();
                }
                return this.data;
            }
        }

        /// <summary>
        /// Gets a Boolean value indicating whether the cross section arrow data is valid or not.
        /// </summary>
        public bool IsValid
        {
            // Reading IsValid can trigger a full geometry computation, because it goes through
            // Data.
            get { return this.Data != null; }
        }

        /// <summary>
        /// Chooses the calculator: planar with the R3 flag uses
        /// TryCalculateCrossSectionArrowData_R3OLD with the plain extent offsets; planar without it
        /// uses the R4NEW variant with the R4 offsets and depth; composite uses the composite
        /// calculator with the per-segment loops and profile plane. The resulting data is then
        /// turned into render items, chains and export curves.
        /// </summary>
        public static bool TryCreateData(int sideParamVersion, bool isComposite, CompositeSegment[] perSegmentLoops, IPlane profilePlane, IDetailSettings detailSettings, bool useR3ExtentOffset, IDrawingView arrowView, IDrawingView crossSectionView, IPlane modelCutPlane, double leftArrowLength, double rightArrowLength, Vector leftExtentOffset, Vector rightExtentOffset, Vector? leftExtentOffsetR4, Vector? rightExtentOffsetR4, double? depth,
            out ILineStyleRenderItem[] effectiveTopContourRendering,
            out ICollection<ICollection<Point3D[]>> leftArrowChains,
            out ICollection<ICollection<Point3D[]>> rightArrowChains,
            out ICollection<ICollection<Point3D[]>> contourChains,
            out ICollection<Pair<ITrimmedCurve, bool>> curvesForAcadExport,
            out ICollection<ICollection<Point3D[]>> topSideChains,
            out CrossSectionArrowData data)
        {
            // All outputs start as null, so a false return leaves the caller with nothing cached.
            effectiveTopContourRendering = null;
            leftArrowChains = null;
            rightArrowChains = null;
            contourChains = null;
            data = null;
            topSideChains = null;
            curvesForAcadExport = null;

            bool ok = false;
            if (!isComposite) {
                if (useR3ExtentOffset) {
                    ok = CrossSectionArrowHelper.TryCalculateCrossSectionArrowData_R3OLD(arrowView, crossSectionView, leftArrowLength, rightArrowLength, leftExtentOffset, rightExtentOffset, out data);
                }
                else {
                    ok = CrossSectionArrowHelper.TryCalculateCrossSectionArrowData_R4NEW(arrowView, modelCutPlane, leftArrowLength, rightArrowLength, leftExtentOffsetR4, rightExtentOffsetR4, depth, out data);
                }
            }
            else {
                ok = CrossSectionArrowHelper.TryCalculateCompositeCrossSectionArrowData(sideParamVersion, perSegmentLoops, arrowView, modelCutPlane, leftArrowLength, rightArrowLength, leftExtentOffsetR4, rightExtentOffsetR4, depth, profilePlane, out data);
            }

            // Both the calculator's result and a non-null data object are required before
            // rendering work starts.
            if (!ok || data == null)
            {
                return false;
            }

            // Produce the rendering of the cross section arrows and the top contour, and the curves for export
            LineStyleHelper.GetEffectiveLineWeightByObjectType(arrowView, UserDetailSettings.CrossSectionCutLineType, LineWeight.Thick, 0.0007, out double visibleLinewidth, out double? vizPatternScale, out double vizEmptyOrDashedSegmentLength);

            // Collect the actual LineStyle from settings for this arrow
            if (!detailSettings.TryGetLineStyleAssignment(UserDetailSettings.CrossSectionCutLineType, out LineStyleAssignmentPair styleSettings))
            {
                // Without a line style assignment for the cut line type, the method fails even
                // though data was calculated, so CreateData returns null.
                return false;
            }

            // Left and right arrows are single two-point polylines from arrow end to arrow start;
            // connect holds the optional side lines.
            List<Point3D[]> left = new List<Point3D[]>();
            List<Point3D[]> right = new List<Point3D[]>();
            List<Point3D[]> connect = new List<Point3D[]>();

            // Simple polyline, nothing fancy
            left.Add(new Point3D[] { data.LeftArrowEnd, data.LeftArrowStart });
            right.Add(new Point3D[] { data.RightArrowEnd, data.RightArrowStart });

            // Process TopContour
            List<Point3D[]> top = new List<Point3D[]>(data.Contour);
            // The top contour pieces carry an optional export curve alongside their display
            // points.
            List<Pair<Point3D[], ITrimmedCurve>> topContourWithAcad = new List<Pair<Point3D[], ITrimmedCurve>>(data.TopContour);

            // Add right-angle ends to the top contour
            if (detailSettings.CrossSectionArrowOutwardDistance > 0)
            {
                // Side lines from each arrow end to the matching upper contour end are added only
                // when the outward distance is positive; with zero or less, TopSideChains is
                // empty.
                connect.Add(new Point3D[] { data.RightArrowEnd, data.UpperRightContourEndPoint });
                connect.Add(new Point3D[] { data.LeftArrowEnd, data.UpperLeftContourEndPoint });
            }

            // Line style rendering is flattened along the sheet plane's Z direction when the arrow
            // view sits on a sheet with a plane, otherwise along world Z.
            Direction flatten = Direction.DirZ;
            IDrawingSheet sheet = arrowView.Parent as IDrawingSheet;
            if (sheet != null && sheet.Plane != null)
            {
                flatten = sheet.Plane.DirZ;
            }

            List <ILineStyleRenderItem>  arrows = new List<ILineStyleRenderItem>();
            List<Pair<ITrimmedCurve, bool>> acadOut = new List<Pair<ITrimmedCurve, bool>>();
            foreach (var pair in topContourWithAcad) {
                Point3D[] topLine = pair.First;
                // Pieces with fewer than two points are skipped and produce neither a render item
                // nor an export curve.
                if (topLine != null && topLine.Length >= 2)
                {
                    ILineStyleRenderItem renderingStyle = LineStyleHelper.GetLineChainsByLineType(flatten,
                        new Point3D[][] { topLine },
                        visibleLinewidth,
                        vizEmptyOrDashedSegmentLength,
                        vizPatternScale,
                        detailSettings,
                        UserDetailSettings.CrossSectionCutLineType,
                        DashedLineEndType.Recessed,
                        null);
                    if (renderingStyle != null)
                    {
                        ITrimmedCurve inAcad = pair.Second; 
                        if (inAcad != null) {
                            // For the two thick-end weights the export curve is split, so the
                            // middle portion can be exported apart from the thick ends.
                            if (styleSettings.LineWeight == UserDetailSettings.ThickEmptyThickValue || styleSettings.LineWeight == UserDetailSettings.ThickThinThickValue) {
                                // The Boolean tells the splitter whether to drop the middle
                                // portion: true for ThickEmptyThick, false for ThickThinThick.
                                if (TrySplitCurveByTrimBack(inAcad, vizEmptyOrDashedSegmentLength, styleSettings.LineWeight == UserDetailSettings.ThickEmptyThickValue, out var splits))
                                {
                                    acadOut.AddRange(splits);
                                }
                            }
                            else {
                                // Any other weight exports the whole curve, flagged true.
                                acadOut.Add(new Pair<ITrimmedCurve, bool>(inAcad, true));
                            }
                        }
                        arrows.Add(renderingStyle);
                    }
                }
            }
            // Export curves are gathered only for pieces that produced a render item, so both
            // outputs come from the same contour pieces.
            effectiveTopContourRendering = arrows.ToArray();

            leftArrowChains = CollectionHelper.Create<ICollection<Point3D[]>>(left);
            rightArrowChains = CollectionHelper.Create<ICollection<Point3D[]>>(right);
            contourChains = CollectionHelper.Create<ICollection<Point3D[]>>(top);
            topSideChains = CollectionHelper.Create<ICollection<Point3D[]>>(connect);
            curvesForAcadExport = acadOut;
            return true;
        }

        /// <summary>
        /// Cuts a curve into end portions of length trimBack plus an optional middle. Each piece
        /// carries a flag: true for the end portions, false for the middle. The caller adds nothing
        /// when this returns false.
        /// </summary>
        static bool TrySplitCurveByTrimBack(ITrimmedCurve curve, double trimBack, bool middleEmpty, out ICollection<Pair<ITrimmedCurve, bool>> result)
        {
            result = EmptyCollection<Pair<ITrimmedCurve, bool>>.Default;

            if (curve == null)
            {
                return false;
            }
            double len = curve.Length;
            if (!Accuracy.LengthIsPositive(len))
            {
                return false;
            }

            // A trim length of zero or less yields the whole curve as a single piece flagged
            // false.
            if (!Accuracy.LengthIsPositive(trimBack))
            {
                result = new Pair<ITrimmedCurve, bool>[] { new Pair<ITrimmedCurve, bool>(curve, false) };
                return true;
            }
            // When the two ends would meet or overlap (length at most 2·trimBack), the whole curve
            // is returned as a single piece flagged true.
            if (!Accuracy.LengthIsPositive(len - 2.0*trimBack))
            {
                result = new Pair<ITrimmedCurve, bool>[] { new Pair<ITrimmedCurve, bool>(curve, true) };
                return true;
            }
            var interval = curve.Interval;
            // The parameter span is scaled by trimBack over length, which treats the parameter as
            // proportional to arc length. For example, length 10, trimBack 2 and interval [0, 1]
            // give 0.2, so the start is [0, 0.2], the end [0.8, 1] and the middle [0.2, 0.8].
            double paramEndPortion =  (interval.End - interval.Start) * (trimBack/len);
            ITrimmedCurve startPortion = TrimmedCurve.Create(curve.Curve, new Interval(interval.Start, interval.Start + paramEndPortion));
            ITrimmedCurve endPortion = TrimmedCurve.Create(curve.Curve, new Interval(interval.End - paramEndPortion, interval.End));
            // With a visible middle the result has three pieces in curve order; with an empty
            // middle only the two end pieces remain.
            if (!middleEmpty)
            {
                ITrimmedCurve middle = TrimmedCurve.Create(curve.Curve, new Interval(interval.Start + paramEndPortion, interval.End - paramEndPortion));
                result = new Pair<ITrimmedCurve, bool>[] { new Pair<ITrimmedCurve, bool>(startPortion, true), new Pair<ITrimmedCurve, bool>(middle, false), new Pair<ITrimmedCurve, bool>(endPortion, true) };
            }
            else
            {
                result = new Pair<ITrimmedCurve, bool>[] { new Pair<ITrimmedCurve, bool>(startPortion, true), new Pair<ITrimmedCurve, bool>(endPortion, true) };
            }
            return true;
        }

        /// <summary>
        /// Collects everything TryCreateData needs from this arrow and its section view. Its out
        /// arguments write straight into the cache fields, and it returns the calculated data or
        /// null on any failure.
        /// </summary>
        private CrossSectionArrowData CreateData()
        {
            // Define the cutting plane.
            if (!TryGetModelCuttingPlane(this.CrossSectionView, out var modelCutPlane, out var modelCutPlaneFlipped))
            {
                return null;
            }

            IDrawingView sectionView = this.CrossSectionView;

            bool isComposite = false;
            IPlane profilePlane = null;
            CompositeSegment[] perSegmentLoops = null;
            // For a composite section the per-segment loops are computed against the section
            // view's bounding box taken into model space.
            if (this.CrossSection is ICompositeCrossSection compositeCrossSection)
            {
                isComposite = true;

                // The box is taken in view coordinates with the identity matrix and then mapped by
                // TransformToModel, so the segments are clipped to what the view covers in the
                // model.
                Box box = sectionView.GetBoundingBox(Matrix.Identity);
                box = sectionView.TransformToModel * box;
                if (box.IsEmpty)
                {
                    return null;
                }

                // Both the segment loops and the profile plane are required; either being null
                // aborts the computation.
                perSegmentLoops = compositeCrossSection.GetCompositeSegments(box, modelCutPlane);
                profilePlane = compositeCrossSection.ProfilePlane;
                if (perSegmentLoops == null || profilePlane == null)
                {
                    return null;
                }

            }

            IDetailSettings detailSettings = DetailSettingsHelper.GetSettings(this);
            bool useR3ExtentOffset = IsR3ExtentOffsetActive;
            CrossSectionArrowData callResult = null;
            // The cache fields are passed as out arguments, so a failure also resets them to null.
            if (!TryCreateData(this.Definition.SideParamVersion, isComposite, perSegmentLoops, profilePlane, detailSettings, useR3ExtentOffset, ArrowView, sectionView, modelCutPlane, LeftArrowLength, RightArrowLength, LeftExtentOffset, RightExtentOffset, LeftExtentOffsetR4, RightExtentOffsetR4, Depth, out this.effectiveTopContourRendering, out this.leftArrowChains, out this.rightArrowChains, out this.contourChains, out this.curvesForAcadExport, out this.topSideChains, out callResult))
            {
                return null;
            }

            return callResult;
        }

        /// <summary>
        /// Builds initial composite offsets from the first and last composite segments, clipped to
        /// the section view's model-space box. Any missing piece (no outer section, not composite,
        /// empty box, no segments) returns false with zero outputs.
        /// </summary>
        private static bool TryGetInitialCompositeArrowSettings(
            IDrawingView arrowView, IDrawingView sectionView, IPlane modelCutPlane,
            double leftArrowLength, double rightArrowLength, 
            out Vector leftOffsetR4, out Vector rightOffsetR4, out double depth)
        {
            leftOffsetR4 = rightOffsetR4 = Vector.Zero;
            depth = 0;
            if (!sectionView.TryGetOuterSection(out ICrossSection theCrossSection)) {
                return false;
            }
            if (!(theCrossSection is ICompositeCrossSection compositeCrossSection)) {
                return false;
            }
            Box box = sectionView.GetBoundingBox(Matrix.Identity);
            box = sectionView.TransformToModel * box;
            if (box.IsEmpty) {
                return false;
            }

            CompositeSegment[] segments = compositeCrossSection.GetCompositeSegments(box, modelCutPlane);
            if (segments == null || segments.Length == 0) {
                return false;
            }
            // Only the end segments matter, because the two arrows sit at the outer ends of a
            // composite section.
            if (!CrossSectionArrowHelper.TryCalculateInitialCompositeArrowOffsets(arrowView, segments[0], segments[segments.Length - 1], leftArrowLength, rightArrowLength, out leftOffsetR4, out rightOffsetR4, out depth)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the outward section plane as the cutting plane and compares it with the plain
        /// section plane. Flipped is true when their normals point in opposite directions.
        /// </summary>
        private static bool TryGetModelCuttingPlane(IDrawingView sectionView, out IPlane modelCutPlane, out bool isCuttingPlaneFlipped)
        {
            modelCutPlane = null;
            isCuttingPlaneFlipped = false;
            if (!sectionView.TryGetOuterOutwardSectionPlane(out modelCutPlane))
            {
                return false;
            }

            if (!sectionView.TryGetOuterSectionPlane(out var sectionPlane))
            {
                return false;
            }

            isCuttingPlaneFlipped = sectionPlane.DirZ.IsOppositeTo(modelCutPlane.DirZ);
            return true;
        }

        /// <summary>
        /// Tries to set a new cutting plane for the cross section arrow.
        /// </summary>
        /// 
        /// <param name="cuttingPlane">Set cutting plane.</param>
        /// <returns><c>True</c> if successful; otherwise <c>false</c>.</returns>
        public bool TrySetCuttingPlane(IDerivedPlanarGeometry cuttingPlane)
        {
            // Planar arrows move their single plane. Composite arrows pass address -1, which makes
            // ChangeCompositeCuttingPlanePosition replace only the principal plane, with the same
            // geometry given as both principal and segment geometry.
            if (!IsComposite)
            {
                ChangePlanarCuttingPlanePosition(this, cuttingPlane);
            }
            else
            {
                // The result is true on both paths, because the called routines return nothing to
                // report.
                ChangeCompositeCuttingPlanePosition(-1, -1, Point3D.Origin, 0.0, this, cuttingPlane, cuttingPlane, false);
            }

            return true;
        }

        /// <summary>
        /// Tries to set the segment cutting plane for a given <see cref="ICrossSectionArrowSegmentHandle"/>.
        /// </summary>
        /// 
        /// <param name="handle">Cross section segment handle of arrow view.</param>
        /// <param name="cursorPosition">Position of the Cursor, mouse pointer.</param>
        /// <param name="hitDistance">Distance where cursor hit.</param>
        /// <param name="principalPlaneGeometry">Planar geometry.</param>
        /// <param name="segmentGeometry">Derived geometry.</param>
        /// <returns><c>True</c> if succesful.</returns>
        public bool TrySetSectionSegmentCuttingPlane(ICrossSectionArrowSegmentHandle handle, Point3D cursorPosition, double hitDistance,
            IDerivedPlanarGeometry principalPlaneGeometry, IDerivedGeometry segmentGeometry)
        {
            // Composite only; both the handle's Index and SegmentIndex must be non-negative.
            if (handle == null || !IsComposite || handle.Index < 0 || handle.SegmentIndex < 0)
            {
                return false;
            }

            // SegmentIndex goes in as the address into the section's segment list, and Index goes
            // in as the index into the computed composite segments used for snapping.
            ChangeCompositeCuttingPlanePosition(handle.SegmentIndex, handle.Index, cursorPosition, hitDistance, this, principalPlaneGeometry, segmentGeometry, handle.CanAssoc);
            return true;
        }

        public static void TryUpgradeData(ICrossSectionArrow arrow)
        {
            // Null or invalid arrows are left unchanged because the upgrade needs the current
            // arrow end from Data.
            if (arrow == null || !arrow.IsValid)
            {
                return;
            }
            // If the arrow had the R3 style of offsets reset them and kill the use of them.
            if (arrow.IsR3ExtentOffsetActive)
            {
                // Moving the left side to its own current end recomputes both side offsets from
                // present geometry without changing the drawn position; Update then drops the
                // cached data.
                arrow.TrySetLeftSideOffset(arrow.Data.LeftArrowEnd);
                arrow.Update();
            }
        }

        /// <summary>
        /// Replaces the planar cutting geometry and then shifts the stored extent offsets so the
        /// arrow extents keep their place along the new plane. Every failure step simply returns,
        /// leaving whatever was already changed.
        /// </summary>
        static void ChangePlanarCuttingPlanePosition(ICrossSectionArrow existingArrow, IDerivedPlanarGeometry newCuttingGeometry)
        {
            TryUpgradeData(existingArrow);

            IPlanarCrossSection xsec = existingArrow.GetCrossSection<IPlanarCrossSection>();
            if (xsec == null)
            {
                return;
            }
            
            // Save the existing section plane, we'll need it later.
            IPlane oldSectionPlane = xsec.SectionPlane;

            // The current outward plane, taken into sheet space, gives the reference origin to
            // compare with the new plane after the change.
            if (!existingArrow.TryGetSectionPlaneInSectionSpace(out IPlane infoPlane))
            {
                return;
            }

            IPlane drwSpacePlane = infoPlane.CreateTransformedCopy(existingArrow.ArrowView.TransformToSheet);
            Point3D realOffset = drwSpacePlane.Origin;
            try
            {
                // The info table lookup throws KeyNotFoundException when the section is not
                // registered on the view. That case ends the method before the view is modified.
                ICrossSectionInfo xsecInfo = existingArrow.CrossSectionView.CrossSectionInfoTable[xsec];
                bool isTotalSection = xsecInfo.IsTotalSection;
                DrawingViewFactory.ModifyBasicCrossSectionView(existingArrow.CrossSectionView, newCuttingGeometry);
            }
            catch (KeyNotFoundException)
            {
                return;
            }

            // The section is fetched again and updated because the modification may have replaced
            // or re-evaluated it.
            IPlanarCrossSection xsec2 = existingArrow.GetCrossSection<IPlanarCrossSection>();
            xsec2.Update();
            var planeNewSide = xsec2.SectionPlane;
            // The auxiliary view relationship is flipped only when the new section normal is
            // opposite to the old one.
            if (planeNewSide.DirZ.IsOppositeTo(oldSectionPlane.DirZ)) {
                // Kludge rectification: when there is an actual change in cut plane orientation, the document ends up internally off 90 degrees in orientation
                // relationships.  This will match props to views as their datums would have been changed too, but the map-to-default spin messes this up and
                // a forced to-front-sawtooth likewise gets the sawtooth on the wrong side.
                OrientationRelationshipHelper.TryFlipCrossSectionAuxViewRelationShip(existingArrow.CrossSectionView.Orientation);
            }
            // Section, section view and arrow view are updated in this order so the arrow reads
            // the new plane below.
            xsec2.Update();
            existingArrow.CrossSectionView.Update();  
            existingArrow.ArrowView.Update();

            if (!existingArrow.TryGetSectionPlaneInSectionSpace(out var newInfoPlane))
            {
                return;
            }

            IPlane newPlane = newInfoPlane.CreateTransformedCopy(existingArrow.ArrowView.TransformToSheet);
            // The old origin is projected onto the new plane and measured from the new origin. For
            // example, with the new plane through (0,0,0) with normal X and the old origin at
            // (5,3,0), the projection is (0,3,0), so diff is (0,3,0).
            Vector diff = newPlane.ProjectPoint(realOffset).Point - newPlane.Origin;

            Direction newDir = newPlane.DirZ;
            // Offsets are shifted only when the old and new planes are parallel; a rotated plane
            // leaves them as they were.
            if (!newDir.IsParallelTo(drwSpacePlane.DirZ))
            {
                return;
            }
            existingArrow.LeftExtentOffset = existingArrow.LeftExtentOffset + diff;
            existingArrow.RightExtentOffset = existingArrow.RightExtentOffset + diff;

            // For the R4 offsets, diff is re-expressed as scalar components along the aligned
            // plane's X and Y with Z zero. When an R4 offset is null, the lifted addition leaves
            // it null.
            IPlane warp = CompositeSectionHelper.GetAlignedPlane(existingArrow.Parent.Plane.DirZ, newPlane);
            if (warp != null)
            {
                diff = new Vector(diff.GetProjection(warp.DirX), diff.GetProjection(warp.DirY), 0.0);
                existingArrow.LeftExtentOffsetR4 = existingArrow.LeftExtentOffsetR4 + diff;
                existingArrow.RightExtentOffsetR4 = existingArrow.RightExtentOffsetR4 + diff;
            }
        }

        /// <summary>
        /// Decides whether dragging the segment at index brings it within hitDistance of the
        /// parallel segment two steps before or after it. If so, it reports which side, that
        /// segment's plane and whether both sides qualify. Neighbours at index±1 must exist as
        /// lines and be perpendicular to the pivot.
        /// </summary>
        static bool IsSnap(ICrossSectionArrow arrow, int index, int address, Point3D cursorLocation, double hitDistance, out bool snapLeft, out IPlane snapPlane, out bool snapBothSides)
        {
            snapLeft = false;
            snapBothSides = false;
            snapPlane = null;
            if (arrow == null || index < 0)
            {
                return false;
            }

            ICompositeCrossSection compositeCrossSection = arrow.CrossSection as ICompositeCrossSection;
            if (compositeCrossSection == null)
            {
                return false;
            }

            // The arrow view, not the section view, supplies the box and the sheet transform here.
            IDrawingView sectionView = arrow.ArrowView;
            if (sectionView == null || sectionView.IsDeleted)
            {
                return false;
            }

            Matrix sheetFromView = sectionView.TransformToSheet;

            // The composite segments are recomputed against the arrow view's model-space box and
            // the outward section plane.
            Box box = sectionView.GetBoundingBox(Matrix.Identity);
            box = sectionView.TransformToModel * box;
            if (box.IsEmpty)
            {
                return false;
            }

            if (!arrow.TryGetSectionPlaneInSectionSpace(out IPlane cuttingPlane))
            {
                return false;
            }

            CompositeSegment[] allSegments = compositeCrossSection.GetCompositeSegments(box, cuttingPlane);
            if (allSegments == null || allSegments.Length < 1)
            {
                return false;
            }

            if (index < 0 || index > allSegments.Length - 1)
            {
                return false;
            }

            // Profile and cut planes are taken into sheet space; the profile plane must face along
            // sheet Z, or no snap is possible.
            IPlane profilePlane = compositeCrossSection.ProfilePlane.CreateTransformedCopy(sheetFromView);
            IPlane cutPlane = cuttingPlane.CreateTransformedCopy(sheetFromView);

            if (!profilePlane.DirZ.IsParallelTo(Plane.PlaneXY.DirZ))
            {
                return false;
            }
            // A line through the origin along the cut normal. The difference of two projections
            // onto it is the distance between points measured along that normal.
            ILine profileLine = new Line(Point3D.Origin, cutPlane.DirZ);

            double prevSegLength = 0.0;
            double nextSegLength = 0.0;

            List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
            List<IPlane> otherPlanes = new List<IPlane>();
            // Segment curves are moved to sheet space and projected onto the profile plane. A
            // segment without a curve keeps a null entry so indices still match the segment
            // planes.
            foreach (var segment in allSegments)
            {
                otherPlanes.Add(segment.Plane);
                ITrimmedCurve curve = null;
                if (segment.Curve != null) {
                    curve = TrimmedCurve.Create(segment.Curve, sheetFromView);
                    curve = ProjectionHelper.ProjectTrimmedCurve(curve, profilePlane);
                }
                curves.Add(curve);
            }

            // Calculate the previous and next segment length if those segments are alighed segments.
            ITrimmedCurve pivotTrimCurve = null;
            ITrimmedCurve prevTrimCurve = null;
            ITrimmedCurve nextTrimCurve = null;
            ILine pivotLine = null;
            ILine prevLine = null;
            ILine nextLine = null;
            bool usePrevLength = false;
            bool useNextLength = false;
            IPlane prevPlane = null;
            IPlane nextPlane = null;

            // The pivot must exist and be a straight line; any null or non-line curve among the
            // neighbours examined also ends the check with false.
            pivotTrimCurve = curves[index];
            if (pivotTrimCurve == null)
            {
                return false;
            }
            pivotLine = pivotTrimCurve.GetCurve<ILine>();
            if (pivotLine == null)
            {
                return false;
            }
            if (index > 0)
            {
                prevTrimCurve = curves[index - 1];
                if (prevTrimCurve == null)
                {
                    return false;
                }
                prevLine = prevTrimCurve.GetCurve<ILine>();
                if (prevLine == null)
                {
                    return false;
                }
            }
            // A segment two steps back counts only when its line is parallel to the pivot and its
            // plane is not null.
            if (index > 1)
            {
                ITrimmedCurve prevAlignedTrimCurve = curves[index - 2];
                if (prevAlignedTrimCurve == null)
                {
                    return false;
                }
                ILine prevAligedLine = prevAlignedTrimCurve.GetCurve<ILine>();
                if (prevAligedLine == null)
                {
                    return false;
                }
                usePrevLength = prevAligedLine.Direction.IsParallelTo(pivotLine.Direction);
                if (usePrevLength)
                {
                    // Distance along the cut normal between the cursor and the origin of that
                    // segment. For example, with the normal along Y, a cursor at y = 12 and the
                    // segment origin at y = 11.6, the distance is 0.4.
                    prevSegLength = (profileLine.ProjectPoint(cursorLocation).Point - profileLine.ProjectPoint(prevAligedLine.Origin).Point).Magnitude;
                    prevPlane = otherPlanes[index - 2];
                    usePrevLength = prevPlane != null;
                }
            }
            // The same test toward the next side, requiring a segment at index+2.
            if (index < curves.Count - 2)
            {
                ITrimmedCurve nextAlignedTrimCurve = curves[index + 2];
                if (nextAlignedTrimCurve == null)
                {
                    return false;
                }
                ILine nextAligedLine = nextAlignedTrimCurve.GetCurve<ILine>();
                if (nextAligedLine == null)
                {
                    return false;
                }
                useNextLength = nextAligedLine.Direction.IsParallelTo(pivotLine.Direction);
                if (useNextLength)
                {
                    nextSegLength = (profileLine.ProjectPoint(cursorLocation).Point - profileLine.ProjectPoint(nextAligedLine.Origin).Point).Magnitude;
                    nextPlane = otherPlanes[index + 2];
                    useNextLength = nextPlane != null;
                }
            }
            if (index < curves.Count - 1)
            {
                nextTrimCurve = curves[index + 1];
                if (nextTrimCurve == null)
                {
                    return false;
                }
                nextLine = nextTrimCurve.GetCurve<ILine>();
                if (nextLine == null)
                {
                    return false;
                }
            }

            // A pivot with no neighbour on either side, or with no parallel segment two steps
            // away, cannot snap.
            if (prevTrimCurve == null && nextTrimCurve == null)
            {
                return false;
            }
            if (!usePrevLength && !useNextLength)
            {
                return false;
            }
            // Neighbours that are not perpendicular to the pivot mean the three segments do not
            // form a step, so no snap is reported.
            if (prevLine != null)
            {
                if (!prevLine.Direction.IsPerpendicularTo(pivotLine.Direction))
                {
                    return false;
                }
            }
            if (nextLine != null)
            {
                if (!nextLine.Direction.IsPerpendicularTo(pivotLine.Direction))
                {
                    return false;
                }
            }
            // Each side snaps when its distance is within hitDistance. An unused side keeps length
            // 0, which passes this test, so the usePrev and useNext flags below decide.
            bool leftSnap = prevSegLength <= hitDistance;
            bool rightSnap = nextSegLength <= hitDistance;
            if (!leftSnap && !rightSnap)
            {
                return false;
            }
            // When both sides qualify, the nearer one supplies the plane. For example, prev 0.5
            // and next 0.3 with hitDistance 1 give snapLeft false, the next plane and
            // snapBothSides true.
            if (usePrevLength && leftSnap && useNextLength && rightSnap)
            {
                snapLeft = prevSegLength < nextSegLength;
                if (snapLeft)
                {
                    snapPlane = prevPlane;
                }
                else
                {
                    snapPlane = nextPlane;
                }
                snapBothSides = true;
            }
            else if (usePrevLength && leftSnap)
            {
                snapLeft = true;
                snapPlane = prevPlane;
            }
            else if (useNextLength && rightSnap)
            {
                snapLeft = false;
                snapPlane = nextPlane;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces a composite section with a planar one under the same name and object id, so
        /// references keep resolving. The arrow's R4 offsets and depth are then recomputed. Early
        /// false returns leave the transaction uncommitted.
        /// </summary>
        public static bool TryCollapseToPlanarSection(ICompositeCrossSection oldCrossSection, ICrossSectionArrow existingArrow)
        {
            if (oldCrossSection == null || existingArrow == null)
            {
                return false;
            }
            // We are collapsing the composite section which has only one segment to a planar section
            using (Transaction xn = new Transaction())
            {
                // The composite's id is captured before deletion; ReplaceDefinitionId later gives
                // it to the new planar section.
                BasicMoniker idContainer = (BasicMoniker)oldCrossSection.Moniker;
                ObjectId compositeId = oldCrossSection.Context.Document.GetObjectId(idContainer.Id);
                string crossName = oldCrossSection.Name;
                IDerivedPlanarGeometry principalPlane = oldCrossSection.PrincipalPlanarGeometry;
                if (principalPlane != null)
                {
                    // A principal plane with no derived geometry in this context is replaced by a
                    // FreePlane built from the current section plane. When there is no section
                    // plane, the collapse fails.
                    if (principalPlane.GetDerivedGeometry(oldCrossSection.Context, false) == null)
                    {
                        // This principal plane is not derived. Create a FreePlane and make this arrow bulletproof.
                        IPlane oldPlane = oldCrossSection.SectionPlane;
                        if (oldPlane != null)
                        {
                            principalPlane = new FreePlane(oldPlane);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
                // The composite is deleted before the planar section is created on the arrow's
                // sheet's parent from the principal plane.
                oldCrossSection.Delete();
                IPlanarCrossSection newCrossSecion = PlanarCrossSection.Create(existingArrow.Parent.Parent, principalPlane);
                newCrossSecion.Name = crossName;
                newCrossSecion.Context.Document.ReplaceDefinitionId(newCrossSecion.Definition, compositeId);
                // Usage counts are rebuilt after the id swap so the document's counts match the
                // new definition.
                newCrossSecion.Context.Document.InitializeUsageCounts();

                // The arrow is updated first so that it reads the new planar section plane.
                existingArrow.Update();

                if (!existingArrow.TryGetSectionPlaneInSectionSpace(out IPlane sectionPlane))
                {
                    return false;
                }

                // Both arrows get the detail setting's section line length, and the new offsets
                // are calculated from it.
                double lengths = DetailSettingsHelper.GetSettings(existingArrow).SectionLineLength;
                if (!CrossSectionArrowHelper.TryCalculateArrowOffsets(existingArrow.ArrowView, sectionPlane, lengths, lengths,
                    out Vector origOffset, out Vector origSideR3, out Vector leftR4, out Vector rightR4, out double depth))
                {
                    return false;
                }

                // Only the R4 offsets and depth are written; the plain offsets returned by the
                // helper are not stored.
                existingArrow.LeftExtentOffsetR4 = leftR4;
                existingArrow.RightExtentOffsetR4 = rightR4;
                existingArrow.Depth = depth;

                xn.Commit();
            }
            return true;
        }

        /// <summary>
        /// Translates both ends of an aligned segment by the drag vector and rebuilds the composite
        /// view with a new AlignedSegment. Fails when the handle has no points, is not this
        /// arrow's, the section is not an unfrozen composite, the index is out of range or the
        /// segment is not aligned.
        /// </summary>
        public bool TryMoveAlignedSegment(ICrossSectionArrowSegmentHandle segmentHandle, Point3D firstPickPoints, Point3D cursorPosition)
        {
            if (segmentHandle == null)
            {
                return false;
            }
            var end = segmentHandle.SegmentPoints;
            if (!end.HasValue)
            {
                return false;
            }
            int seg = segmentHandle.SegmentIndex;
            if (seg < 0)
            {
                return false;
            }
            ICrossSectionArrow arrow = segmentHandle.Parent;
            if (arrow == null || arrow != this)
            {
                return false;
            }
            ICompositeCrossSection xsec = this.GetCrossSection<ICompositeCrossSection>();
            if (xsec == null)
            {
                return false;
            }
            if (xsec.IsFrozen)
            {
                return false;
            }
            List<ISectionSegment> oldSegments = new List<ISectionSegment>(xsec.Segments);
            if (seg > oldSegments.Count - 1)
            {
                return false;
            }
            AlignedSegment oldSegment = oldSegments[seg] as AlignedSegment;
            if (oldSegment == null)
            {
                return false;
            }
            Vector moveit = cursorPosition - firstPickPoints;
            // A drag with no movement is rejected, so no rebuild happens for a click without
            // motion.
            if (moveit.Direction.IsZero)
            {
                return false;
            }
            IDrawingView arrowView = this.ArrowView;
            if (arrowView == null)
            {
                return false;
            }
            // Handle points are in arrow view space; they are moved there and only then mapped to
            // model space with TransformToModel.
            Point3D first = arrowView.TransformToModel * (end.Value.First + moveit);
            Point3D second = arrowView.TransformToModel * (end.Value.Second + moveit);
            // The replacement keeps step type, break location and arc radius, but its ends become
            // free points, so any earlier link of the end points to other geometry is not carried
            // over.
            AlignedSegment copy = new AlignedSegment(oldSegment.StepType, oldSegment.BreakLocation, new FreePoint(first), new FreePoint(second), oldSegment.ArcRadius);
            oldSegments[seg] = copy;
            // The principal plane is passed as null and only the segment list is replaced; true is
            // returned whatever the rebuild does.
            DrawingViewFactory.ModifyCompositeCrossSectionView(this.CrossSectionView, null, oldSegments.ToArray());
            return true;
        }

        /// <summary>
        /// Tries to set the aligned segment cutting plane for a given <see cref="ICrossSectionArrowSegmentHandle"/> (movable aligned segment handle).
        /// </summary>
        /// <param name="isPivot">Indicated whether the given handle corresponds to the aligned segment Origin of the local coordinate system that will turn around the origin</param>
        /// <param name="segmentHandle">Drag handle used to locate the segment to move.</param>
        /// <param name="cursorPosition">New position of the cursor.</param>
        /// <param name="hitDistance"> distance between the Cursor and the handle.</param>
        /// <param name="segmentGeometry">The new geometry.</param>
        /// <returns><c>True</c> if successful; otherwise <c>false</c>.</returns>
        public bool TrySetAlignedSegmentCuttingPlane(bool isPivot, ICrossSectionArrowSegmentHandle segmentHandle, Point3D cursorPosition, double hitDistance, IDerivedGeometry segmentGeometry)
        {
            // Same checks as TryMoveAlignedSegment, but the new geometry replaces one end of the
            // segment instead of moving both.
            if (segmentGeometry == null)
            {
                return false;
            }
            if (segmentHandle == null || !segmentHandle.SegmentPoints.HasValue)
            {
                return false;
            }
            int seg = segmentHandle.SegmentIndex;
            if (seg < 0)
            {
                return false;
            }
            ICrossSectionArrow arrow = segmentHandle.Parent;
            if (arrow == null || arrow != this)
            {
                return false;
            }
            ICompositeCrossSection xsec = this.GetCrossSection<ICompositeCrossSection>();
            if (xsec == null)
            {
                return false;
            }
            if (xsec.IsFrozen)
            {
                return false;
            }
            List<ISectionSegment> oldSegments = new List<ISectionSegment>(xsec.Segments);
            if (seg > oldSegments.Count - 1)
            {
                return false;
            }
            AlignedSegment oldSegment = oldSegments[seg] as AlignedSegment;
            if (oldSegment == null)
            {
                return false;
            }

            IDerivedGeometry start = null;
            IDerivedGeometry end = null;

            // isPivot picks which end is replaced: the pivot end takes the new geometry as start,
            // otherwise it becomes the end. The other end is passed as null to GetCopyFrom.
            if (isPivot)
            {
                start = segmentGeometry;
            }
            else
            {
                end = segmentGeometry;
            }

            // Set the new Point
            AlignedSegment copy = oldSegment.GetCopyFrom(oldSegment, start, end);
            // A null copy from GetCopyFrom aborts before the view is changed.
            if (copy == null)
            {
                return false;
            }

            oldSegments[seg] = copy;
            DrawingViewFactory.ModifyCompositeCrossSectionView(this.CrossSectionView, null, oldSegments.ToArray());
            return true;
        }

        /// <summary>
        /// Get the collection of intersection values as stored during the forward evaluation from <see cref="ICompositeCrossSection"/>.
        /// <para>
        /// The returns null may be stored as a value for an unavailable, defaulted intersection value.
        /// </para>
        /// </summary>
        public static List<double?> GetBreakParams(ICompositeCrossSection compositeSection)
        {
            // The returned list always has one entry per current segment, so callers can remove
            // entries at segment indices.
            double?[] breaks = compositeSection.LastEvaluatedValidIntersections;
            if (breaks == null || breaks.Length != compositeSection.Segments.Length)
            {
                // A missing or mismatched array becomes an all-null list of the segment count. For
                // example, 4 segments with 3 stored values give [null, null, null, null].
                return new List<double?>(new double?[compositeSection.Segments.Length]);
            }
            else
            {
                return new List<double?>(breaks);
            }
        }

        /// <summary>
        /// Get the collection of intersected segment values as stored during the forward evaluation from <see cref="ICompositeCrossSection"/>.
        /// </summary>
        public static List<Pair<Point3D, Point3D>?> GetLastSegments(ICompositeCrossSection compositeSection)
        {
            // Same length rule as GetBreakParams, applied to the stored segment end-point pairs.
            Pair<Point3D, Point3D>?[] segments = compositeSection.LastEvaluatedValidSegmentPoints;
            if (segments == null || segments.Length != compositeSection.Segments.Length)
            {
                return new List<Pair<Point3D, Point3D>?>(new Pair<Point3D, Point3D>?[compositeSection.Segments.Length]);
            }
            else
            {
                return new List<Pair<Point3D, Point3D>?>(segments);
            }
        }

        /// <summary>
        /// With address below zero, only the principal plane is replaced. Otherwise the segment at
        /// address is either merged away when IsSnap fires (non-aligned sections only) or replaced
        /// by a new segment. The view is then rebuilt, and when the section normal keeps its
        /// direction the previous arrow end points are restored.
        /// </summary>
        static void ChangeCompositeCuttingPlanePosition(int address, int segmentIndex, Point3D cursorPosition, double hitDistance, ICrossSectionArrow existingArrow, IDerivedPlanarGeometry newPrincipalGeometry, IDerivedGeometry newSegmentGeometry, bool canAssoc)
        {
            if (newSegmentGeometry == null)
            {
                return;
            }
            // TryUpgradeData runs first so that the offsets used below come from current geometry.
            TryUpgradeData(existingArrow);

            ICompositeCrossSection xsec = existingArrow.GetCrossSection<ICompositeCrossSection>();
            if (xsec == null)
            {
                return;
            }

            if (xsec.IsFrozen)
            {
                return;
            }

            // Save the existing section plane, we'll need it later.
            IPlane oldSectionPlane = xsec.SectionPlane;
            if (oldSectionPlane == null)
            {
                return;
            }

            var data = existingArrow.Data;
            if (data == null)
            {
                return;
            }
            // The arrow ends and side planes are captured before the change, because Update below
            // discards the data they come from.
            Point3D leftEnd = data.LeftArrowEnd;
            Point3D rightEnd = data.RightArrowEnd;
            IPlane leftPlane = data.LeftPlane;
            IPlane rightPlane = data.RightPlane;

            bool aligned = xsec.IsAligned;

            IDerivedPlanarGeometry pivotPlane = null;
            ISectionSegment[] newSegments = null;
            double?[] newBreaks = null;
            Pair<Point3D, Point3D>?[] newLastSegments = null;

            if (address < 0)
            {
                pivotPlane = newPrincipalGeometry;
            }
            else
            {
                List<ISectionSegment> oldSegments = new List<ISectionSegment>(xsec.Segments);
                List<double?> oldBreaks = GetBreakParams(xsec);
                List<Pair<Point3D, Point3D>?> oldLastSegments = GetLastSegments(xsec);

                // Snap merging is skipped for aligned sections. segmentIndex indexes the computed
                // composite segments, while address indexes the stored segment list.
                if (!aligned && IsSnap(existingArrow, segmentIndex, address, cursorPosition, hitDistance, out bool isLeft, out IPlane snapPlane, out bool isBoth))
                {
                    // Two segments, or three with both sides snapping, would leave a single
                    // segment, so the section collapses to planar and no rebuild follows.
                    if (oldSegments.Count == 2 || (oldSegments.Count == 3 && isBoth))
                    {
                        // We are collapsing the composite section which has only one segment to a planar section
                        TryCollapseToPlanarSection(xsec, existingArrow);
                        return;
                    }

                    ISectionSegment originalSegment = oldSegments[address];
                    // For example, with [S0..S4], address 2 and both sides snapping, S2 and S3 are
                    // removed, leaving [S0, S1, S4], and S1 takes S3's break location so the
                    // merged run ends where the old one did.
                    if (isBoth)
                    {
                        ISectionSegment footerSegment = oldSegments[address + 1];
                        oldSegments.RemoveRange(address, 2);
                        oldSegments[address - 1] = oldSegments[address-1].GetCopy(footerSegment.BreakLocation, oldSegments[address - 1].StepType, oldSegments[address-1].ArcRadius);
                        oldBreaks.RemoveRange(address, 2);
                        oldLastSegments.RemoveRange(address, 2);
                    }
                    else if (isLeft)
                    {
                        // A left snap removes the segment and hands its break location to the
                        // previous segment, keeping that segment's step type and arc radius.
                        oldSegments.RemoveRange(address, 1);
                        oldSegments[address - 1] = oldSegments[address - 1].GetCopy(originalSegment.BreakLocation, oldSegments[address - 1].StepType, oldSegments[address - 1].ArcRadius);
                        oldBreaks.RemoveRange(address, 1);
                        oldLastSegments.RemoveRange(address, 1);
                    }
                    else
                    {
                        // A right snap only removes the segment; the next segment keeps its own
                        // data.
                        oldSegments.RemoveRange(address, 1);
                        oldBreaks.RemoveRange(address, 1);
                        oldLastSegments.RemoveRange(address, 1);
                    }
                    newSegments = oldSegments.ToArray();
                }
                else
                {
                    // Replace the segment at the given address.
                    ISectionSegment oldSegment = oldSegments[address];
                    if (oldSegment == null)
                    {
                        return;
                    }
                    ISectionSegment newSegment = null;

                    ICompositeCrossSection compositeSection = existingArrow.CrossSection as ICompositeCrossSection;
                    if (compositeSection == null)
                    {
                        return;
                    }
                    IPlane profilePlane = compositeSection.ProfilePlane;
                    if (profilePlane == null)
                    {
                        return;
                    }
                    IPlane cuttingPlane = compositeSection.SectionPlane;
                    if (cuttingPlane == null)
                    {
                        return;
                    }
                    ILine paramLine = compositeSection.ParamLine;
                    if (paramLine == null)
                    {
                        return;
                    }

                    // An associative drag needs a HorizontalSegment and rebuilds it around the new
                    // derived geometry. A non-associative drag needs a StaticSegment.
                    if (canAssoc)
                    {
                        if (!(oldSegment is HorizontalSegment))
                        {
                            return;
                        }
                        newSegment = new HorizontalSegment(oldSegment.StepType, oldSegment.BreakLocation, newSegmentGeometry, oldSegment.ArcRadius);
                    }
                    else {
                        if (!(oldSegment is StaticSegment))
                        {
                            return;
                        }
                        if (!oldSegment.TryCalculateData(null, compositeSection.Context, cuttingPlane, profilePlane, paramLine, out ILine sectionLine, out Pair<Point3D, Point3D>? endPoints))
                        {
                            return;
                        }
                        // The new static segment runs through the cursor, mapped to model space
                        // and projected onto the profile plane, in the direction of the old
                        // section line.
                        StaticSegment newObjSegment = StaticSegment.Create(new Line(profilePlane.ProjectPoint(existingArrow.ArrowView.TransformToModel * cursorPosition).Point, sectionLine.Direction), paramLine, profilePlane, oldSegment.BreakLocation, oldSegment.StepType);
                        if (newObjSegment == null)
                        {
                            return;
                        }
                        newSegment = newObjSegment;
                    }

                    oldSegments[address] = newSegment;
                    newSegments = oldSegments.ToArray();
                }

                // The break and last-segment lists are taken even when the segment was only
                // replaced, so all three arrays passed to the factory have the same length.
                newBreaks = oldBreaks.ToArray();
                newLastSegments = oldLastSegments.ToArray();
            }

            // Nothing to apply when neither a principal plane nor a segment list was produced.
            if (pivotPlane == null && newSegments == null)
            {
                return;
            }
            DrawingViewFactory.ModifyCompositeCrossSectionView(existingArrow.CrossSectionView, pivotPlane, newSegments, newBreaks, newLastSegments);

            // The section is updated before the arrow so the arrow reads the new section plane.
            xsec.Update();
            existingArrow.Update();

            IPlane newSectionPlane = xsec.SectionPlane;
            if (newSectionPlane == null)
            {
                return;
            }
            // When the section normal keeps its direction, the old arrow ends still make sense and
            // are restored. A reversed normal leaves the ends the rebuild produced.
            if (oldSectionPlane.DirZ.IsSameAs(newSectionPlane.DirZ))
            {
                // Restore the arrow end points after the section definition has changed.
                if (pivotPlane != null)
                {
                    // After a principal plane change the arrow is reset first, so the restore
                    // starts from fresh defaults.
                    DrawingViewHelper.ResetCrossSectionArrow(existingArrow);
                }
                using (Transaction xn = new Transaction())
                {
                    // The restore runs in its own transaction and is committed only when it
                    // succeeds.
                    if (DrawingViewHelper.TryRestoreCompositeCrossSectionArrowEndPoints(existingArrow, leftEnd, rightEnd, leftPlane, rightPlane))
                    {
                        xn.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Measures the new arrow length as the distance from the arrow end to the cursor's
        /// projection onto a line along the plane normal, reversed for the AwayFromModel style. It
        /// snaps to the default section line length when within hitRadius.
        /// </summary>
        private bool TryCalculateNewArrowLength(bool isLeft, Point3D cursor, double? hitRadius, out double newLength)
        {
            newLength = 0;
            CrossSectionArrowData data = this.Data;
            if (data == null)
            {
                return false;
            }
            Point3D curr;
            IPlane plane;
            // For a planar arrow the left end and the outward section plane in sheet space are the
            // reference for both sides.
            if (!this.IsComposite)
            {
                curr = data.LeftArrowEnd;
                if (!TryGetSectionPlaneInSectionSpace(out IPlane dlPlane))
                {
                    return false;
                }
                plane = dlPlane.CreateTransformedCopy(this.ArrowView.TransformToSheet);
            }
            else
            {
                // Composite arrows use the chosen side's end and side plane from the data.
                curr = isLeft ? data.LeftArrowEnd : data.RightArrowEnd;
                plane = isLeft ? data.LeftPlane : data.RightPlane;
            }
            if (plane == null)
            {
                return false;
            }
            IDetailSettings detailSettings = DetailSettingsHelper.GetSettings(this.ArrowView);
            Direction flatAim = plane.DirZ;
            if (detailSettings.CrossSectionArrowDirectionDisplayStyle == CrossSectionArrowDisplayStyle.AwayFromModel)
            {
                flatAim = -flatAim;
            }
            Line flat = new Line(curr, flatAim);
            Point3D newPoint = flat.ProjectPoint(cursor).Point;
            double newDist = (newPoint - curr).Magnitude;
            Direction lookSense = (curr - newPoint).Direction;
            // Lengths count only on the side opposite the aim direction. With the aim +Y and the
            // end at (0,0), a cursor at (3,-5) gives 5, while a cursor at (3,5) gives 0.
            if (lookSense.IsZero || lookSense.IsOppositeTo(flatAim))
            {
                newDist = 0.0;
            }
            // For example, a default length of 10, a measured 10.3 and a hitRadius of 0.5 give a
            // delta of 0.3, so the length snaps to 10.
            if (hitRadius.HasValue)
            {
                double oldValue = detailSettings.SectionLineLength;
                double delta = Math.Abs(oldValue - newDist);
                if (delta <= hitRadius.GetValueOrDefault() && hitRadius.HasValue)
                {
                    newDist = oldValue;
                }
            }
            newLength = newDist;
            return true;
        }

        /// <summary>
        /// Computes a planar side offset in two forms: a plain offset from the plane origin along
        /// the extent tie line, and an R4 offset in the aligned plane's X and Y, plus a depth.
        /// Existing R4 Y and the stored Depth take precedence over the computed values.
        /// </summary>
        private bool TryCalculateSideOffset(Vector? existingR4Data, CrossSectionArrowData localData,
            Point3D cursorPosition, out Vector offset, out Vector offsetR4, out double depth)
        {
            offset = Vector.Zero;
            offsetR4 = Vector.Zero;
            depth = 0.0;
            Point3D currEnd = localData.LeftArrowEnd;

            if (!TryGetSectionPlaneInSectionSpace(out IPlane sectionPlane))
            {
                return false;
            }

            // Fresh extent points are computed from the views, so the result does not rely on
            // previously stored offsets.
            if (!CrossSectionArrowHelper.TryCalculateExtentPoints_R3OLD(this.ArrowView, this.CrossSectionView, out Point3D[] newOldPoints, out Point3D newLeftExtent, out Point3D newRightExtent, out Point3D orthoOnCutPlane, out Point3D endPlanePoint, out IPlane cutPlaneCopy))
            {
                return false;
            }

            // The cursor is projected onto a line through the current left end that runs parallel
            // to the line between the two new extents.
            Direction dirToTie = (newLeftExtent - newRightExtent).Direction;
            Line tie = new Line(currEnd, dirToTie);
            Point3D curCursor = tie.ProjectPoint(cursorPosition).Point;

            // Return the result in the 'local' space of the sheet, but assumes offset relative to the drawing planes origin still.
            IPlane planeRelativeToSheet = sectionPlane.CreateTransformedCopy(this.ArrowView.TransformToSheet);
            // The plain offset is measured from the sheet-space section plane origin, although it
            // is expressed in sheet coordinates.
            offset = curCursor - planeRelativeToSheet.Origin;

            // Don't depend on the prior state of the offsetR4 member, rely directly on the computed geometry only.
            currEnd = newOldPoints[0];
            // The reference end is the extent point with the greatest Z.
            foreach (Point3D p in newOldPoints)
            {
                if (p.Z > currEnd.Z)
                {
                    currEnd = p;
                }
            }
            // Without an aligned plane for the sheet normal, no R4 offset can be expressed and the
            // method fails.
            IPlane alignedArrowPlane = CompositeSectionHelper.GetAlignedPlane(this.Parent.Plane.DirZ, planeRelativeToSheet);
            if (alignedArrowPlane == null)
            {
                return false;
            }

            currEnd = alignedArrowPlane.ProjectPoint(currEnd).Point;
            Line unalignedSide = new Line(currEnd, alignedArrowPlane.DirX);
            curCursor = unalignedSide.ProjectPoint(cursorPosition).Point;

            // a and b are the scalar components of the projected cursor relative to the aligned
            // plane's origin, along its X and Y directions.
            Vector delta = curCursor - alignedArrowPlane.Origin;
            double a = delta.GetProjection(alignedArrowPlane.DirX);
            double b = delta.GetProjection(alignedArrowPlane.DirY);
            Line lineForDepth = new Line(currEnd, alignedArrowPlane.DirY);
            // Depth is the smallest parameter along the aligned Y line, among the cut-plane foot
            // point and all extent points.
            depth = lineForDepth.ProjectPoint(orthoOnCutPlane).Param;
            foreach (Point3D point in newOldPoints)
            {
                double proj = lineForDepth.ProjectPoint(point).Param;
                if (proj < depth)
                {
                    depth = proj;
                }
            }
            // Accomodate a notion that the composite offsets for left and right are separate points, though 
            // this code only 'sees' them as one point.
            if (existingR4Data.HasValue)
            {
                // When an R4 offset exists, its Y replaces b, so a drag changes only the X
                // component. The comment above explains the shared point.
                Vector zeta = existingR4Data.Value;
                b = zeta.Y;
            }
            // A stored depth overrides the computed one, so a side drag never changes an existing
            // depth.
            if (this.Depth.HasValue)
            {
                depth = this.Depth.Value;
            }
            offsetR4 = new Vector(a, b, 0);
            return true;
        }

        /// <summary>
        /// Composite counterpart of TryCalculateSideOffset for one end segment. The cursor is
        /// projected onto that segment's side line in sheet space, and the offset and depth are
        /// measured in the segment plane. Existing R4 Y and depth again take precedence.
        /// </summary>
        static bool TryCalculateCompositeSideOffset(int sideParamVersion, IDrawingView arrowView, IDrawingView xsecView, Vector? existingR4Data, double? existingDepth, CompositeSegment segment, CrossSectionArrowData localData, Point3D cursorPosition, out Vector offsetR4, out double depth)
        {
            offsetR4 = Vector.Zero;
            depth = 0.0;
            if (arrowView == null || xsecView == null)
            {
                return false;
            }

            IPlane sectionPlane = segment.Plane;
            if (sectionPlane == null)
            {
                return false;
            }
            Matrix sheetFromDrw = arrowView.TransformToSheet;
            IPlane planeRelativeToSheet = sectionPlane.CreateTransformedCopy(sheetFromDrw);
            // For version 0, the plane origin is moved to the projection of the segment plane's
            // origin after a scale-1 transform built from the view's placement, orientation and
            // model origin, so older documents keep their offset reference.
            if (sideParamVersion == 0) {
                Matrix drwFromMdl = DrawingView.CreateTransformToSheet(arrowView.Placement.Position, 1.0, arrowView.Orientation.Transform, arrowView.ModelOrigin);
                IPlane origInMdl = sectionPlane.CreateTransformedCopy(drwFromMdl);
                planeRelativeToSheet = new Plane(planeRelativeToSheet.ProjectPoint(origInMdl.Origin).Point, planeRelativeToSheet.DirX, planeRelativeToSheet.DirY);
            }

            // Initial extent points for this segment plane supply the mid point and the candidate
            // end points used below.
            if (!CrossSectionArrowHelper.TryCalculateInitialExtentPoints(arrowView, planeRelativeToSheet, out Point3D currEnd, out Point3D newLeftMid, out Point3D newLeftExtent, out Point3D newRightExtent, out Point3D[] newLeftPoints))
            {
                return false;
            }
            ITrimmedCurve segmentCheck = segment.Curve;
            if (segmentCheck == null)
            {
                return false;
            }
            // The segment's curve must be a line; it is moved to sheet space before projecting the
            // cursor.
            ILine sideLine = segmentCheck.GetCurve<ILine>();
            if (sideLine == null)
            {
                return false;
            }
            sideLine = sideLine.CreateTransformedCopy(sheetFromDrw);
            Point3D sideOrig = sideLine.Origin;
            Point3D inSegmentHit = sideLine.ProjectPoint(cursorPosition).Point;
            currEnd = newLeftPoints[0];
            foreach (Point3D p in newLeftPoints)
            {
                if (p.Z > currEnd.Z)
                {
                    currEnd = p;
                }
            }
            // Just in case the arrow end is slightly off but mostly on the side line execute this
            sideOrig = planeRelativeToSheet.ProjectPoint(currEnd).Point;

            Vector delta = inSegmentHit - planeRelativeToSheet.Origin;
            double a = delta.GetProjection(planeRelativeToSheet.DirX);
            double b = delta.GetProjection(planeRelativeToSheet.DirY);
            Line lineForDepth = new Line(sideOrig, planeRelativeToSheet.DirY);
            // Depth is the minimum parameter along the plane's Y line, through the projected end,
            // over the mid point and the extent points.
            depth = lineForDepth.ProjectPoint(newLeftMid).Param;
            foreach (Point3D point in newLeftPoints)
            {
                double proj = lineForDepth.ProjectPoint(point).Param;
                if (proj < depth)
                {
                    depth = proj;
                }
            }

            // Accomodate a notion that the composite offsets for left and right are separate points, though 
            // this code only 'sees' them as one point.
            if (existingR4Data.HasValue)
            {
                // Same rule as the planar case: the existing Y and depth are kept, so only the X
                // component follows the cursor.
                b = existingR4Data.Value.Y;
            }
            if (existingDepth.HasValue)
            {
                depth = existingDepth.Value;
            }
            offsetR4 = new Vector(a, b, 0);            
            return true;   
        }

        /// <summary>
        /// Tries to set the new location of the extents.
        /// </summary>
        public bool TrySetSideOffsets(Point3D leftDragPoint, Point3D rightDragPoint)
        {
            // Both sides must succeed before anything is written, so a failure on either side
            // leaves all stored offsets unchanged.
            CrossSectionArrowData data = this.Data;
            if (data == null)
            {
                return false;
            }
            if (!IsComposite) {
                if (TryCalculateSideOffset(LeftExtentOffsetR4, data, leftDragPoint, out var leftOffset, out var leftOffsetR4, out var leftDepth) &&
                    TryCalculateSideOffset(RightExtentOffsetR4, data, rightDragPoint, out var rightOffset, out var rightOffsetR4, out var rightDepth))
                {
                    LeftExtentOffset = leftOffset;
                    LeftExtentOffsetR4 = leftOffsetR4;
                    RightExtentOffset = rightOffset;
                    RightExtentOffsetR4 = rightOffsetR4;
                    // For planar arrows the right side's depth is stored as the single shared
                    // depth.
                    Depth = rightDepth;
                    return true;
                }
            }
            else {
                ICompositeCrossSection xsec = this.GetCrossSection<ICompositeCrossSection>();
                if (xsec == null)
                {
                    return false;
                }
                IDrawingView crossSectionView = this.CrossSectionView;
                if (crossSectionView == null)
                {
                    return false;
                }
                IDrawingView arrowView = this.ArrowView;
                if (arrowView == null)
                {
                    return false;
                }
                if (!TryGetSectionPlaneInSectionSpace(out IPlane cuttingPlane))
                {
                    return false;
                }
                // The composite path clips segments to the arrow view's model-space box and uses
                // the first segment for the left side and the last for the right.
                Box box = arrowView.GetBoundingBox(Matrix.Identity);
                box = arrowView.TransformToModel * box;
                if (box.IsEmpty)
                {
                    return false;
                }
                CompositeSegment[] allSegments = xsec.GetCompositeSegments(box, cuttingPlane);
                if (allSegments == null || allSegments.Length < 1)
                {
                    return false;
                }
                // Both sides receive the same stored Depth, and the right result is written back
                // as the new depth.
                if (TryCalculateCompositeSideOffset(this.Definition.SideParamVersion, arrowView, crossSectionView, LeftExtentOffsetR4, Depth, allSegments[0], data, leftDragPoint, out var leftOffsetR4, out var leftDepth) &&
                    TryCalculateCompositeSideOffset(this.Definition.SideParamVersion, arrowView, crossSectionView, RightExtentOffsetR4, Depth, allSegments[allSegments.Length - 1], data, rightDragPoint, out var rightOffsetR4, out var rightDepth))
                {
                    LeftExtentOffsetR4 = leftOffsetR4;
                    RightExtentOffsetR4 = rightOffsetR4;
                    Depth = rightDepth;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The side not being dragged keeps its current arrow end, so TrySetSideOffsets recomputes
        /// that side without moving it.
        /// </summary>
        private bool TrySetSideOffset(Point3D cursorPosition, bool isLeft)
        {
            CrossSectionArrowData data = this.Data;
            if (data == null)
            {
                return false;
            }
            Point3D leftEnd = data.LeftArrowEnd;
            Point3D rightEnd = data.RightArrowEnd;
            if (isLeft)
            {
                leftEnd = cursorPosition;
            }
            else
            {
                rightEnd = cursorPosition;
            }
            return TrySetSideOffsets(leftEnd, rightEnd);
        }

        /// <summary>
        /// Tries to set the new left side offset of the extents.
        /// </summary>
        public bool TrySetLeftSideOffset(Point3D cursorPosition)
        {
            return this.TrySetSideOffset(cursorPosition, true);
        }

        /// <summary>
        /// Tries to set the new right side offset of the extents.
        /// </summary>
        public bool TrySetRightSideOffset(Point3D cursorPosition)
        {
            return this.TrySetSideOffset(cursorPosition, false);
        }

        /// <summary>
        /// Tries to set the arrow length.
        /// </summary>
        public bool TrySetArrowLength(bool isLeft, Point3D point, double? hitRadius)
        {
            // The computed length is applied to both arrows, so the two arrows always end up the
            // same length after this call.
            if (!this.TryCalculateNewArrowLength(isLeft, point, hitRadius, out double newLength))
            {
                return false;
            }
            this.LeftArrowLength = newLength;
            this.RightArrowLength = newLength;
            return true;
        }

        /// <summary>
        /// Gets the depth of the cross section arrow.
        /// </summary>
        public double? Depth
        {
            // Null means no stored depth; the side offset calculations then keep their computed
            // depth.
            get { return this.Definition.Depth; }
            set { this.Definition.Depth = value; }
        }

        /// <summary>
        /// Gets the left extent offset vector. in local coordinate system of the sheet
        /// </summary>
        public Vector LeftExtentOffset
        {
            get { return this.Definition.LeftExtentOffset; }
            set { this.Definition.LeftExtentOffset = value; }
        }

        /// <summary>
        /// Gets the right extent offset vector. in local coordinate system of the sheet
        /// </summary>
        public Vector RightExtentOffset
        {
            get { return this.Definition.RightExtentOffset; }
            set { this.Definition.RightExtentOffset = value; }
        }

        /// <summary>
        /// Gets the left extent offset vector. in local coordinate system of the flattend cutting plane
        /// </summary>
        public Vector? LeftExtentOffsetR4
        {
            // Nullable: a null R4 offset lets the side offset calculations keep their computed Y
            // component.
            get { return this.Definition.LeftExtentOffsetR4; }
            set { this.Definition.LeftExtentOffsetR4 = value; }
        }

        /// <summary>
        /// Gets the right extent offset vector.  in local coordinate system of the flattend cutting plane
        /// </summary>
        public Vector? RightExtentOffsetR4
        {
            get { return this.Definition.RightExtentOffsetR4; }
            set { this.Definition.RightExtentOffsetR4 = value; }
        }

        /// <summary>
        /// Gets the length of the left arrow.
        /// </summary>
        public double LeftArrowLength
        {
            get { return this.Definition.LeftArrowLength; }
            set { this.Definition.LeftArrowLength = value; }
        }

        /// <summary>
        /// Gets the length of the right arrow.
        /// </summary>
        public double RightArrowLength
        {
            get { return this.Definition.RightArrowLength; }
            set { this.Definition.RightArrowLength = value; }
        }

        /// <summary>
        /// Cached evaluation of the arrow view, paired with the moniker it was resolved from, so a
        /// changed moniker triggers a new lookup.
        /// </summary>
        private IDrawingView cachedArrowView;
        private IMoniker<IDrawingView> lastArrowViewMoniker;

        /// <summary>
        /// Gets the drawing view associated with the arrows.
        /// </summary>
        public IDrawingView ArrowView
        {
            // The helper reuses the cached view while the definition's moniker matches the one
            // last resolved.
            get { return EvaluationHelper.GetCachedEvaluation(this.Context, this.Definition.ArrowViewMoniker, ref this.cachedArrowView, ref this.lastArrowViewMoniker); }
        }

        private IDrawingView cachedSectionView;
        private IMoniker<IDrawingView> lastSectionViewMoniker;
        /// <summary>
        /// Guards against running the ConfigurableRoot assignment again from a nested read of this
        /// getter on the same call path.
        /// </summary>
        private bool getCrossSectionViewInProgress;

        /// <summary>
        /// Gets or sets the cross section view associated with the arrows. The setting of a sectionView uses
        /// the moniker of that view to record update of this arrow when the view changes.
        /// </summary>
        public IDrawingView CrossSectionView
        {
            get {
                // The view is resolved through the same cache as GetCrossSectionView.
                IDrawingView evaluation = EvaluationHelper.GetCachedEvaluation(this.Context, this.Definition.CrossSectionViewMoniker, ref this.cachedSectionView, ref this.lastSectionViewMoniker);
                // The resolved view is made the configurable root of its source each time, except
                // during a nested read.
                if (!this.getCrossSectionViewInProgress) {
                    this.getCrossSectionViewInProgress = true;
                    if (evaluation != null && evaluation.Source != null) {
                        evaluation.Source.ConfigurableRoot = evaluation;
                    }
                    this.getCrossSectionViewInProgress = false;
                }
                return evaluation;
            }
            set {
                // Null and the arrow's own view are ignored, so the section view can never be set
                // to the arrow view.
                if (value == null || value == this.ArrowView)
                {
                    return;
                }
                // Only the moniker is stored; the cached view is refreshed on the next read when
                // the helper sees the changed moniker.
                this.Definition.CrossSectionViewMoniker = value.Moniker;
            }
        }

        /// <summary>
        /// Get the section view without doing the 'CrossSectionView' property getter stuff
        /// </summary>
        public IDrawingView GetCrossSectionView
        {
            // Resolves the section view without setting its source's ConfigurableRoot, for callers
            // that must not trigger that assignment.
            get { return EvaluationHelper.GetCachedEvaluation(this.Context, this.Definition.CrossSectionViewMoniker, ref this.cachedSectionView, ref this.lastSectionViewMoniker); }
        }
    
        /// <summary>
        /// Gets the cross section associated with the <see cref="CrossSectionView"/> object.
        /// </summary>
        public ICrossSection CrossSection
        {
            get
            {
                // The section is the subject of the view's outer cross section info; a missing
                // view or missing info yields null.
                IDrawingView cView = this.CrossSectionView;
                if (cView == null)
                {
                    return null;
                }
                if (!cView.TryGetOuterViewCrossSectionInfo(out IViewCrossSectionInfo info))
                {
                    return null;
                }
                return info.Subject;
            }
        }

        /// <summary>
        /// Succeeds only for a live section view with an outward outer section plane; the plane is
        /// in the section view's space.
        /// </summary>
        public bool TryGetSectionPlaneInSectionSpace(out IPlane plane)
        {
            plane = null;
            IDrawingView cView = this.CrossSectionView;
            if (cView == null || cView.IsDeleted)
            {
                return false;
            }
            if (!cView.TryGetOuterOutwardSectionPlane(out plane))
            {
                return false;
            }
            return true;
        }

        public TCrossSection GetCrossSection<TCrossSection>() where TCrossSection : class, ICrossSection
        {
            // Returns null when there is no section or it is of another kind, which IsComposite
            // and the editing methods use as a type test.
            return this.CrossSection as TCrossSection;
        }

        /// <summary>
        /// An empty box stands in for an arrow without data.
        /// </summary>
        private Box GetBoundingBox()
        {
            CrossSectionArrowData data = this.Data;
            if (data == null)
            {
                return Box.Empty;
            }
            return data.BoundingBox;
        }

        /// <summary>
        /// The four distances from the hit point to the box's X and Y faces, sorted ascending. For
        /// example, a box from (0,0) to (10,4) and a hit at (3,1) give [1, 3, 3, 7].
        /// </summary>
        static double[] BoundaryDistances(Box box, Point3D hitPoint)
        {
            double[] params1 = new double[] {
            Math.Abs(hitPoint[0] - box.Minimum[0]),
            Math.Abs(hitPoint[0] - box.Maximum[0]),
            Math.Abs(hitPoint[1] - box.Minimum[1]),
            Math.Abs(hitPoint[1] - box.Maximum[1]),
            };
            Array.Sort(params1);
            return params1;
        }

        /// <summary>
        /// Implicit child cache of segment handles keyed by plane index, with one handle per plane
        /// of composite data.
        /// </summary>
        private class SegmentHandlesCache : ImplicitChildCache<ICrossSectionArrow, ICrossSectionArrowSegmentHandle, int>
        {
            public SegmentHandlesCache(ICrossSectionArrow parent) : base(parent)
            {
            }

            /// <summary>
            /// Before the cache is used, the arrow compares its definition update state and
            /// invalidates the cache when it changed.
            /// </summary>
            protected override void CheckUpdateParent(ICrossSectionArrow parent)
            {
                ((CrossSectionArrow)parent).CheckUpdateChildrenCache();
            }

            /// <summary>
            /// No arrow, no data, planar data or missing planes yield no keys, so planar arrows
            /// have no segment handles.
            /// </summary>
            protected override IEnumerable<int> GetChildData(ICrossSectionArrow arrow)
            {
                if (arrow == null)
                {
                    yield break;
                }

                CrossSectionArrowData data = arrow.Data;
                if (data == null || !data.IsComposite || data.Planes == null)
                {
                    yield break;
                }

                // Keys 0..Planes.Length-1 line up with the plane list used in hit testing and with
                // GetSegmentHandle.
                for (int i = 0; i < data.Planes.Length; i++)
                {
                    yield return i;
                }
            }

            /// <summary>
            /// A child matches a key when its ImplicitEvalIndex equals it, so existing handles are
            /// reused for indices that remain.
            /// </summary>
            protected override bool ChildDataEqual(ICrossSectionArrowSegmentHandle child, int data)
            {
                return child.ImplicitEvalIndex == data;
            }

            protected override ICrossSectionArrowSegmentHandle GetNewChild(ICrossSectionArrow datumTarget, int data)
            {
                // New handles are bound to the arrow and to their plane index.
                return new CrossSectionArrowSegmentHandle(datumTarget, data);
            }
        }

    }
}
