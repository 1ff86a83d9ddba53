/*
 * Acts as the top-level interaction context of one design window: it holds a fixed root part and a
 * changeable current part, and it passes every selection, preselection and highlight request
 * through to the window's WindowContext. Evaluations are let into the context only when they pass
 * the model-space check against the root part, and coordinates are never transformed. A session
 * update handler keeps the current part valid, falling back to the root part once the current part
 * is deleted, and the getter repeats that check lazily whenever the session state has moved on.
 * Changing the current part adjusts the window's sketching datum and section state, records an
 * UndoCurrentPart entry unless undo is rolling, and raises CurrentPartChanged. Sketch members take
 * the current part, the window's active datum and the section plane to find or create sketch
 * containers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.SessionCore;
using OblaLio.UserInterface.Snap;
using OblaLio.Inference;
using OblaLio.Numeric;
using System.Collections.ObjectModel;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// It is its own only context: Parent is null, and WalkContexts and GetActiveContext yield
    /// nothing but this instance.
    /// </summary>
    class DesignContext : HasPresentation, IModelSpaceDesignContext, OblaLio.INominalBodyCreationContext, IHasSelection, OblaLio.IHasVisualOverrideProvider, INativeSpaceInteractionContext, IRootContext
    {
        /// <summary>
        /// The window owns all selection state, the sketching datum, the section plane and the
        /// views, and most members here read or write through it.
        /// </summary>
        readonly DesignWindow window;
        protected DesignWindow Window { get { return window; } }

        /// <summary>
        /// Fixed at construction; selectability, units, Object and the default-plane checks always
        /// use the root part, never the current part.
        /// </summary>
        readonly OblaLio.IPart rootPart;
        /// <summary>
        /// Starts as rootPart and changes only through the CurrentPart setter, which rejects a null
        /// value.
        /// </summary>
        IPart currentPart;
        /// <summary>
        /// The session update state last seen when the current part was checked;
        /// CheckUpdateCurrentPart compares it with the live state to detect a session change since
        /// then.
        /// </summary>
        SessionUpdateState lastCurrentPartUpdateState;
        /// <summary>
        /// Registered as the session update handler in the constructor. Assigning RootPart goes
        /// through the property setter, so the fallback also records undo and raises
        /// CurrentPartChanged.
        /// </summary>
        void UpdateCurrentPart(object sender, EventArgs e)
        {
            // The handler can still be invoked after disposal; it then returns without touching
            // any state.
            if (this.IsDisposed)
                return;
            if (currentPart.IsDeleted)
                CurrentPart = RootPart;
            // Storing the state means later CurrentPart reads skip the check until the session
            // advances again.
            lastCurrentPartUpdateState = Session.Current.CurrentSessionUpdateState;
        }
        /// <summary>
        /// Lets the CurrentPart getter catch a session change on its own. Example: the stored state
        /// is A and the session is now at B, so UpdateCurrentPart runs and stores B, and the next
        /// read does no work.
        /// </summary>
        void CheckUpdateCurrentPart()
        {
            if (lastCurrentPartUpdateState != Session.Current.CurrentSessionUpdateState)
                UpdateCurrentPart(this, EventArgs.Empty);
        }
        /// <summary>
        /// lastCurrentPartUpdateState keeps its default value here, so the first CurrentPart read
        /// runs the deletion check unless the session state happens to equal that default.
        /// </summary>
        public DesignContext(DesignWindow window, OblaLio.IPart rootPart)
            : base(OblaLio.Presentation.GetPresentation(rootPart))
        {
            this.window = window;
            this.rootPart = rootPart;
            this.currentPart = rootPart;

            Session.Current.HandleUpdated(this, UpdateCurrentPart);
        }

        /// <summary>
        /// A null evaluation is treated as selectable because there is nothing to reject. Any other
        /// evaluation passes only if Part.IsInModelSpaceOfPartOrNoneAtAll accepts it for rootPart.
        /// </summary>
        internal static bool IsSelectableInContext(IPart rootPart, IEvaluation eval)
        {
            if (eval == null)
                return true;
            if (!Part.IsInModelSpaceOfPartOrNoneAtAll(eval, rootPart))
                return false;
            return true;
        }
        bool IsSelectableInContext(IEvaluation eval)
        {
            return IsSelectableInContext(rootPart, eval);
        }
        bool IsSelectableInContext(SelectionPoint sel)
        {
            return this.IsSelectableInContext(sel.Target);
        }

        /// <summary>
        /// The chain of contexts ends here, so GetParent returns null for every requested type.
        /// </summary>
        public IInteractionContext Parent { get { return null; } }
        public TInteractionContext GetParent<TInteractionContext>() where TInteractionContext : class, IInteractionContext
        {
            return null;
        }

        public IPart RootPart { get { return rootPart; } }
        public virtual IPart CurrentPart
        {
            get
            {
                // Checks for a deleted part before returning, so callers see the root part rather
                // than a deleted current part.
                CheckUpdateCurrentPart();
                return currentPart;
            }
            set
            {
                Argument.IsNotNull("value", value);
                // Holds an equivalent datum that is worked out before the switch and applied only
                // after currentPart has changed.
                IDatum datum = null;
                // Clearing the selection is put off until after the switch and the event.
                bool clearSelection = false;
                // Assigning the same part does nothing: no undo entry, no event, no change to the
                // datum.
                if (value != currentPart)
                {
                    // The SuperSketcher branch is skipped while UndoManagerBase is rolling, so
                    // undo and redo replays change only the current part.
                    if (License.Instance.IsSuperSketcherEnabled && !UndoManagerBase.Instance.IsRolling)
                    {
                        if (NominalHelper.IsAlive(currentPart))
                        {
                            // With purging off, the window simply drops its active datum, its
                            // sketching datum and its section mode.
                            if (!Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchPurgeNonLayoutOn3D)
                            {
                                window.ActiveDatum = null;
                                window.ActiveDatumForSketching = null;
                                window.SectionMode = SectionMode.None;
                            }
                            else
                            {
                                // With purging on, moving to another occurrence of the same master
                                // maps the old sketching datum's master onto the new occurrence,
                                // so sketching continues on the matching datum. Any other target
                                // converts the sketch first and then resets the datum and the
                                // selection at once.
                                IPartOcc newOcc = value as IPartOcc;
                                if (newOcc != null && newOcc.Master.Equals(currentPart.GetMaster()))
                                {
                                    var oldDatum = window.ActiveDatumForSketching.GetMaster<IDatum>();
                                    if (oldDatum != null)
                                        datum = newOcc.GetEquivalentOccurrence(oldDatum);
                                }
                                else
                                {
                                    ShowSectionCommand.ConvertSketchMakeSurface(window);
                                    window.ActiveDatum = null;
                                    window.ActiveDatumForSketching = null;
                                    ClearSelection();
                                }
                            }
                        }
                        else
                        {
                            // The old part is no longer alive, so only the selection is cleared,
                            // after the switch.
                            clearSelection = true;
                        }
                    }
                    // The undo entry stores the window id rather than the window, and Apply looks
                    // the window up again when it runs.
                    if (!UndoManagerBase.Instance.IsRolling)
                        Session.Current.AddUndoAction(new UndoCurrentPart(window.Id, currentPart, value), UndoActionType.Undoable);

                    currentPart = value;
                    OnCurrentPartChanged(new ValueChangedEventArgs<IPart>(currentPart, value));

                    // The mapped datum is set only after currentPart changes, so the window picks
                    // it up in the context of the new part.
                    if (datum != null)
                    {
                        window.ActiveDatum = datum;
                        window.ActiveDatumForSketching = datum;
                    }

                    if (clearSelection)
                        ClearSelection();
                }
            }
        }

        /// <summary>
        /// Reads through CurrentPart, so the deletion check runs first.
        /// </summary>
        public IPart MasterPart => CurrentPart.GetMaster();

        public event EventHandler<ValueChangedEventArgs<IPart>> CurrentPartChanged;
        protected virtual void OnCurrentPartChanged(ValueChangedEventArgs<IPart> e)
        {
            if (CurrentPartChanged != null)
                CurrentPartChanged(this, e);
        }

        /// <summary>
        /// Getters pass the window's value through ConvertToNominal. Setters write the raw value
        /// straight to the WindowContext.
        /// </summary>
        public IEvaluation Preselection
        {
            get { return ConvertToNominal(window.WindowContext.Preselection); }
            set { window.WindowContext.Preselection = value; }
        }
        public ICollection<SelectionBucket> SelectionBuckets
        {
            get { return window.WindowContext.SelectionBuckets; }
        }
        public IDictionary<SelectionBucket, ICollection<SelectionPoint>> BucketSelectionPoints
        {
            get { return window.WindowContext.BucketSelectionPoints; }
        }
        public IDictionary<SelectionBucket, ICollection<IEvaluation>> BucketSelections
        {
            get { return window.WindowContext.BucketSelections; }
        }
        public SelectionUpdateState GetUpdateState(SelectionBucket bucket)
        {
            return window.WindowContext.GetUpdateState(bucket);
        }

        public SelectionHit PreselectionHit { get { return window.WindowContext.PreselectionHit; } }
        public IEnumerable<IEvaluation> PreselectionList { get { return window.WindowContext.PreselectionList; } }

        [Conditional("DEBUG")]
        void AssertValidSelection(IEvaluation selection)
        { }
        [Conditional("DEBUG")]
        void AssertValidSelection(IEnumerable<IEvaluation> selection)
        { }
        [Conditional("DEBUG")]
        void AssertValidSelection(IEnumerable<SelectionPoint> selection)
        { }
        /// <summary>
        /// Assigning Selection discards any stored PowerSelections. To keep both, set Selection
        /// first and PowerSelections after it.
        /// </summary>
        public ICollection<IEvaluation> Selection
        {
            get { return ConvertToNominal(window.WindowContext.Selection); }
            set
            {
                powerSelections?.Clear();
                window.WindowContext.Selection = value;
            }
        }
        public ICollection<IInferredRelationGroup> powerSelections;
        /// <summary>
        /// The collection is created on the first read. A null assignment is ignored, so the
        /// existing collection stays in place.
        /// </summary>
        public ICollection<IInferredRelationGroup> PowerSelections
        {
            get { return powerSelections ?? (powerSelections = new Collection<IInferredRelationGroup>()); }
            set { if (value != null) powerSelections = value; }
        }
        public ICollection<IEvaluation> SecondarySelection
        {
            get { return ConvertToNominal(window.WindowContext.SecondarySelection); }
            set { window.WindowContext.SecondarySelection = value; }
        }
        public ICollection<IEvaluation> Highlight
        {
            get { return ConvertToNominal(window.WindowContext.Highlight); }
            set { window.WindowContext.Highlight = value; }
        }
        public IEvaluation SingleSelection
        {
            get { return ConvertToNominal(window.WindowContext.SingleSelection); }
            set { window.WindowContext.SingleSelection = value; }
        }
        public IEvaluation PreselectionOrSingleSelection { get { return ConvertToNominal(window.WindowContext.PreselectionOrSingleSelection); } }

        /// <summary>
        /// These methods forward straight to the WindowContext and add no context filtering.
        /// </summary>
        public void Deselect(IEvaluation eval) { window.WindowContext.Deselect(eval); }
        public void UpdateSelections() { window.WindowContext.UpdateSelections(); }
        public void ClearSelection() { window.WindowContext.ClearSelection(); }
        public void ClearSecondarySelection() { window.WindowContext.ClearSecondarySelection(); }
        public void ClearHighlight() { window.WindowContext.ClearHighlight(); }
        public ICollection<TEvaluation> FilterSelection<TEvaluation>()
            where TEvaluation : class, IEvaluation
        {
            return window.WindowContext.FilterSelection<TEvaluation>();
        }
        public ICollection<TEvaluation> FilterSecondarySelection<TEvaluation>()
            where TEvaluation : class, IEvaluation
        {
            return window.WindowContext.FilterSecondarySelection<TEvaluation>();
        }

        /// <summary>
        /// Returns null for a null evaluation or one outside the root part's model space. Otherwise
        /// it returns the same instance, because the context and window transforms are both
        /// identity.
        /// </summary>
        public TEvaluation ConvertToContext<TEvaluation>(TEvaluation eval)
            where TEvaluation : class, IEvaluation
        {
            if (eval == null)
                return null;
            if (!IsSelectableInContext(eval))
                return null;
            return eval;
        }
        /// <summary>
        /// A hit whose TargetEvaluation is null fails the check here and returns null.
        /// ConvertToWindow(SelectionHit) lets such a hit through.
        /// </summary>
        public SelectionHit ConvertToContext(SelectionHit hit)
        {
            if (ConvertToContext(hit.TargetEvaluation) != null)
                return hit;
            return null;
        }
        /// <summary>
        /// Rejected points come back as SelectionPoint.Empty rather than null.
        /// </summary>
        public SelectionPoint ConvertToContext(SelectionPoint sel)
        {
            if (ConvertToContext(sel.Target) != null)
                return sel;
            return SelectionPoint.Empty;
        }

        /// <summary>
        /// Uses the same filter as ConvertToContext. On success windowEval is the input instance
        /// itself.
        /// </summary>
        public bool TryConvertToWindow<TEvaluation>(TEvaluation eval, out TEvaluation windowEval)
            where TEvaluation : class, IEvaluation
        {
            if (eval == null)
                return TryGetHelper.Failed(out windowEval);
            if (ConvertToContext(eval) == null)
                return TryGetHelper.Failed(out windowEval);
            windowEval = eval;
            return true;
        }
        public TEvaluation ConvertToWindow<TEvaluation>(TEvaluation eval)
            where TEvaluation : class, IEvaluation
        {
            if (eval == null)
                return null;
            if (ConvertToContext(eval) == null)
                return null;
            return eval;
        }
        /// <summary>
        /// Only a non-null target that fails the context check rejects the hit. A hit with no
        /// target evaluation is returned unchanged.
        /// </summary>
        public SelectionHit ConvertToWindow(SelectionHit hit)
        {
            IEvaluation eval = hit.TargetEvaluation;
            if (eval != null && ConvertToContext(eval) == null)
                return null;
            return hit;
        }
        /// <summary>
        /// As with hits, a point with a null target is passed through and only an out-of-context
        /// target gives SelectionPoint.Empty.
        /// </summary>
        public SelectionPoint ConvertToWindow(SelectionPoint sel)
        {
            IEvaluation eval = sel.Target;
            if (eval != null && ConvertToContext(eval) == null)
                return SelectionPoint.Empty;
            return sel;
        }

        public SelectionPoint PreselectionPoint { get { return ConvertToNominal(window.WindowContext.PreselectionPoint); } }
        public ICollection<SelectionPoint> SelectionPoints
        {
            get { return ConvertToNominal(window.WindowContext.SelectionPoints); }
            set { window.WindowContext.SelectionPoints = value; }
        }
        public ICollection<SelectionPoint> SecondarySelectionPoints
        {
            get { return ConvertToNominal(window.WindowContext.SecondarySelectionPoints); }
            set { window.WindowContext.SecondarySelectionPoints = value; }
        }
        public ICollection<SelectionPoint> HighlightPoints
        {
            get { return ConvertToNominal(window.WindowContext.HighlightPoints); }
            set { window.WindowContext.HighlightPoints = value; }
        }
        public SelectionPoint SingleSelectionPoint
        {
            get { return ConvertToNominal(window.WindowContext.SingleSelectionPoint); }
            set { window.WindowContext.SingleSelectionPoint = value; }
        }
        public SelectionPoint PreselectionOrSingleSelectionPoint { get { return ConvertToNominal(window.WindowContext.PreselectionOrSingleSelectionPoint); } }

        /// <summary>
        /// Each ConvertToNominal overload returns its argument unchanged, so the selection getters
        /// expose the WindowContext's own values.
        /// </summary>
        ICollection<IEvaluation> ConvertToNominal(ICollection<IEvaluation> selection)
        {
            return selection;
        }
        IEvaluation ConvertToNominal(IEvaluation selection)
        {
            return selection;
        }
        ICollection<SelectionPoint> ConvertToNominal(ICollection<SelectionPoint> selectionPoints)
        {
            return selectionPoints;
        }
        SelectionPoint ConvertToNominal(SelectionPoint selectionPoint)
        {
            return selectionPoint;
        }
        /// <summary>
        /// Empty points are returned as they are. Otherwise a new point is built whose target is
        /// replaced by GeneratedBodyHelper.GetNominalObject, keeping the approximate point and the
        /// selection info.
        /// </summary>
        static SelectionPoint NominalConverter(SelectionPoint selectionPoint)
        {
            if (selectionPoint.IsEmpty)
                return selectionPoint;
            return new SelectionPoint(GeneratedBodyHelper.GetNominalObject(selectionPoint.Target), selectionPoint.ApproximatePoint, selectionPoint.SelectionInfo);
        }

        /// <summary>
        /// Reverting and traversing the selection history is handled entirely by the WindowContext.
        /// </summary>
        public bool CanRevertSelection
        {
            get { return window.WindowContext.CanRevertSelection; }
        }
        public void RevertSelection()
        {
            window.WindowContext.RevertSelection();
        }
        public bool CanTraverseSelection(SelectionTraversalDirection dir)
        {
            return window.WindowContext.CanTraverseSelection(dir);
        }
        public void TraverseSelection(SelectionTraversalDirection dir)
        {
            window.WindowContext.TraverseSelection(dir);
        }

        /// <summary>
        /// The evaluation space is the root part, even when the current part is a sub-part.
        /// </summary>
        public IEvalSpace Object { get { return rootPart; } }

        /// <summary>
        /// Both unit sets come from the root part's document through DocumentUnitHelper.
        /// </summary>
        public IUnits Units { get { return DocumentUnitHelper.GetUnits(rootPart); } }
        public IUnits UnitsSecondary { get { return DocumentUnitHelper.GetUnitsSecondary(rootPart); } }
        public SelectionUpdateState PreselectionHitUpdateState { get { return window.WindowContext.PreselectionHitUpdateState; } }
        public SelectionUpdateState PreselectionUpdateState { get { return window.WindowContext.PreselectionUpdateState; } }
        public SelectionUpdateState SelectionUpdateState { get { return window.WindowContext.SelectionUpdateState; } }
        public SelectionUpdateState SecondarySelectionUpdateState { get { return window.WindowContext.SecondarySelectionUpdateState; } }
        public SelectionUpdateState HighlightUpdateState { get { return window.WindowContext.HighlightUpdateState; } }

        /// <summary>
        /// These give null when there is no window or active view. CursorDirection then falls back
        /// to -DirZ.
        /// </summary>
        public ICursorRay CursorRay { get { return window?.ActiveView?.CursorRay; } }
        public ILine CursorLine { get { return window?.ActiveView?.CursorLine; } }
        public Direction CursorDirection { get { return window?.ActiveView?.CursorDirection ?? -Direction.DirZ; } }
        /// <summary>
        /// Identity in both directions, which is consistent with the ConvertTo methods returning
        /// the same instances.
        /// </summary>
        public Matrix TransformToWindow { get { return Matrix.Identity; } }
        public Matrix TransformToContext { get { return Matrix.Identity; } }

        /// <summary>
        /// A sketching plane exists only while the window shows a section; otherwise sketch lookups
        /// receive null.
        /// </summary>
        public IPlane SketchingPlane
        {
            get { return window.ShowSection ? window.SectionPlane : null; }
        }
        public IDatum ActiveDatumForSketching { get { return window.ActiveDatumForSketching; } }
        /// <summary>
        /// Default planes are offered only when nothing under the root part is visible. Example: an
        /// empty model gives XY, YZ and ZX, and a single visible body gives an empty collection.
        /// </summary>
        public ICollection<IPlane> DefaultSketchingPlanes
        {
            get
            {
                return window.WalkVisibleBodies(RootPart).Any() ?
                    EmptyCollection<IPlane>.Default :
                    CollectionHelper.Create<IPlane>(Plane.PlaneXY, Plane.PlaneYZ, Plane.PlaneZX);
            }
        }
        /// <summary>
        /// Stricter than DefaultSketchingPlanes: with ReverseEngineeringFeatures on, a visible mesh
        /// makes the model non-empty, and with SuperSketcher enabled, a visible curve whose First
        /// is an IDCMSketchCurveContainer does too. Only then are visible bodies checked.
        /// </summary>
        public bool ModelIsEmptyForDefaultPlanes
        {
            get
            {
                if (LegacyHelper.ReverseEngineeringFeatures)
                {
                    foreach (OblaLio.IMesh mesh in RootPart.WalkChildren<OblaLio.IMesh>())
                    {
                        if (AppearanceHelper.IsVisible(mesh, AppearanceHelper.GetVisualOverride(window)))
                        {
                            return false;
                        }
                    }
                }
                if (License.Instance.IsSuperSketcherEnabled)
                {
                    if (window.WalkVisibleSketchCurves().Any(p => p.First is IDCMSketchCurveContainer))
                        return false;
                }
                return !window.WalkVisibleBodies(RootPart).Any();
            }
        }

        public IGraphics ActiveGraphics { get { return this.window.ActiveView; } }
        public RenderingMode EffectiveRenderingMode
        {
            get
            {
                // The window's rendering mode is cast to this RenderingMode type.
                return (RenderingMode)this.window.RenderingMode;
            }
        }

        /// <summary>
        /// Passing an empty section-sketch list leaves section sketches out. ActiveSketches passes
        /// window.SectionSketches instead.
        /// </summary>
        IEnumerable<ISketchCurveContainer> NonGeneratedActiveSketches { get { return SketchHelper.GetActivePartSketches(CurrentPart, window.ActiveDatumForSketching, SketchingPlane, EmptyCollection<ISectionSketch>.Default); } }
        public ICollection<ISketchCurveContainer> ActiveSketches { get { return SketchHelper.GetActivePartSketches(CurrentPart, window.ActiveDatumForSketching, SketchingPlane, window.SectionSketches); } }
        public IList<ISectionSketch> SectionSketches { get { return window.SectionSketches; } }
        /// <summary>
        /// A null result from the helper is passed on. Otherwise each curve is kept if it has no
        /// parent nominal body, or if that body is visible under the window's visual overrides.
        /// </summary>
        public IList<ISketchCurve> CurvesInActiveSketches
        {
            get
            {
                IList<ISketchCurve> curves = SketchHelper.GetCurvesInActiveSketches(ActiveSketches, SketchingPlane);
                if (curves == null)
                    return null;
                List<ISketchCurve> ret = new List<ISketchCurve>();
                foreach (ISketchCurve curve in curves)
                {
                    INominalBody dummyBody = ((OblaLio.IEvaluation)curve).GetParent<OblaLio.INominalBody>();
                    if (dummyBody == null || AppearanceHelper.IsVisible(dummyBody, Window.VisualOverrides))
                        ret.Add(curve);
                }
                return ret;
            }
        }
        /// <summary>
        /// An iterator, so CurrentPart, the datum and the plane are read only when enumeration
        /// starts. A null curve list yields nothing, and generated curves are skipped.
        /// </summary>
        public IEnumerable<ISketchCurve> NonGeneratedCurvesInActiveSketches
        {
            get
            {
                IList<ISketchCurve> curves = SketchHelper.GetCurvesInActiveSketches(NonGeneratedActiveSketches, SketchingPlane);
                if (curves == null)
                    yield break;
                foreach (ISketchCurve curve in curves)
                {
                    if (!curve.IsGeneratedCurve)
                        yield return curve;
                }
            }
        }

        /// <summary>
        /// The container type comes from the window's active tool; the part, datum and plane come
        /// from this context.
        /// </summary>
        public ISketchCurveContainer DemandSketch()
        {
            SketchCurveContainerType containerType = this.Window.ActiveTool.SketchType;
            return SketchHelper.DemandSketchCurveContainer(this.CurrentPart, this.Window.ActiveDatumForSketching, containerType, this.SketchingPlane);
        }
        /// <summary>
        /// true asks for a layout container and false for an unmajored one, both on the active
        /// sketching datum.
        /// </summary>
        public ISketchCurveContainer DemandSketch(bool layoutCurve)
        {
            SketchCurveContainerType containerType = layoutCurve ? SketchCurveContainerType.LayoutCurveContainer : SketchCurveContainerType.UnmajoredCurveContainer;
            return SketchHelper.DemandSketchCurveContainer(this.CurrentPart, this.Window.ActiveDatumForSketching, containerType, this.SketchingPlane);
        }
        /// <summary>
        /// When ignoreActiveDatum is true, a null datum is passed so the active datum plays no part
        /// in finding the container.
        /// </summary>
        public ISketchCurveContainer DemandSketch(SketchCurveContainerType type, bool ignoreActiveDatum) 
        {
            return SketchHelper.DemandSketchCurveContainer(this.CurrentPart, ignoreActiveDatum ? null : Window.ActiveDatumForSketching, type, this.SketchingPlane);
        }

        public ISnapManager SnapManager { get { return window.SnapManager; } }

        public ModificationOptions ModificationOptions
        {
            get { return window.ModificationOptions; }
            set { window.ModificationOptions = value; }
        }

        /// <summary>
        /// Yields this instance at most once, and only if it implements the requested type.
        /// </summary>
        public IEnumerable<TInteractionContext> WalkContexts<TInteractionContext>() where TInteractionContext : class, IInteractionContext
        {
            if (this is TInteractionContext)
                yield return this as TInteractionContext;
        }

        public bool CreateViewOnlyCurves { get { return false; } }
        public IEvalSpace ActiveEvalSpace { get { return Object; } }

        public TInteractionContext GetActiveContext<TInteractionContext>() where TInteractionContext : class, IInteractionContext
        {
            return this as TInteractionContext;
        }
        public IInteractionContext ActiveContext { get { return this; } }

        /// <summary>
        /// An undo entry that switches a window's current part back. GetRedoAction swaps old and
        /// new, so applying the redo entry restores the newer part.
        /// </summary>
        private class UndoCurrentPart : IDeferrableUndoAction
        {
            readonly int windowId;
            readonly IPart oldCurrentPart;
            readonly IPart newCurrentPart;
            public UndoCurrentPart(int windowId, IPart oldCurrentPart, IPart newCurrentPart)
            {
                this.windowId = windowId;
                this.oldCurrentPart = oldCurrentPart;
                this.newCurrentPart = newCurrentPart;
            }
            public IUndoAction GetRedoAction()
            {
                return new UndoCurrentPart(windowId, newCurrentPart, oldCurrentPart);
            }
            public void Apply()
            {
                // If no window is found for the stored id, for example once it has been closed,
                // the action does nothing.
                DesignWindow window = (DesignWindow)GraphicsWindow.FromId(windowId);
                if (window == null)
                    return;
                window.IsSuspended = true;
                // Single() throws unless the window has exactly one design context. The assignment
                // goes through the setter, whose undo recording and SuperSketcher branch run only
                // when UndoManagerBase is not rolling.
                window.DesignContexts.Single().CurrentPart = oldCurrentPart;
            }
            /// <summary>
            /// The undo is allowed only while the part being restored still exists.
            /// </summary>
            public bool CanBeUndone { get { return oldCurrentPart.IsAlive(); } }
            public void HandleUndoFailure() { }
        }
        /// <summary>
        /// This context provides no overrides of its own; visibility checks here use the window's
        /// VisualOverrides.
        /// </summary>
        public override IHasVisualOverride VisualOverrides { get { return null; } }

        /// <summary>
        /// Hands the blend update, with its force flag, to UpdateBlendCommand for this window.
        /// </summary>
        public void UpdateBlend(bool forceUpdate)
        {
            UpdateBlendCommand.Execute(this.Window, forceUpdate);
        }

        /// <summary>
        /// The derived value is stored on the window, not in this context.
        /// </summary>
        public IDerivedValue CurrentDerivedValue { get { return window.CurrentDerivedValue; } set { window.CurrentDerivedValue = value; } }
    }
}
