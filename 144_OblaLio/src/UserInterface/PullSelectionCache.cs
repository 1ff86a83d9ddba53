/*
 * Holds the selection state a pull-style tool works from: primary selection, secondary selection,
 * and versions of each that also take in the preselected object, each with matching selection
 * points and power-selection relation groups. Update(window) reads this state from the window's
 * native design context, or resets when there is none, while Update(PullSelectionCache) takes the
 * same references from another cache. FillInputStore wraps each of the four collections in smart
 * input stores, and ProcessSelections then replaces the collections with what those stores
 * produce, so calls must run in that order. Derived views such as faces, edges, points, bodies,
 * normals, boxes and fold axes are worked out on first read and kept in fields until Reset clears
 * them through Initialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Inference;
using OblaLio.Drawing;
using OblaLio.Commands.SheetMetal;
using Point3D = OblaLio.Geometry.Point3D;
using Direction = OblaLio.Geometry.Direction;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// PullSelectionCache only supports static selection. The Reset method should be called anytime static selection should
    /// be cleared. If it is called while Dynamic Pull is enabled, it will break Dynamic Pull. If mouse dependant selection is
    /// required it should be managed independantly of this cache.
    /// </summary>
    internal class PullSelectionCache : SelectionCache
    {
        #region Member Variables

        /// <summary>
        /// Design context found by Update(window); the selection, secondary selection and their
        /// points are read from it, and it is compared against the paper-space current part in the
        /// legacy path.
        /// </summary>
        private IInteractionContext preselectionContext;
        /// <summary>
        /// Secondary selection with the preselected object folded in, as returned by ToolHelper;
        /// FillInputStore wraps it and ProcessSelections replaces it.
        /// </summary>
        private ICollection<IEvaluation> secondarySelectionOrPreselection;
        private ICollection<SelectionPoint> secondarySelectionOrPreselectionPoints;
        /// <summary>
        /// Smart input stores built from the matching collection by FillInputStore; they stay
        /// unassigned until that method runs, so ProcessSelections cannot be called first.
        /// </summary>
        private ICollection<ISmartInputStore> smartsecondarySelectionOrPreselection;
        private SelectionPoint preSelectionPoint;
        private ICollection<IEvaluation> secondarySelection;
        private ICollection<ISmartInputStore> smartsecondarySelection;
        private ICollection<SelectionPoint> secondarySelectionPoints;
        /// <summary>
        /// Relation groups copied from the root context's power selections when the secondary
        /// selection is empty; the secondary field below gets them otherwise.
        /// </summary>
        private ICollection<IInferredRelationGroup> powerSelectionRelations;
        private ICollection<IInferredRelationGroup> secondaryPowerSelectionRelations;
        private ICollection<IEvaluation> selectionOrPreselection;
        private ICollection<SelectionPoint> selectionOrPreselectionPoints;
        private ICollection<ISmartInputStore> smartSelectionOrPreselection;
        private ICollection<IEvaluation> selection;
        private ICollection<SelectionPoint> selectionPoints;
        private ICollection<ISmartInputStore> smartselection;
        private ICollection<INominalFace> selectedFaces;
        private ICollection<INominalEdge> selectedEdges;
        private ICollection<IEdgePoint> selectedEdgePoints;
        private ICollection<IFacePoint> selectedFacePoints;
        private ICollection<IEdgePoint> selectedOrPreselectedEdgePoints;
        private ICollection<IFacePoint> selectedOrPreselectedFacePoints;
        private IDictionary<IEvaluation, Point3D> selectedPoints;
        private IDictionary<IEvaluation, Point3D> selectedOrPreselectedPoints;
        private List<ISegmentPoint> selectedSegmentNodes;
        private ICollection<IEdgePoint> secondarySelectedEdgePoints;
        private ICollection<INominalFace> selectedOrPreselectedFaces;
        private ICollection<SelectionPoint> selectedOrPreselectedFaceSelPoints;
        private ICollection<INominalEdge> selectedOrPreselectedEdges;
        private ICollection<SelectionPoint> selectedOrPreselectedEdgeSelPoints;
        private ICollection<IEvaluation> secondarySelectedPoints;
        private ICollection<INominalFace> secondarySelectedFaces;
        private ICollection<INominalBody> selectedBodies;
        private ICollection<ISketchCurve> selectedSketchCurves;
        private ICollection<INominalFace> selectedFilletFaces;
        private ICollection<INominalFace> selectedChamferFaces;
        private ICollection<IEvaluation> passengers;
        private ICollection<SelectionPoint> passengerPoints;
        /// <summary>
        /// Null means not yet worked out; HasSelectedSurfaceFaces fills it once and keeps the
        /// result until Initialize sets it back to null.
        /// </summary>
        private bool? hasSelectedSurfaceFaces;
        /// <summary>
        /// Direction.Zero marks "not worked out"; if no face is found the value stays Zero, so the
        /// lookup repeats on every read.
        /// </summary>
        private Direction selectedOrPreselectedFaceNormal;
        private Direction selectedFaceNormal;
        /// <summary>
        /// Guards UpdateThinFaceSelection so it runs once; a separate flag is needed because a null
        /// firstOffsetRelationship is a valid, cached result.
        /// </summary>
        private bool thinUpdated;
        private IOffsetRelationship firstOffsetRelationship;
        private ICollection<IDatumAxis> selectedAxes;
        private ICollection<IPart> selectedParts;
        private OrientedBox selectionOrientedBox;
        private OrientedBox secondarySelectionOrientedBox;
        private OrientedBox selectedOrPreselectedOrientedBox;
        private ICollection<IBlockFace> selectedOrPreselectedBlockFaces;
        private ICollection<IBlockEdge> selectedOrPreselectedBlockEdges;
        private ICollection<IBlockEdge> secondarySelectedOrPreselectedBlockEdges;
        /// <summary>
        /// Null means not yet worked out; stays null when the check throws, so the next read tries
        /// again.
        /// </summary>
        private bool? allSelectedGeometryIsReadOnly;
        private ICollection<Pair<ISegment, INominalFace>> sheetMetalFoldAxes;

        #endregion

        #region Constructors

        /// <summary>
        /// Calls Initialize so the main collections start as shared empty collections rather than
        /// null, letting getters and FillInputStore enumerate them before any Update.
        /// </summary>
        public PullSelectionCache() { this.Initialize(); }

        #endregion

        /// <summary>
        /// Puts the cache back to its empty state: the main collections become shared empty
        /// instances, each lazily derived field becomes null (or Direction.Zero for normals) so its
        /// getter computes again, and the thin-face flag is cleared.
        /// </summary>
        void Initialize()
        {
            preselectionContext = null;
            selection = Collections.EmptyCollection<IEvaluation>.Default;
            selectionPoints = Collections.EmptyCollection<SelectionPoint>.Default;
            selectionOrPreselection = Collections.EmptyCollection<IEvaluation>.Default;
            selectionOrPreselectionPoints = Collections.EmptyCollection<SelectionPoint>.Default;
            secondarySelection = Collections.EmptyCollection<IEvaluation>.Default;
            secondarySelectionOrPreselection = Collections.EmptyCollection<IEvaluation>.Default;
            secondarySelectionOrPreselectionPoints = Collections.EmptyCollection<SelectionPoint>.Default;
            selectedFaces = null;
            selectedEdges = null;
            selectedOrPreselectedFaces = null;
            selectedOrPreselectedEdges = null;
            selectedOrPreselectedFaceSelPoints = null;
            selectedOrPreselectedEdgeSelPoints = null;
            selectedSketchCurves = null;
            selectedFilletFaces = null;
            selectedChamferFaces = null;
            selectedAxes = null;
            selectedBodies = null;
            passengers = null;
            passengerPoints = null;
            selectedParts = null;
            selectedOrPreselectedFaceNormal = Direction.Zero;
            selectedFaceNormal = Direction.Zero;
            secondarySelectedFaces = null;
            secondarySelectedPoints = null;
            selectionOrientedBox = null;
            secondarySelectionOrientedBox = null;
            selectedOrPreselectedOrientedBox = null;
            secondarySelectedEdgePoints = null;
            selectedPoints = null;
            thinUpdated = false;
            firstOffsetRelationship = null;
            selectedEdgePoints = null;
            selectedFacePoints = null;
            selectedOrPreselectedEdgePoints = null;
            selectedOrPreselectedFacePoints = null;
            selectedSegmentNodes = null;
            allSelectedGeometryIsReadOnly = null;
            hasSelectedSurfaceFaces = null;
            sheetMetalFoldAxes= null;
            selectedOrPreselectedBlockEdges = null;
            secondarySelectedOrPreselectedBlockEdges = null;
            selectedOrPreselectedBlockFaces = null;
        }




        /// <summary>
        /// Clears the base state first and then this class's fields; per the class summary this is
        /// how static selection is cleared.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            Initialize();
        }

        /// <summary>
        /// Resolves the window object to its native evaluation and context; the "as" cast leaves
        /// context null unless it is a design context, and the result is true only when both
        /// outputs are non-null.
        /// </summary>
        public bool TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
        {
            context = NativeContextHelper.GetNativeContextAndNativeEval((IHasRootContext)window, windowObj, out contextObj) as IDesignContext;
            return context != null && contextObj != null;
        }

        #region SelectionCache Overrides

        /// <summary>
        /// Rebuilds the primary and secondary selection state from the window. The SetFlag over
        /// this.updating is scoped to the using block, so it covers every branch, including the
        /// early reset.
        /// </summary>
        public override void Update(IInteractionWindow window)
        {
            using (SetFlag updatingFlag = new SetFlag(this.updating, true, true))
            {
                // No design context in the root context's selection means there is nothing for a
                // pull to act on, so the cache is reset and base.Update is skipped.
                IDesignContext context = NativeContextHelper.GetNativeContextFromSelection<IDesignContext>((IInteractionContext)((IHasRootContext)window).RootContext);
                if (context == null)
                {
                    Reset();
                    return;
                }

                // Runs only after a design context is known, so the base state is never refreshed
                // for a window this cache will then reset.
                base.Update(window);

                preselectionContext = context;

                // Legacy path only: moves the paper-space current part to the drawing view the
                // selection lies in before the selection is read.
                if (LegacyBehavior.IsLegacy(1.18))
                    this.UpdateCurrentPartFromSelection(((IHasRootContext)window).RootContext);

                #region for Pull we have to track exclusively secondary or normal selection and preselection, not both

                // IF THIS CHANGES UPDATE SHEET_METAL_TOOLHELPER
                selectionOrPreselection = ToolHelper.GetSelectedOrPreselectedObjects(window, preselectionContext);
                // The points are fetched separately from the objects, so the two collections are
                // parallel views of the same selection-or-preselection.
                selectionOrPreselectionPoints = ToolHelper.GetSelectedOrPreselectedPoints(window, preselectionContext);
                selection = ((IHasSelection)preselectionContext).Selection;
                selectionPoints = ((IHasSelection)preselectionContext).SelectionPoints;

                secondarySelectionOrPreselection = ToolHelper.GetSecondarySelectedOrPreselectedObjects(window, preselectionContext);
                secondarySelectionOrPreselectionPoints = ToolHelper.GetSecondarySelectedOrPreselectedPoints(window, preselectionContext);
                secondarySelection = ((IHasSelection)preselectionContext).SecondarySelection;
                // Only one of the two relation groups is refreshed per update: a non-empty
                // secondary selection sends the root's power selections to the secondary group,
                // otherwise to the primary one, and the group not chosen keeps whatever it held
                // before.
                if (secondarySelection.Count != 0)
                    SecondaryPowerSelectionRelations = ((IHasSelection)((IHasRootContext)window).RootContext).PowerSelections.Copy();
                else
                    PowerSelectionRelations = ((IHasSelection)((IHasRootContext)window).RootContext).PowerSelections.Copy();

                secondarySelectionPoints = ((IHasSelection)preselectionContext).SecondarySelectionPoints;
                // Kept on its own because the preselection point is a single value, not part of
                // any collection.
                preSelectionPoint = ((IHasSelection)preselectionContext).PreselectionPoint;

                #endregion
            }
        }

        /// <summary>
        /// Takes the context and the selection collections from another cache by reference, so both
        /// caches then share the same collection objects. Lazily derived fields and smart stores
        /// are not taken. Reading PowerSelectionRelations through its getter means the source hands
        /// over a non-null collection, since the getter creates one when empty.
        /// </summary>
        public void Update(PullSelectionCache selectionCache)
        {
            using (SetFlag updatingFlag = new SetFlag(this.updating, true, true))
            {
                preselectionContext = selectionCache.preselectionContext;
                selectionOrPreselection = selectionCache.SelectionOrPreselection;
                selectionOrPreselectionPoints = selectionCache.SelectionOrPreselectionPoints;
                PowerSelectionRelations = selectionCache.PowerSelectionRelations;
                SecondaryPowerSelectionRelations = selectionCache.SecondaryPowerSelectionRelations;
                selection = selectionCache.selection;
                selectionPoints = selectionCache.selectionPoints;
                secondarySelectionOrPreselection = selectionCache.secondarySelectionOrPreselection;
                secondarySelectionOrPreselectionPoints = selectionCache.secondarySelectionOrPreselectionPoints;
                secondarySelection = selectionCache.SecondarySelection;
                secondarySelectionPoints = selectionCache.secondarySelectionPoints;
                preSelectionPoint = selectionCache.preSelectionPoint;
            }
        }

        /// <summary>
        /// Pairs each primary collection with PowerSelectionRelations and each secondary collection
        /// with SecondaryPowerSelectionRelations; must run after an Update and before
        /// ProcessSelections.
        /// </summary>
        public void FillInputStore()
        {
            Intelligences.FillInputStore(selectionOrPreselection, this.PowerSelectionRelations, out smartSelectionOrPreselection);
            Intelligences.FillInputStore(selection, this.PowerSelectionRelations, out smartselection);
            Intelligences.FillInputStore(secondarySelectionOrPreselection, this.SecondaryPowerSelectionRelations, out smartsecondarySelectionOrPreselection);
            Intelligences.FillInputStore(secondarySelection, this.SecondaryPowerSelectionRelations, out smartsecondarySelection);
        }

        /// <summary>
        /// For each of the four smart-store groups, processes every store, unions the evaluations
        /// they return into a Set, and replaces the matching collection and its points with the
        /// result. The union removes duplicates: stores returning {A, B} and {B, C} give {A, B, C}.
        /// All four groups are processed even after one reports inference, and the return value is
        /// true if any store did. Lazily derived fields are not cleared here.
        /// </summary>
        public bool ProcessSelections()
        {
            bool inferenced = false;

            Set<IEvaluation> processedInputStores = new Set<IEvaluation>();
            foreach (ISmartInputStore store in smartSelectionOrPreselection)
            {
                ICollection<IEvaluation> processedInputStore;
                if (store.ProcessInputs(out processedInputStore))
                    inferenced = true;

                // Adding to a Set rather than a list is what drops evaluations returned by more
                // than one store.
                processedInputStores.AddRange(processedInputStore);
            }

            selectionOrPreselection = processedInputStores;
            // Points are rebuilt from the processed evaluations, one SelectionPoint per
            // evaluation, so they stay parallel to the new collection.
            selectionOrPreselectionPoints = processedInputStores.Select(eval => new SelectionPoint(eval)).ToList();

            processedInputStores = new Set<IEvaluation>();
            foreach (ISmartInputStore store in smartselection)
            {
                ICollection<IEvaluation> processedInputStore;
                if (store.ProcessInputs(out processedInputStore))
                    inferenced = true;

                processedInputStores.AddRange(processedInputStore);
            }

            selection = processedInputStores;
            selectionPoints = processedInputStores.Select(eval => new SelectionPoint(eval)).ToList();


            // cleanup secondary selection
            processedInputStores = new Set<IEvaluation>();
            foreach (ISmartInputStore store in smartsecondarySelectionOrPreselection)
            {
                ICollection<IEvaluation> processedInputStore;
                if (store.ProcessInputs(out processedInputStore))
                    inferenced = true;

                processedInputStores.AddRange(processedInputStore);
            }

            // Both assignments read the same finished set, so their order does not matter.
            this.secondarySelectionOrPreselectionPoints = processedInputStores.Select(eval => new SelectionPoint(eval)).ToList();
            this.secondarySelectionOrPreselection = processedInputStores;

            // cleanup secondary selection
            processedInputStores = new Set<IEvaluation>();
            foreach (ISmartInputStore store in smartsecondarySelection)
            {
                ICollection<IEvaluation> processedInputStore;
                if (store.ProcessInputs(out processedInputStore))
                    inferenced = true;

                processedInputStores.AddRange(processedInputStore);
            }

            this.secondarySelection = processedInputStores;
            this.secondarySelectionPoints = processedInputStores.Select(eval => new SelectionPoint(eval)).ToList();

            // True when at least one store in any of the four groups reported that it inferred
            // something.
            return inferenced;
        }

        #endregion

        /// <summary>
        /// Provide the appropriate selection set to modify locked objects to become unlocked, 
        /// based on the overrides of the individual selection cache implementations.
        /// </summary>
        protected override ICollection<IEvaluation> SelectionForLockedBodies
        {
            // Unlocking uses selection-or-preselection, so a preselected locked body is included
            // as well.
            get { return this.SelectionOrPreselection; }
        }

        /// <summary>
        /// Returns the drawing-view instance an evaluation lives in, or null when conversion to
        /// model space returns the same object, meaning it is not in a view. It relies on the
        /// instance list having at least one entry whenever the conversion changed the object.
        /// </summary>
        static IInstance GetView(IEvaluation eval)
        {
            IList<IInstance> list;
            if (DrawingViewHelper.ConvertToModelSpace(eval, out list) != eval)
                return list[0];
            return null;
        }

        /// <summary>
        /// Points the paper-space current part at the view the user is working in. Nothing happens
        /// unless the root context has a paper-space current part and the design context is a
        /// different object from it.
        /// </summary>
        private void UpdateCurrentPartFromSelection(IHasSelection windowRootContext)
        {
            IHasPaperSpaceCurrentPart curPart = windowRootContext as IHasPaperSpaceCurrentPart;
            if (curPart != null)
            {
                if (preselectionContext != curPart)
                {
                    IList<IInstance> occs;
                    // The current part is taken back to model space so a new occurrence can be
                    // made from it under the chosen view instance.
                    IPart part = DrawingViewHelper.ConvertToModelSpace<IPart>(curPart.PaperSpaceCurrentPart, out occs);
                    IInstance newInst;
                    // Views are tried in order: one common to the whole selection, then the
                    // preselection's view, then one common to the secondary selection. The first
                    // that yields a view wins; if none does, the current part is left unchanged.
                    if (windowRootContext.Selection.TryGetCommonNonNullValue(GetView, out newInst) ||
                        (windowRootContext.Preselection != null && (newInst = GetView(windowRootContext.Preselection)) != null) ||
                        windowRootContext.SecondarySelection.TryGetCommonNonNullValue(GetView, out newInst))
                        curPart.PaperSpaceCurrentPart = (IPart)part.CreateOccurrence(newInst);
                }
            }
        }

        #region Properties

        public IInteractionContext PreselectionContext
        {
            get { return preselectionContext; }
        }

        public ICollection<IEvaluation> SecondarySelectionOrPreselection
        {
            get { return secondarySelectionOrPreselection; }
        }

        public ICollection<SelectionPoint> SecondarySelectionOrPreselectionPoints
        {
            get { return secondarySelectionOrPreselectionPoints; }
        }


        public SelectionPoint PreSelectionPoint
        {
            get { return preSelectionPoint; }
        }

        public ICollection<IEvaluation> SecondarySelection
        {
            get { return secondarySelection; }
        }

        public ICollection<SelectionPoint> SecondarySelectionPoints
        {
            get { return secondarySelectionPoints; }
        }

        /// <summary>
        /// The getter creates an empty collection on first read and the setter ignores null, so
        /// callers never see null. A null assignment leaves the previous groups in place.
        /// </summary>
        public ICollection<IInferredRelationGroup> PowerSelectionRelations
        {
            get
            {
                if (powerSelectionRelations == null)
                    powerSelectionRelations = new System.Collections.ObjectModel.Collection<IInferredRelationGroup>();
                return powerSelectionRelations;
            }
            set
            {
                if (value != null)
                    powerSelectionRelations = value;
            }
        }

        /// <summary>
        /// Same rules as PowerSelectionRelations, applied to the secondary selection.
        /// </summary>
        public ICollection<IInferredRelationGroup> SecondaryPowerSelectionRelations
        {
            get
            {
                if (secondaryPowerSelectionRelations == null)
                    secondaryPowerSelectionRelations = new System.Collections.ObjectModel.Collection<IInferredRelationGroup>();
                return secondaryPowerSelectionRelations;
            }
            set
            {
                if (value != null)
                    secondaryPowerSelectionRelations = value;
            }
        }

        public ICollection<IEvaluation> SelectionOrPreselection
        {
            get { return selectionOrPreselection; }
        }

        public ICollection<SelectionPoint> SelectionOrPreselectionPoints
        {
            get { return selectionOrPreselectionPoints; }
        }

        public ICollection<IEvaluation> Selection
        {
            get { return selection; }
        }

        public ICollection<SelectionPoint> SelectionPoints
        {
            get { return selectionPoints; }
        }

        /// <summary>
        /// Worked out from the primary selection only, without preselection, and cached.
        /// </summary>
        public override ICollection<INominalFace> SelectedFaces
        {
            get
            {
                if (selectedFaces == null)
                    selectedFaces = ToolHelper.GetSelectedFaces(selection);
                return selectedFaces;
            }
        }

        /// <summary>
        /// Filtered again on every read; there is no cached field.
        /// </summary>
        public ICollection<IMeshPoint> SelectedMeshPoints
        {
            get
            {
                return selection.Filter<IEvaluation, IMeshPoint>();
            }
        }

        public ICollection<IMesh> SelectedMeshes
        {
            get
            {
                return selection.Filter<IEvaluation, IMesh>();
            }
        }

        public override ICollection<INominalEdge> SelectedEdges
        {
            get
            {
                if (selectedEdges == null)
                    selectedEdges = ToolHelper.GetSelectedEdges(selection);
                return selectedEdges;
            }
        }

        public ICollection<IEdgePoint> SelectedEdgePoints
        {
            get
            {
                if (selectedEdgePoints == null)
                    selectedEdgePoints = ToolHelper.GetSelectedEdgePoints(selection);
                return selectedEdgePoints;
            }
        }

        public ICollection<IFacePoint> SelectedFacePoints
        {
            get
            {
                if (selectedFacePoints == null)
                    selectedFacePoints = ToolHelper.GetSelectedFacePoints(selection);
                return selectedFacePoints;
            }
        }

        public ICollection<IEdgePoint> SelectedOrPreselectedEdgePoints
        {
            get
            {
                if (selectedOrPreselectedEdgePoints == null)
                    selectedOrPreselectedEdgePoints = ToolHelper.GetSelectedEdgePoints(selectionOrPreselection);
                return selectedOrPreselectedEdgePoints;
            }
        }

        public ICollection<IFacePoint> SelectedOrPreselectedFacePoints
        {
            get
            {
                if (selectedOrPreselectedFacePoints == null)
                    selectedOrPreselectedFacePoints = ToolHelper.GetSelectedFacePoints(selectionOrPreselection);
                return selectedOrPreselectedFacePoints;
            }
        }

        /// <summary>
        /// Built once from the primary selection. Face points are skipped, and anything
        /// PlaneFactory cannot turn into a point is left out.
        /// </summary>
        public IDictionary<IEvaluation, Point3D> SelectedPoints
        {
            get
            {
                if (selectedPoints == null)
                {
                    selectedPoints = new Dictionary<IEvaluation, Point3D>();
                    foreach (IEvaluation eval in selection)
                    {
                        if (eval is IFacePoint)
                            continue; // only consider plane points in the context of faces.
                        Point3D? point = PlaneFactory.GetPointFromObject(eval);
                        if (point.HasValue)
                            selectedPoints.Add(eval, point.Value);
                    }
                }

                return selectedPoints;
            }
        }

        /// <summary>
        /// Rebuilt on every read: the field is overwritten each time, so callers get a new
        /// dictionary over the current selection-or-preselection.
        /// </summary>
        public IDictionary<IEvaluation, Point3D> SelectedOrPreselectedPoints
        {
            get
            {
                selectedOrPreselectedPoints = new Dictionary<IEvaluation, Point3D>();
                foreach (IEvaluation eval in selectionOrPreselection)
                {
                    if (eval is IFacePoint)
                        continue; // only consider plane points in the context of faces.
                    Point3D? point = PlaneFactory.GetPointFromObject(eval);
                    if (point.HasValue)
                        selectedOrPreselectedPoints.Add(eval, point.Value);
                }

                return selectedOrPreselectedPoints;
            }
        }

        /// <summary>
        /// Copied into a List so the cached value is detached from the filtered view of the
        /// selection.
        /// </summary>
        public ICollection<ISegmentPoint> SelectedSegmentNodes
        {
            get
            {
                if (selectedSegmentNodes == null)
                    selectedSegmentNodes = new List<ISegmentPoint>(selection.Filter<IEvaluation, ISegmentPoint>());

                return selectedSegmentNodes;
            }
        }

        public ICollection<IEdgePoint> SecondarySelectedEdgePoints
        {
            get
            {
                if (secondarySelectedEdgePoints == null)
                    secondarySelectedEdgePoints = ToolHelper.GetSelectedEdgePoints(secondarySelection);
                return secondarySelectedEdgePoints;
            }
        }

        /// <summary>
        /// Includes every face of any body in the primary selection as well as faces picked
        /// directly; see GetSelectedBodyFaces.
        /// </summary>
        public ICollection<INominalFace> SelectedOrPreselectedFaces
        {
            get
            {
                if (selectedOrPreselectedFaces == null)
                    selectedOrPreselectedFaces = GetSelectedBodyFaces();
                return selectedOrPreselectedFaces;
            }
        }

        public ICollection<SelectionPoint> SelectedOrPreselectedFaceSelPoints
        {
            get
            {
                if (selectedOrPreselectedFaceSelPoints == null)
                    selectedOrPreselectedFaceSelPoints = GetSelectedBodyFacePoints();
                return selectedOrPreselectedFaceSelPoints;
            }
        }

        public ICollection<INominalEdge> SelectedOrPreselectedEdges
        {
            get
            {
                if (selectedOrPreselectedEdges == null)
                    selectedOrPreselectedEdges = ToolHelper.GetSelectedEdges(selectionOrPreselection);
                return selectedOrPreselectedEdges;
            }
        }

        /// <summary>
        /// Keeps the original selection points whose target is an edge, so the pick information
        /// from Update is kept.
        /// </summary>
        public ICollection<SelectionPoint> SelectedOrPreselectedEdgeSelPoints
        {
            get
            {
                if (selectedOrPreselectedEdgeSelPoints == null)
                    selectedOrPreselectedEdgeSelPoints = selectionOrPreselectionPoints
                        .Where(p => p.Target is INominalEdge)
                        .ToList<SelectionPoint>();
                return selectedOrPreselectedEdgeSelPoints;
            }
        }

        /// <summary>
        /// Falls back to a coordinate system's origin when PlaneFactory gives no point, so a
        /// coordinate system counts as a point here but not in SelectedPoints, which calls
        /// PlaneFactory directly.
        /// </summary>
        public static Point3D? GetPointFromObject(IEvaluation evaluation)
        {
            Point3D? p = PlaneFactory.GetPointFromObject(evaluation);
            if (p != null)
                return p;

            ICoordinateSystem c = evaluation as ICoordinateSystem;
            if (c != null)
                return c.Origin;

            return null;
        }


        /// <summary>
        /// Uses GetPointFromObject, so coordinate systems are included. Unlike SelectedPoints, face
        /// points are not skipped, and evaluations are listed rather than mapped to positions.
        /// </summary>
        public ICollection<IEvaluation> SecondarySelectedPoints
        {
            get
            {
                if (secondarySelectedPoints == null)
                {
                    secondarySelectedPoints = new List<IEvaluation>();
                    foreach (IEvaluation eval in SecondarySelection)
                    {
                        if (GetPointFromObject(eval).HasValue)
                            secondarySelectedPoints.Add(eval);
                    }
                }

                return secondarySelectedPoints;
            }
        }

        public ICollection<INominalFace> SecondarySelectedFaces
        {
            get
            {
                if (secondarySelectedFaces == null)
                    secondarySelectedFaces = ToolHelper.GetSelectedFaces(this.SecondarySelection);
                return secondarySelectedFaces;
            }
        }

        /// <summary>
        /// The edges of the secondary selection, as SecondarySelectedFaces gives its faces.
        /// </summary>
        public ICollection<INominalEdge> SecondarySelectedEdges
        {
            // Worked out on every read; there is no cached field.
            get { return ToolHelper.GetSelectedEdges(this.SecondarySelection); }
        }

        /// <summary>
        /// Bodies from the primary selection only; they also decide whether GetSelectedBodyFaces
        /// and GetSelectedBodyFacePoints add whole-body faces.
        /// </summary>
        public ICollection<INominalBody> SelectedBodies
        {
            get
            {
                if (selectedBodies == null)
                    selectedBodies = Walk.Filter<INominalBody>(this.selection).Create();
                return selectedBodies;
            }
        }

        /// <summary>
        /// Taken from selection-or-preselection and cached; SelectedTrimmedCurves and
        /// SheetMetalFoldAxes both read it.
        /// </summary>
        public ICollection<ISketchCurve> SelectedSketchCurves
        {
            get
            {
                if (selectedSketchCurves == null)
                    selectedSketchCurves = ToolHelper.GetSelectedSketches(selectionOrPreselection);
                return selectedSketchCurves;
            }
        }

        /// <summary>
        /// Built afresh on every read from selected-or-preselected edges and sketch curves. Deleted
        /// items are skipped, sketch curves that are point curves are left out, and the Set keeps
        /// one copy of a trimmed curve reached twice.
        /// </summary>
        public ICollection<ITrimmedCurve> SelectedTrimmedCurves
        {
            get
            {
                Set<ITrimmedCurve> selectedTrimmedCurves = new Set<ITrimmedCurve>();

                foreach (INominalEdge edge in this.SelectedOrPreselectedEdges)
                {
                    if (!edge.IsDeleted)
                        selectedTrimmedCurves.Add(edge.TrimmedCurve);
                }

                foreach (ISketchCurve sketchCurve in SelectedSketchCurves)
                {
                    if (!sketchCurve.IsDeleted && sketchCurve.GetGeometry<IPointCurve>() == null)
                        selectedTrimmedCurves.Add(sketchCurve.TrimmedCurve);
                }

                return selectedTrimmedCurves;
            }
        }

        /// <summary>
        /// Returns the set of selected or preselected edges that are not contained by any selected or preselected faces and have no edges tangent to them on faces. This isolation operation is used to check for really bad edges, not edges that have no topological information.
        /// </summary>
        public ICollection<INominalEdge> IsolatedSelectedEdges
        {
            get
            {
                ICollection<INominalEdge> isolatedEdges = new List<INominalEdge>();
                Set<IEdge> faceModelerEdges = null;

                // For each edge, isolate from faces; then isolate from edges bounding faces.
                foreach (INominalEdge edge in this.SelectedOrPreselectedEdges)
                {
                    // Edges that are deleted or bound a selected-or-preselected face are not
                    // isolated, so only the remaining edges go on to the slower midpoint test.
                    if (!edge.IsDeleted && !CollectionHelper.ContainsAny(edge.Faces, this.SelectedOrPreselectedFaces))
                    {
                        // The set of face edges is built at most once per read, and only when some
                        // edge needs the test. It uses each non-deleted face's master, whose
                        // modeler face holds the edges.
                        if(faceModelerEdges == null)
                        {
                            faceModelerEdges = new Set<IEdge>();
                            foreach (INominalFace face in this.SelectedOrPreselectedFaces)
                            {
                                if (!face.IsDeleted)
                                {
                                    INominalFace master = face.GetMaster();
                                    faceModelerEdges.AddRange(master.ModelerFace.Edges);
                                }
                            }
                        }
                        
                        bool isContainedByFace = false;
                        foreach (IEdge faceModelerEdge in faceModelerEdges)
                        {
                            // An edge counts as lying on a face when it contains the midpoint of
                            // any edge of a selected face. For example, a selected edge that
                            // overlaps a face's boundary edge past that edge's midpoint is not
                            // isolated.
                            if (edge.ModelerEdge.ContainsPoint(faceModelerEdge.MidPoint))
                            {
                                isContainedByFace = true;
                                break;
                            }
                        }

                        if (!isContainedByFace)
                            isolatedEdges.Add(edge);
                    }
                }

                return isolatedEdges;
            }
        }

        /// <summary>
        /// Taken from selection-or-preselection and cached.
        /// </summary>
        public ICollection<INominalFace> SelectedFilletFaces
        {
            get
            {
                if (selectedFilletFaces == null)
                    selectedFilletFaces = ToolHelper.GetFilletFaces(selectionOrPreselection);
                return selectedFilletFaces;
            }
        }

        public ICollection<INominalFace> SelectedChamferFaces
        {
            get
            {
                if (selectedChamferFaces == null)
                    selectedChamferFaces = ToolHelper.GetChamferFaces(selectionOrPreselection);
                return selectedChamferFaces;
            }
        }

        /// <summary>
        /// Datums in the primary selection, found by GetPassengers and cached.
        /// </summary>
        public ICollection<IEvaluation> Passengers
        {
            get
            {
                if (passengers == null)
                    passengers = GetPassengers(selection);
                return passengers;
            }
        }

        public ICollection<SelectionPoint> PassengerPoints
        {
            get
            {
                if (passengerPoints == null)
                    passengerPoints = GetPassengers(selectionPoints);
                return passengerPoints;
            }
        }

        /// <summary>
        /// Reading the count fills the lazy SelectedFaces cache as a side effect.
        /// </summary>
        public bool HasSelectedFaces
        {
            get { return this.SelectedFaces.Count > 0; }
        }

        public bool HasSelectedEdges
        {
            get { return this.SelectedEdges.Count > 0; }
        }

        public bool HasSelectedOrPreselectedFaces
        {
            get { return this.SelectedOrPreselectedFaces.Count > 0; }
        }

        public bool HasSelectedOrPreselectedEdges
        {
            get { return this.SelectedOrPreselectedEdges.Count > 0; }
        }

        /// <summary>
        /// True as soon as one selected-or-preselected face belongs to a body that is not closed;
        /// the search stops at the first match and the result is cached.
        /// </summary>
        public bool HasSelectedSurfaceFaces
        {
            get
            {
                if (hasSelectedSurfaceFaces == null)
                {
                    hasSelectedSurfaceFaces = false;
                    foreach (INominalFace face in this.SelectedOrPreselectedFaces)
                    {
                        if (face.Parent.Form.Body.IsClosedBody == false)
                        {
                            hasSelectedSurfaceFaces = true;
                            break;
                        }
                    }
                }
                return hasSelectedSurfaceFaces.Value;
            }
        }

        /// <summary>
        /// Normal of the first face in selection-or-preselection. A returned Direction.Zero means
        /// no face was found, and the search is repeated on the next read.
        /// </summary>
        public Direction SelectedOrPreselectedFaceNormal
        {
            get
            {
                if (selectedOrPreselectedFaceNormal == Direction.Zero)
                {
                    INominalFace face = CommandHelper.GetFirstNominalFace(this.selectionOrPreselection);
                    if (face != null)
                    {
                        selectedOrPreselectedFaceNormal = FaceGeometry.Normal(face.ModelerFace);
                    }
                }
                return selectedOrPreselectedFaceNormal;
            }
        }

        /// <summary>
        /// Same as SelectedOrPreselectedFaceNormal but over the primary selection only.
        /// </summary>
        public Direction SelectedFaceNormal
        {
            get
            {
                if (selectedFaceNormal == Direction.Zero)
                {
                    INominalFace face = CommandHelper.GetFirstNominalFace(this.selection);
                    if (face != null)
                    {
                        selectedFaceNormal = FaceGeometry.Normal(face.ModelerFace);
                    }
                }
                return selectedFaceNormal;
            }
        }

        /// <summary>
        /// Runs the offset search once, then returns its cached result, which may be null.
        /// </summary>
        public IOffsetRelationship FirstOffsetRelationship
        {
            get
            {
                if (thinUpdated == false) UpdateThinFaceSelection();
                return firstOffsetRelationship;
            }
        }

        public bool IsThinFaceSelected
        {
            get
            {
                return FirstOffsetRelationship != null;
            }
        }

        /// <summary>
        /// Reads SelectedOrPreselectedFaces, so a whole-body face or a preselected face can be
        /// returned; null when there are none.
        /// </summary>
        public INominalFace FirstSelectedFace
        {
            get
            {
                if (this.SelectedOrPreselectedFaces.Count != 0)
                {
                    return this.SelectedOrPreselectedFaces.GetFirstMember();
                }
                return null;
            }
        }

        /// <summary>
        /// Reads SelectedOrPreselectedEdges; null when there are none.
        /// </summary>
        public INominalEdge FirstSelectedEdge
        {
            get
            {
                if (this.SelectedOrPreselectedEdges.Count != 0)
                {
                    return this.SelectedOrPreselectedEdges.GetFirstMember();
                }
                return null;
            }
        }

        public ICollection<IDatumAxis> SelectedAxes
        {
            get
            {
                if (selectedAxes == null)
                    selectedAxes = new List<IDatumAxis>(Walk.Filter<IDatumAxis>(this.selectionOrPreselection));
                return selectedAxes;
            }
        }

        /// <summary>
        /// Parts from selection-or-preselection, cached until Initialize runs.
        /// </summary>
        public override ICollection<IPart> SelectedParts
        {
            get
            {
                if (selectedParts == null)
                    selectedParts = ToolHelper.GetSelectedParts(selectionOrPreselection);
                return selectedParts;
            }
        }

        /// <summary>
        /// Box around selection-or-preselection, computed once.
        /// </summary>
        public OrientedBox SelectionOrientedBox
        {
            get
            {
                if (selectionOrientedBox == null)
                    selectionOrientedBox = OrientationHelper.GetSelectionBox(this.SelectionOrPreselection);
                return selectionOrientedBox;
            }
        }

        /// <summary>
        /// Box around the primary secondary selection, without preselection.
        /// </summary>
        public OrientedBox SecondarySelectionOrientedBox
        {
            get
            {
                if (secondarySelectionOrientedBox == null)
                    secondarySelectionOrientedBox = OrientationHelper.GetSelectionBox(this.SecondarySelection);
                return secondarySelectionOrientedBox;
            }
        }

        public OrientedBox SelectedOrPreselectedOrientedBox
        {
            get
            {
                if (selectedOrPreselectedOrientedBox == null)
                    selectedOrPreselectedOrientedBox = OrientationHelper.GetSelectionBox(this.SelectionOrPreselection);
                return selectedOrPreselectedOrientedBox;
            }
        }

        /// <summary>
        /// The block-element getters filter once and cache; they read selection-or-preselection, or
        /// its secondary form for the secondary edges.
        /// </summary>
        public ICollection<IBlockFace> SelectedOrPreselectedBlockFaces
        {
            get
            {
                if (selectedOrPreselectedBlockFaces == null)
                    selectedOrPreselectedBlockFaces = GetSelectedBlockFaces();
                return selectedOrPreselectedBlockFaces;
            }
        }

        public ICollection<IBlockEdge> SelectedOrPreselectedBlockEdges
        {
            get
            {
                if (selectedOrPreselectedBlockEdges == null)
                    selectedOrPreselectedBlockEdges = GetSelectedBlockEdges();
                return selectedOrPreselectedBlockEdges;
            }
        }

        public ICollection<IBlockEdge> SecondarySelectedOrPreselectedBlockEdges
        {
            get
            {
                if (secondarySelectedOrPreselectedBlockEdges == null)
                    secondarySelectedOrPreselectedBlockEdges = GetSecondarySelectedBlockEdges();
                return secondarySelectedOrPreselectedBlockEdges;
            }
        }
        #endregion

        #region Misc. Utility Functions

        /// <summary>
        /// The selection-point form of GetSelectedBodyFaces. With selected bodies, points are made
        /// from every body face plus each face found in selection-or-preselection. Without them,
        /// the existing points whose target is a face are kept as they are.
        /// </summary>
        private ICollection<SelectionPoint> GetSelectedBodyFacePoints()
        {
            if (this.SelectedBodies.Count > 0)
            {
                List<SelectionPoint> selectedBodyFacePoints = new List<SelectionPoint>();

                // include all the selected body faces as well as any faces found in the selection.
                foreach (INominalBody b in this.SelectedBodies)
                    selectedBodyFacePoints.AddRange(b.Faces.Select(f => new SelectionPoint(f)));

                selectedBodyFacePoints.AddRange(ToolHelper.GetSelectedFaces(selectionOrPreselection).Select(f => new SelectionPoint(f)));

                return selectedBodyFacePoints;
            }
            else
            {
                return selectionOrPreselectionPoints.Where(p => p.Target is INominalFace).ToList<SelectionPoint>();
            }

            
        }

        private ICollection<INominalFace> GetSelectedBodyFaces()
        {
            if (this.SelectedBodies.Count > 0)
            {
                // A List is used, so a face that is both picked and part of a selected body
                // appears twice.
                List<INominalFace> selectedBodyFaces = new List<INominalFace>();

                // include all the selected body faces as well as any faces found in the selection.
                foreach (INominalBody b in this.SelectedBodies)
                    selectedBodyFaces.AddRange(b.Faces);

                selectedBodyFaces.AddRange(ToolHelper.GetSelectedFaces(selectionOrPreselection));

                return selectedBodyFaces;
            }

            // With no selected body, only the faces ToolHelper finds in selection-or-preselection
            // are returned.
            return ToolHelper.GetSelectedFaces(selectionOrPreselection);
        }

        private ICollection<IBlockFace> GetSelectedBlockFaces()
        {
            return selectionOrPreselection.Filter<IEvaluation, IBlockFace>();
        }

        private ICollection<IBlockEdge> GetSelectedBlockEdges()
        {
            return selectionOrPreselection.Filter<IEvaluation, IBlockEdge>();
        }

        private ICollection<IBlockEdge> GetSecondarySelectedBlockEdges()
        {
            return secondarySelectionOrPreselection.Filter<IEvaluation, IBlockEdge>();
        }

        /// <summary>
        /// Keeps the datums in the given selection, in their original order.
        /// </summary>
        static ICollection<IEvaluation> GetPassengers(ICollection<IEvaluation> selection)
        {
            ICollection<IEvaluation> passengers = new List<IEvaluation>();
            foreach (IEvaluation eval in selection)
            {
                IDatum passenger = eval as IDatum;
                if (passenger != null)
                    passengers.Add(passenger);
            }
            return passengers;
        }

        /// <summary>
        /// Selection-point form of the datum filter, keeping points whose target is a datum.
        /// </summary>
        static ICollection<SelectionPoint> GetPassengers(ICollection<SelectionPoint> selection)
        {
            ICollection<SelectionPoint> passengers = new List<SelectionPoint>();
            foreach (SelectionPoint point in selection)
            {
                if (point.Target is IDatum)
                    passengers.Add(point);
            }
            return passengers;
        }

        /// <summary>
        /// Sets the flag before searching so the search is not repeated even when it finds nothing.
        /// The first master face with an offset relationship supplies the result; otherwise it is
        /// null.
        /// </summary>
        private void UpdateThinFaceSelection()
        {
            thinUpdated = true;
            foreach (INominalFace face in this.SelectedOrPreselectedFaces.GetMasters())
            {
                IOffsetRelationship rel = OffsetRelationshipHelper.FindRelationship(face, null);
                if (rel != null)
                {
                    this.firstOffsetRelationship = rel;
                    return;
                }
            }
            this.firstOffsetRelationship = null;
        }

        /// <summary>
        /// Cached once the base check succeeds. If the check throws, the read returns false and the
        /// field stays null, so the next read tries again.
        /// </summary>
        public bool AllSelectedGeometryIsReadOnly
        {
            get
            {
                bool result;
                try
                {
                    if (allSelectedGeometryIsReadOnly == null)
                        allSelectedGeometryIsReadOnly = SelectionCache.GetAllSelectedGeometryIsReadOnly(this.SelectionOrPreselection);
                    result = allSelectedGeometryIsReadOnly.Value;
                }
                catch (Exception)
                {
                    result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the shared empty collection when sheet metal is disabled, without caching that.
        /// Otherwise fold axes are worked out once from the selected sketch curves, the
        /// selected-or-preselected edges and the window's visual overrides. The window passed on
        /// the first enabled call decides the cached result.
        /// </summary>
        public ICollection<Pair<ISegment, INominalFace>> SheetMetalFoldAxes(IInteractionWindow window)
        {
            if (SheetMetalEnabled == false) return Collections.EmptyCollection<Pair<ISegment, INominalFace>>.Default;
            if (sheetMetalFoldAxes == null)
            {
                sheetMetalFoldAxes = BendUpSheetMetalCommand.GetValidFoldAxes(this.SelectedSketchCurves,
                                                                              this.SelectedOrPreselectedEdges,
                                                                              ((IHasVisualOverrideProvider)window).VisualOverrides);
            }
            return sheetMetalFoldAxes;
        }

        #endregion
    }
}
