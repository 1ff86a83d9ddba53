/*
 * Runs an interactive find-and-fix tool. It scans visible bodies, sketches, meshes and datums for
 * problem areas through the subclass FindProblemAreas overrides, shows them under a shared root
 * display object, and turns clicks or the tool-guide complete command into commands built by the
 * subclass Fix overrides. Areas are kept in a fixable list, an informational list and a selection
 * set, and a per-body update-state cache lets a rescan skip bodies that have not changed. Every
 * fix goes through ExecuteCommand, which snapshots the lists, runs the command, rescans and
 * records an undo step from the before and after snapshots. Enabling the handler subscribes to
 * window and session events and creates the escape timer, and disabling it undoes each of these.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.SessionCore;
using OblaLio.Sketch;
using OblaLio.UICommands;
using Keys = System.Windows.Forms.Keys;

namespace OblaLio.UserInterface
{
    internal abstract class BaseFixHandler : AbstractClickInteractionHandler, IUndoableState<BaseFixHandler.HandlerUndoState>, IInterruptibleHandler, IToolGuide, IProblemAreaHandler, IControlProblemAreaSelection, IClipViewHandler, IBaseFixHandlerUnitTest
    {
        /// <summary>
        /// Records whether the current fix pass covers the whole problem list or the geometry
        /// selection. FixComplete and the complete command set it, and ToolGuideFixComplete_Execute
        /// sets it back to Unknown after FixComplete returns.
        /// </summary>
        protected FixModeType FixMode = FixModeType.Unknown;
        /// <summary>
        /// Holds the last recorded UpdateState of each body. PrepareToUpdateBodies compares against
        /// it, so only bodies whose state changed or was never recorded are scanned again.
        /// ClearProblemAreas empties it, which makes the next scan examine every visible body.
        /// </summary>
        private readonly Dictionary<INominalBody, IUpdateState> updateStates = new Dictionary<INominalBody, IUpdateState>();
        /// <summary>
        /// Created on first use through NeedRootProblemArea, and disposed and set to null when the
        /// handler is disabled. Problem areas are added to it and removed from it alongside the
        /// lists, and that is what puts them on screen.
        /// </summary>
        private RootProblemArea rootProblemArea;
        /// <summary>
        /// Fixable areas, which fixing, navigation and the complete command's enable check walk.
        /// Finds send areas flagged IsInformational to infoProblemAreas instead.
        /// </summary>
        private List<IProblemArea> problemAreas = new List<IProblemArea>();
        private List<IProblemArea> infoProblemAreas = new List<IProblemArea>();

        /// <summary>
        /// When not null, this set of bodies replaces the working-field choice as the bodies to
        /// scan.
        /// </summary>
        private ICollection<INominalBody> toolScope;
        /// <summary>
        /// Areas picked by the user. Select and ClearSelection keep each member's Selected flag in
        /// step with membership.
        /// </summary>
        private readonly Set<IProblemArea> selectedProblemAreas = new Set<IProblemArea>();
        /// <summary>
        /// Set to the body collection of the latest UpdateProblemAreas run.
        /// </summary>
        private ICollection<INominalBody> cachedBodies;
        private bool zoomToFit = false;
        /// <summary>
        /// Index into problemAreas for next and previous navigation. It may step out of range, and
        /// SelectSpecificArea wraps it back.
        /// </summary>
        private int currentProblemAreaIndex = 0;
        private bool clipView = false;
        /// <summary>
        /// Frame centred on the combined bounding box of the selected areas. It is null when clip
        /// view is off, when nothing is selected, or when the box is empty.
        /// </summary>
        private IFrame clipViewFrame = null;

        protected BaseFixHandler(IInteractionWindow window)
            : base(window)
        {
        }
        /// <summary>
        /// Half the diameter of the selection's bounding box. An update with an empty box leaves
        /// the last value in place.
        /// </summary>
        private double clipViewRadius = 1.0;
        private SelectMode mode = SelectMode.FixProblems;
        /// <summary>
        /// Read from user settings once per handler instance. It decides whether scans cover the
        /// selection, the current part or the root part.
        /// </summary>
        protected readonly WorkingField workField = UserSettings.Default.FixWorkingField;
        /// <summary>
        /// Raised while click fixes, fix passes and geometry fixes build and run their commands. It
        /// is protected so subclasses can read it.
        /// </summary>
        protected readonly Flag ignoreUndo = new Flag();
        /// <summary>
        /// True for the whole of an ExecuteCommand call. During that time SessionUpdated ignores
        /// session updates and CanRender reports false.
        /// </summary>
        private Flag executingCommand = new Flag();
        private bool allowFix = true;
        /// <summary>
        /// Whether the last scan stopped at the result limit. The out parameter of the body find
        /// writes it directly, and other finds OR into it. ExecuteCommand passes it as the
        /// force-rebuild flag.
        /// </summary>
        private bool truncated = false;
        /// <summary>
        /// Exists only while the handler is enabled. When it fires it sets allowToolCancel, which
        /// CancelMode reads.
        /// </summary>
        private OneShotTimer escapeTimer = null;
        private readonly int defaultFindFixResultsLimit = UserSettings.Default.FindFixResultsLimit;
        /// <summary>
        /// Makes Initialize write the journal validation entry only on its first call, unless the
        /// legacy check applies.
        /// </summary>
        private bool neverInitialized = true;

        #region State management
        /// <summary>
        /// The HandlerUndoState setters clone each area, so the snapshot shares no problem area
        /// objects with the live lists.
        /// </summary>
        public HandlerUndoState GetState()
        {
            return new HandlerUndoState() { ProblemAreas = this.problemAreas, InfoProblemAreas = this.infoProblemAreas };
        }

        /// <summary>
        /// Replaces the live lists with fresh clones of the snapshot's areas, so the same snapshot
        /// can be restored again on a later undo or redo. Exclusion flags are copied for fixable
        /// areas only. ClearProblemAreas also empties the body state cache, so the next scan covers
        /// all visible bodies.
        /// </summary>
        public void RestoreState(HandlerUndoState state)
        {
            ClearProblemAreas();
            foreach (IProblemArea problemArea in state.ProblemAreas)
            {
                IProblemArea restorePA = problemArea.Clone();
                restorePA.IsExcluded = problemArea.IsExcluded;
                this.problemAreas.Add(restorePA);
                this.RootProblemArea.Add(restorePA);
            }
            foreach (IProblemArea infoPA in state.InfoProblemAreas)
            {
                IProblemArea restorePA = infoPA.Clone();
                this.infoProblemAreas.Add(restorePA);
                this.RootProblemArea.Add(restorePA);
            }

            // Validation is journaled here only when LegacyBehavior.IsLegacy(1.341) returns false.
            // In the legacy case Initialize writes it on every call instead.
            if (!LegacyBehavior.IsLegacy(1.341))
                WriteValidation();
        }

        #endregion

        #region Values

        internal ICollection<INominalBody> ToolScope
        {
            get
            {
                return toolScope;
            }
            set
            {
                // Assigning an equal collection returns early, so nothing is prepared again.
                if (CollectionHelper.Equals(toolScope, value))
                    return;

                toolScope = value;

                IDesignContext context = base.Window.GetActiveContext<IDesignContext>();
                if (context == null)
                    return;
                // Called for its side effects and the result is discarded. It drops cached states
                // and problem areas of bodies outside the new scope, and records the current
                // states of in-scope bodies that changed.
                PrepareToUpdateBodies(context);
            }
        }

        /// <summary>
        /// Upper bound used by CheckLimitAndRefreshDisplay. A value of zero or less turns the limit
        /// off.
        /// </summary>
        protected virtual int FindFixResultsLimit
        {
            get
            {
                return defaultFindFixResultsLimit;
            }
        }
        /// <summary>
        /// Factory for the root display object, which subclasses can override. It is read only
        /// through RootProblemArea, which caches the result.
        /// </summary>
        protected virtual RootProblemArea NeedRootProblemArea
        {
            get
            {
                return new RootProblemArea(base.Window);
            }
        }

        /// <summary>
        /// Lazily builds the root display object, so it exists again after being disposed by a
        /// disable.
        /// </summary>
        protected RootProblemArea RootProblemArea
        {
            get
            {
                if (rootProblemArea == null)
                    rootProblemArea = NeedRootProblemArea;
                return rootProblemArea;
            }
        }

        public SelectMode Mode
        {
            get
            {
                return this.mode;
            }
            set
            {
                this.mode = value;
            }
        }

        #region IToolGuide members

        public bool AllowFix
        {
            get
            {
                return this.allowFix;
            }
        }

        #endregion

        #region IBaseFixHandlerUnitTest Members

        public WorkingField WorkField
        {
            get
            {
                return workField;
            }
        }

        #endregion
        #endregion

        #region IInterruptibleHandler Members

        /// <summary>
        /// Returns the inverse of allowToolCancel. It is true at the start and again after
        /// StartEscapeTimer clears the flag, and false once the escape timer has fired.
        /// </summary>
        public bool CancelMode()
        {
            return !this.allowToolCancel;
        }

        #endregion // IInterruptibleHandler Members

        #region IProblemAreaHandler Members

        public ICollection<IProblemArea> ProblemAreas => problemAreas;

        #endregion // IProblemAreaHandler Members

        #region IControlProblemAreaSelection Members

        /// <summary>
        /// Maps the handler's mode onto the selection mode the display uses. Any unlisted value
        /// falls back to Problems.
        /// </summary>
        public ProblemAreaSelectionMode SelectionMode
        {
            get
            {
                switch (this.Mode)
                {
                    case SelectMode.FixProblems: return ProblemAreaSelectionMode.Problems;
                    case SelectMode.ExcludeProblems: return ProblemAreaSelectionMode.ExcludedProblems;
                    case SelectMode.SelectGeometry: return ProblemAreaSelectionMode.Geometry;
                    default: return ProblemAreaSelectionMode.Problems;
                }
            }
        }

        /// <summary>
        /// Without add, the old selection is cleared without a scene refresh, so in clip view only
        /// the single refresh at the end runs for the whole batch.
        /// </summary>
        public void Select(ICollection<IProblemArea> problemAreas, bool add)
        {

            // Determine whether to clear selection.
            if (!add)
            {

                // Clear selection.
                ClearSelection(false);
            }

            foreach (IProblemArea nextProblemArea in problemAreas)
            {
                Select(nextProblemArea, true/*add*/);
            }

            if (this.clipView)
            {
                UpdateClipViewData();
                base.Window.UpdateScenes(UpdateSceneType.SelectGeometry, false, true);
            }
        }

        public ICollection<IProblemArea> InfoProblemAreas => infoProblemAreas;

        public ICollection<IProblemArea> SelectedProblemAreas => selectedProblemAreas;

        /// <summary>
        /// Adds the area to the selection set and marks it selected. This overload does no clip
        /// view or scene work; its callers do that.
        /// </summary>
        void Select(IProblemArea problemArea, bool add)
        {

            // Add to selected problem areas.
            this.selectedProblemAreas.Add(problemArea);

            // Set selected.
            problemArea.Selected = true;
        }

        /// <param name="problemArea"></param>
        /// <param name="mergeType"></param>
        protected void Select(IProblemArea problemArea, PickboxSelectionMergeType mergeType)
        {
            switch (mergeType)
            {
                case PickboxSelectionMergeType.Replace:
                    {

                        // Replace existing selection.
                        ClearSelection(true);

                        // Add to selected problem areas.
                        this.selectedProblemAreas.Add(problemArea);

                        // Set selected.
                        problemArea.Selected = true;

                        return;
                    }

                case PickboxSelectionMergeType.Union:
                    {

                        // Add to selected problem areas.
                        this.selectedProblemAreas.Add(problemArea);

                        // Set selected.
                        problemArea.Selected = true;

                        return;
                    }

                case PickboxSelectionMergeType.Difference:
                    {

                        // Remove from selected problem areas.
                        this.selectedProblemAreas.Remove(problemArea);

                        // Set unselected.
                        problemArea.Selected = false;

                        return;
                    }

                case PickboxSelectionMergeType.Toggle:
                    {
                        if (this.selectedProblemAreas.Contains(problemArea))
                            Select(problemArea, PickboxSelectionMergeType.Difference);
                        else
                            Select(problemArea, PickboxSelectionMergeType.Union);

                        return;
                    }
            }
        }

        /// <param name="updateClipView"></param>
        protected void ClearSelection(bool updateClipView = true)
        {
            // Set all problem areas unselected.
            foreach (IProblemArea selectedProblemArea in this.selectedProblemAreas)
            {
                selectedProblemArea.Selected = false;
            }

            // Clear selected problem areas list.
            this.selectedProblemAreas.Clear();

            // Determine whether in clip view mode.
            if (this.clipView)
            {

                // Update clip view data.
                UpdateClipViewData();
                if (updateClipView)
                    base.Window.UpdateScenes(UpdateSceneType.SelectGeometry, false, true);
            }
        }

        /// <summary>
        /// Takes each given area off the display and out of the fixable list, then empties the
        /// whole selection set. The clip frame is recomputed without a scene refresh.
        /// </summary>
        protected virtual void ClearSelectedProbleamAreas(List<IProblemArea> probAreas)
        {
            foreach (IProblemArea nextProblemArea in probAreas)
            {
                this.RootProblemArea.Remove(nextProblemArea);
                problemAreas.Remove(nextProblemArea);
            }

            selectedProblemAreas.Clear();

            // Determine whether in clip view mode.
            if (this.clipView)
            {

                // Update clip view data.
                UpdateClipViewData();
            }
        }

        #endregion // IControlProblemAreaSelection Members

        #region Helper method overrides

        /// <summary>
        /// The default finders return an empty result with no interruption or truncation, so
        /// subclasses override only the kinds of input they check. The nominal-body overload is
        /// abstract and every subclass must supply it.
        /// </summary>
        protected virtual ICollection<IProblemArea> FindProblemAreas(ICollection<ISketchCurveContainer> sketches, ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            interrupted = false;
            truncated = false;
            return EmptyCollection<IProblemArea>.Default;
        }

        protected virtual ICollection<IProblemArea> FindProblemAreas(ICollection<IMesh> meshes, out bool interrupted, out bool truncated)
        {
            interrupted = false;
            truncated = false;
            return EmptyCollection<IProblemArea>.Default;
        }

        protected virtual ICollection<IProblemArea> FindProblemAreas(ICollection<IDatum> datums, out bool interrupted, out bool truncated)
        {
            interrupted = false;
            truncated = false;
            return EmptyCollection<IProblemArea>.Default;
        }

        protected abstract ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated);

        /// <summary>
        /// Uses the area's own selection points when it has them, and otherwise builds points from
        /// its evaluations.
        /// </summary>
        protected virtual IFixCommand Fix(IProblemArea problemArea)
        {
            if (problemArea.SelectionPoints != null)
            {
                return Fix(problemArea.SelectionPoints);
            }
            return Fix(SelectionPoint.CreateCollection(problemArea.Evals));
        }

        // By default, simply call Fix on all problem areas.  Note that this is
        // not how FixProblems works in general.  The issue with merging problem
        // areas into a common fix is that now we have a single problem area
        // that will be fixed EVERY time the above Fix call returns a fix.  To
        // avoid infinite loops or something weird, it's up to the inheriting
        // classes to either merge problem areas or filter them.
        protected virtual IFixCommand Fix(ICollection<IProblemArea> problemAreas)
        {
            // Evaluations of all areas are united in a set, so a shared evaluation yields one
            // point. For example, areas with {e1,e2} and {e2,e3} give points for e1, e2 and e3.
            Set<IEvaluation> fixEvals = new Set<IEvaluation>();
            foreach (IProblemArea problemArea in problemAreas)
            {
                fixEvals.AddRange(problemArea.Evals);
            }
            return Fix(SelectionPoint.CreateCollection(fixEvals));
        }

        /// <summary>
        /// Builds the actual fix command. FixProblems drops null results, and the click and
        /// geometry paths skip execution when it returns null.
        /// </summary>
        protected abstract IFixCommand Fix(ICollection<SelectionPoint> selectionPoints);

        #endregion

        /// <param name="optionsPanel"></param>
        /// <param name="enable"></param>
        public virtual void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
        }

        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected virtual void ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs args)
        {
        }

        /// <summary>
        /// When true, every UpdateProblemAreas call clears the lists before scanning, as if
        /// forceRebuild had been passed.
        /// </summary>
        protected virtual bool AlwaysForceRebuild
        {
            get
            {
                return false;
            }
        }

        #region Find support methods

        /// <summary>
        /// Starts false. StartEscapeTimer clears it and the escape timer sets it when it fires.
        /// </summary>
        private bool allowToolCancel = false;
        private const double updateInterval = 1.0; // seconds

        /// <summary>
        /// Time of the last overlay refresh during a scan, in SwissClock seconds.
        /// </summary>
        private double startTime;

        /// <summary>
        /// Finders call this at the start of a scan. It resets their out flags and starts the
        /// refresh clock that CheckLimitAndRefreshDisplay measures from.
        /// </summary>
        protected void InitializeCheckInterrupt(out bool interrupted, out bool truncated)
        {
            interrupted = false;
            truncated = false;
            startTime = SwissClock.SecondsTick;
        }

        /// <summary>
        /// Reads only the session-wide interrupt flag, not any handler state.
        /// </summary>
        public bool CheckInterrupt()
        {
            return Session.Current.Interrupted;
        }

        /// <summary>
        /// Returns true, with truncated set, when the caller should stop because the result count
        /// has reached FindFixResultsLimit and the IgnoreFindFixLimit setting is off. For example,
        /// a limit of 100 with 100 areas found gives true. Otherwise it refreshes overlay graphics
        /// once more than updateInterval seconds have passed since the last refresh, so partial
        /// results appear during a long scan.
        /// </summary>
        protected bool CheckLimitAndRefreshDisplay(ICollection<IProblemArea> problemAreas, out bool truncated)
        {
            truncated = false;
            if (UserSettings.Default.IgnoreFindFixLimit == false && FindFixResultsLimit > 0 && problemAreas.Count >= FindFixResultsLimit)
            {
                truncated = true;
                return true;
            }

            if (SwissClock.SecondsTick - startTime > updateInterval)
            {
                base.Window.UpdateScenes(UpdateSceneType.OverlayGeometry, false, true);
                startTime = SwissClock.SecondsTick;
            }

            return false;
        }

        #endregion // Find support methods

        #region Fix support methods

        /// <summary>
        /// Adds a candidate while avoiding nested duplicates judged by evaluations. If the
        /// candidate's evaluations lie inside an existing area's, the candidate is dropped; if an
        /// existing area's lie inside the candidate's, that area is replaced. For example, a
        /// candidate {e1,e2} next to an existing {e1,e2,e3} is dropped. Only the first containment
        /// found is acted on, and the method returns right after the change, so the loop never
        /// continues over a modified collection.
        /// </summary>
        protected void MergeProblemArea(IProblemArea problemArea, ICollection<IProblemArea> problemAreas)
        {
            foreach (IProblemArea currentProbArea in problemAreas)
            {
                if (IsASubsetOfB(problemArea.Evals, currentProbArea.Evals))
                {
                    problemAreas.Remove(problemArea);
                    RootProblemArea.Remove(problemArea);
                    return;
                }
                else if (IsASubsetOfB(currentProbArea.Evals, problemArea.Evals))
                {
                    problemAreas.Remove(currentProbArea);
                    RootProblemArea.Remove(currentProbArea);
                    problemAreas.Add(problemArea);
                    return;
                }
            }
            problemAreas.Add(problemArea);
        }

        /// <summary>
        /// Returns false when either side is empty, so an area without evaluations never absorbs
        /// another or is absorbed. For example, A = {e1,e2} and B = {e2,e1,e3}: removing B's
        /// members from a copy of A leaves nothing, so the result is true.
        /// </summary>
        protected static bool IsASubsetOfB(ICollection<IEvaluation> listA, ICollection<IEvaluation> listB)
        {
            if (listA.Count == 0 || listB.Count == 0)
                return false;

            // If list A has more members than list B,
            // then list A it will never be a subset of B.
            if (listA.Count > listB.Count)
                return false;

            Set<IEvaluation> copyA = new Set<IEvaluation>(listA);
            copyA.RemoveRange(listB);
            return (copyA.Count == 0);
        }
        #endregion

        #region IProblemAreaHandler Members

        /// <summary>
        /// The index moves first and SelectSpecificArea wraps it, so stepping past the last area
        /// returns to the first.
        /// </summary>
        public void SelectNext()
        {
            this.currentProblemAreaIndex++;
            SelectSpecificArea();
        }

        public void SelectPrevious()
        {
            this.currentProblemAreaIndex--;
            SelectSpecificArea();
        }

        public bool IsNextPreviousEnabled
        {
            get
            {
                return problemAreas.Count > 0;
            }
        }

        /// <summary>
        /// Selects exactly one area, the one at the current index. With an empty list the selection
        /// is only cleared.
        /// </summary>
        private void SelectSpecificArea()
        {
            // Unselect other problem area
            this.ClearSelection(false);

            if (problemAreas.Count == 0)
                return;

            // For example, with three areas an index of -1 becomes 2 and an index of 3 becomes 0.
            if (this.currentProblemAreaIndex < 0)
                this.currentProblemAreaIndex = problemAreas.Count - 1;
            else if (this.currentProblemAreaIndex >= problemAreas.Count)
                this.currentProblemAreaIndex = 0;

            IProblemArea problemArea = problemAreas[this.currentProblemAreaIndex];
            Select(problemArea, false);

            if (this.clipView)
                UpdateClipViewData();

            if (this.zoomToFit)
            {
                // Zommextents causes a mesh rebuild if the selection is greater than one.  This is because
                // a whole part is being displayed instead of just a part of the part.  We avoid the whole problem
                // by stealing the code from zxm and allowing ourselves to supply our own bounding box instead of the
                // extents of the selection
                Box zoomBox = problemArea.ZoomBoundingBox;
                GraphicsScene graphicsScene = base.Window.SelectedView;
                Matrix newProjection = graphicsScene.GetZoomExtentsProjection(zoomBox, graphicsScene.Projection, true);
                graphicsScene.StartViewProjectionAnimation(newProjection, false);
            }
            // In clip view the selection-geometry scenes are refreshed because the clip frame has
            // moved. Otherwise only overlay graphics are refreshed.
            base.Window.UpdateScenes(this.clipView ? UpdateSceneType.SelectGeometry : UpdateSceneType.OverlayGeometry, false, false);
        }

        /// <summary>
        /// Turning zoom on jumps to the current area at once. Turning it off zooms out to the model
        /// extents.
        /// </summary>
        public bool ZoomToFit
        {
            get
            {
                return this.zoomToFit;
            }
            set
            {
                if (this.zoomToFit == value)
                    return;

                this.zoomToFit = value;
                if (this.zoomToFit)
                {
                    SelectSpecificArea();
                }
                else
                    ZoomExtents.Execute(base.Window, false, false, true);
            }
        }

        #endregion // IProblemAreaHandler Members

        #region IClipViewHandler Members

        /// <summary>
        /// Turning clip view on computes the frame from the current selection. Turning it off drops
        /// the frame, so IsClipViewSet becomes false.
        /// </summary>
        public bool ClipView
        {
            get
            {
                return this.clipView;
            }
            set
            {
                if (this.clipView == value)
                    return;

                this.clipView = value;
                if (this.clipView)
                {
                    UpdateClipViewData();
                }
                else
                {
                    this.clipViewFrame = null;
                }
                base.Window.UpdateScenes(UpdateSceneType.SelectGeometry, false, false);
            }
        }

        #endregion // IClipViewHandler Members

        /// <summary>
        /// When false, Initialize skips the scan and starts in geometry selection mode.
        /// </summary>
        protected virtual bool UpdateProblemAreasOnEntry
        {
            get { return true; }
        }

        #region Handler overrides
        protected virtual void Window_VisibilityChanged(object sender, EventArgs eventArgs)
        {
        }

        /// <summary>
        /// Setting the current value again returns early, which keeps the event subscriptions from
        /// doubling. Enabling registers the tool-guide commands, subscribes to window and session
        /// events and creates the escape timer. Disabling reverses each of these steps, clears both
        /// lists and the state cache, and disposes the root display object so the next access
        /// builds a new one.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                if (value == this.IsEnabled)
                    return;

                base.IsEnabled = value;
                SetCommandHandlers(value);

                if (value)
                {
                    InteractionWindow.ActiveWindowChanged += ActiveWindowChanged;
                    Session.Current.Updated += SessionUpdated;
                }
                else
                {
                    ClearProblemAreas();

                    if (rootProblemArea != null)
                    {
                        base.Window.RootUIObject.Remove(rootProblemArea);
                        rootProblemArea.Dispose();
                        rootProblemArea = null;
                    }

                    InteractionWindow.ActiveWindowChanged -= ActiveWindowChanged;
                    Session.Current.Updated -= SessionUpdated;
                }

                if (value)
                    base.Window.VisibilityChanged += this.Window_VisibilityChanged;
                else
                    base.Window.VisibilityChanged -= this.Window_VisibilityChanged;

                if (value)
                {
                    // The one-shot callback only sets allowToolCancel. The timer is started later
                    // by StartEscapeTimer.
                    escapeTimer = new OneShotTimer(1000, _ => { allowToolCancel = true; });
                }
                else
                {
                    escapeTimer.Dispose();
                    escapeTimer = null;
                }
            }
        }

        /// <summary>
        /// Entry always forces a full rebuild of the lists.
        /// </summary>
        public virtual void Initialize()
        {
            if (UpdateProblemAreasOnEntry)
            {
                UpdateProblemAreas(true);
                // Validation is journaled on the first initialization only, or on every one when
                // LegacyBehavior.IsLegacy(1.341) is true.
                if (neverInitialized || LegacyBehavior.IsLegacy(1.341))
                {
                    WriteValidation();
                    neverInitialized = false;
                }

            }
            else
            {
                mode = SelectMode.SelectGeometry;
            }
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method exist only where DEBUG is
        /// defined.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private void DumpProblemAreas(ICollection<IProblemArea> problemAreas)
        {
            foreach (IProblemArea problemArea in problemAreas)
            {
                problemArea.Dump();
            }
        }

        /// <summary>
        /// Journals one validation line: the journal header for the concrete handler type, followed
        /// by ";FindFixValidationInfo=" and the text of a FindFixValidationInfo built from the
        /// fixable list.
        /// </summary>
        private void WriteValidation()
        {
            JournalManager.Instance.JournalValidateClassOnly = this; // to avoid an additional "FindFixHandlerBase;" entry in journal
            FindFixValidationInfo ffvi = new FindFixValidationInfo(problemAreas);

            String s = JournalManager.Instance.BuildJournalValidateHeader(GetType().Name);
            s += ";" + "FindFixValidationInfo" + "=" + ffvi;

            JournalManager.Instance.WriteToJournal(s);
        }

        #region Added Pass Through Method for Unit Tests
        /// <summary>
        /// Builds the same validation data as WriteValidation without writing it to the journal.
        /// </summary>
        public FindFixValidationInfo FindFixValidationInfo()
        {
            return new FindFixValidationInfo(this.problemAreas);
        }
        #endregion

        /// <param name="cursorRay"></param>
        public override void StartClick(ILine cursorRay)
        {
            // Routes the click by mode. Problem mode fixes or selects the clicked area, exclude
            // mode toggles its exclusion, and geometry mode hands the click to normal window
            // selection.
            switch (mode)
            {
                case SelectMode.FixProblems:
                    StartClickProblems();
                    break;
                case SelectMode.ExcludeProblems:
                    StartClickExcludeProblems();
                    break;
                case SelectMode.SelectGeometry:
                    {
                        // Select as normal
                        base.Window.HandleSelection(CurrentContext);
                    }
                    break;
            }
        }

        protected virtual void StartClickProblems()
        {
            // The clicked handle comes from the active tool's handle site. A click on anything
            // that is not a problem area clears the selection.
            IProblemArea problemArea = ((IHandleSite)base.Window.ActiveTool).SelectedHandle as IProblemArea;

            if (problemArea == null)
            {
                ClearSelection(true);
                return;
            }

            // Save the cursor ray, pixel size and hit radius, so extra information
            // such as a selection point can be provided as this handle is processed.
            ICursorRay cursorRay = base.Window.ActiveView.CursorRay;
            // Records region select for areas with more than one evaluation and point select
            // otherwise, together with the ray, pixel size and hit radius.
            if (cursorRay != null)
                problemArea.SelectionInfo = new SelectionInfo(problemArea.Evals.Count > 1 ? ClickType.RegionSelect : ClickType.PointSelect, cursorRay.Ray, cursorRay.PixelSize, cursorRay.HitRadius);

            // Excluded areas keep the recorded selection info but are neither selected nor fixed.
            // Informational areas are treated the same way below.
            if (problemArea.IsExcluded)
                return;

            using (new SetFlag(ignoreUndo, true, true))
            {
                if (!problemArea.IsInformational)
                {
                    bool ctrl = ModifierKeyHelper.IsPressed(Keys.Control);
                    bool shift = ModifierKeyHelper.IsPressed(Keys.Shift);

                    // Ctrl toggles and Shift adds the area to the selection for a later fix of all
                    // selected areas, and Ctrl wins when both are held. A plain click fixes this
                    // area at once.
                    if (ctrl)
                    {
                        Select(problemArea, PickboxSelectionMergeType.Toggle);
                    }
                    else if (shift)
                    {
                        Select(problemArea, PickboxSelectionMergeType.Union);
                    }
                    else
                    {
                        ICommand command = Fix(problemArea);

                        if (command != null)
                        {
                            using (new SetWaitCursor(true))
                            {
                                ExecuteCommand(command);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the problem-mode click, a click that misses leaves the selection alone.
        /// </summary>
        public virtual void StartClickExcludeProblems()
        {
            IProblemArea problemArea = ((IHandleSite)base.Window.ActiveTool).SelectedHandle as IProblemArea;

            if (problemArea == null)
                return;

            // Save the cursor ray, pixel size and hit radius, so extra information
            // such as a selection point can be provided as this handle is processed.
            ICursorRay cursorRay = base.Window.ActiveView.CursorRay;
            if (cursorRay != null)
                problemArea.SelectionInfo = new SelectionInfo(problemArea.Evals.Count > 1 ? ClickType.RegionSelect : ClickType.PointSelect, cursorRay.Ray, cursorRay.PixelSize, cursorRay.HitRadius);

            // Exclusion toggles, so a second click includes the area again. Excluded areas are
            // skipped by FixProblems and by the complete command's enable check.
            problemArea.IsExcluded = !problemArea.IsExcluded;
        }

        public virtual bool ProcessEscape()
        {
            return false;
        }

        /// <summary>
        /// Geometry picks are accepted only in geometry selection mode, and then filtered by the
        /// subclass.
        /// </summary>
        public virtual bool IsValid(IEvaluation selection)
        {
            if (mode != SelectMode.SelectGeometry)
                return false;

            return IsValidSelection(selection);
        }

        protected abstract bool IsValidSelection(IEvaluation selection);

        public abstract PickBoxFilter PickBoxFilter { get; }

        protected abstract string PreHint();

        protected abstract string PostHint();
        #endregion

        #region Hint and Tool Guide Methods
        /// <summary>
        /// Registers or removes the four tool-guide command handlers by name. IsEnabled calls it
        /// with the same flag, so each registration has a matching removal.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            // IToolGuide members
            UICommandHelper.SetCommandHandlers("ToolGuideFixSelectProblem", ToolGuideFixSelectProblem_Execute, ToolGuideFixSelectProblem_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideFixSelectGeometry", ToolGuideFixSelectGeometry_Execute, ToolGuideFixSelectGeometry_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideFixExcludeProblem", ToolGuideFixExcludeProblem_Execute, ToolGuideFixExcludeProblem_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideFixComplete", ToolGuideFixComplete_Execute, ToolGuideFixComplete_Update, add);
        }

        /// <summary>
        /// Switching back to problem mode rescans without forcing a rebuild, then clears any
        /// geometry selection made in geometry mode.
        /// </summary>
        protected virtual void ToolGuideFixSelectProblem_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            if (!allowFix)
                return;

            this.mode = SelectMode.FixProblems;
            UpdateProblemAreas(false);
            ClearCurrentContextSelection();
        }

        protected virtual void ClearCurrentContextSelection()
        {
            this.CurrentContext.ClearSelection();
        }

        protected virtual void ToolGuideFixSelectProblem_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand cmd = (UICommand)sender;
            cmd.Enabled = allowFix;
            cmd.Checked = (mode == SelectMode.FixProblems);
        }

        protected virtual void ToolGuideFixSelectGeometry_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            if (!allowFix)
                return;

            this.mode = SelectMode.SelectGeometry;
            // In geometry mode UpdateProblemAreas clears both lists, so the problem areas
            // disappear from view.
            UpdateProblemAreas(false);
        }

        protected virtual void ToolGuideFixSelectGeometry_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand cmd = (UICommand)sender;
            cmd.Enabled = allowFix;
            cmd.Checked = (mode == SelectMode.SelectGeometry);
        }

        protected virtual void ToolGuideFixExcludeProblem_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            // Exclude mode only changes the mode; the current areas stay as they are.
            this.mode = SelectMode.ExcludeProblems;
        }

        protected virtual void ToolGuideFixExcludeProblem_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand cmd = (UICommand)sender;
            cmd.Enabled = allowFix;
            cmd.Checked = (mode == SelectMode.ExcludeProblems);
        }

        /// <summary>
        /// Both problem modes fix problem areas, and geometry mode fixes the current geometry
        /// selection. FixMode is set before the fix runs so that overrides can read it.
        /// </summary>
        protected virtual void FixComplete()
        {
            switch (this.Mode)
            {
                case SelectMode.FixProblems:
                case SelectMode.ExcludeProblems:
                    FixMode = FixModeType.Complete;
                    FixProblems();
                    break;
                case SelectMode.SelectGeometry:
                    FixMode = FixModeType.SpecificSelection;
                    FixGeometry();
                    break;
            }
        }
        /// <summary>
        /// FixMode is set to Complete before the guards and set back to Unknown only after
        /// FixComplete runs.
        /// </summary>
        private void ToolGuideFixComplete_Execute(object sender, UICommandEventArgs e)
        {
            FixMode = FixModeType.Complete;
            if (!this.IsActive)
                return;

            if (!allowFix)
                return;

            FixComplete();

            FixMode = FixModeType.Unknown;
        }

        /// <summary>
        /// In the problem modes the command is enabled only if at least one area is neither
        /// informational nor excluded. In geometry mode it needs a non-empty geometry selection.
        /// </summary>
        protected virtual void ToolGuideFixComplete_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand cmd = (UICommand)sender;
            bool enabled = false;
            switch (this.Mode)
            {
                case SelectMode.FixProblems:
                case SelectMode.ExcludeProblems:
                    {
                        foreach (IProblemArea problemArea in problemAreas)
                        {
                            if (problemArea.IsInformational == false && problemArea.IsExcluded == false)
                            {
                                enabled = true;
                                break;
                            }
                        }
                        break;
                    }
                case SelectMode.SelectGeometry:
                    {
                        enabled = this.CurrentContext.Selection.Count > 0;
                        break;
                    }
            }
            cmd.Enabled = this.allowFix && enabled;
        }

        /// <summary>
        /// Buttons are added only when fixing is allowed. Select-problem and select-geometry share
        /// one vertical group.
        /// </summary>
        public virtual void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            if (allowFix)
            {
                List<UICommand> buttons = new List<UICommand>();
                buttons.Add(UICommandManager.Instance.GetUICommand("ToolGuideFixSelectProblem"));
                buttons.Add(UICommandManager.Instance.GetUICommand("ToolGuideFixSelectGeometry"));
                dialog.AddButtonGroup(buttons, ButtonGroupAlignment.Vertical);
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFixExcludeProblem"));
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFixComplete"));
            }
        }
        #endregion

        #region IToolGuide Members

        // Items should not be locked when one and only option needs to be picked.
        public bool Locked
        {
            get { return false; }
        }

        #endregion

        #region IReset Members

        public event EventHandler Reset;
        /// <summary>
        /// Raises Reset with empty arguments if there are any subscribers.
        /// </summary>
        public void OnReset()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }
        #endregion

        #region Fix
        /// <summary>
        /// A non-empty selection limits the fix to the selected areas; otherwise every fixable area
        /// is a candidate.
        /// </summary>
        protected virtual void FixProblems()
        {
            ICollection<IProblemArea> problemsToFix;
            bool fromSelection;
            if (selectedProblemAreas.Count > 0)
            {
                problemsToFix = selectedProblemAreas;
                fromSelection = true;
            }
            else
            {
                problemsToFix = problemAreas;
                fromSelection = false;
            }
            FixProblems(problemsToFix, fromSelection);
        }

        protected virtual bool ShowPopupProgressForm {
            get { return false; }
        }

        /// <param name="fromSelection">If fix is done because of selection</param>
        protected virtual void FixProblems(ICollection<IProblemArea> problemAreas, bool fromSelection)
        {
            using (new SetFlag(ignoreUndo, true, true)) {
                List<IFixCommand> commands = new List<IFixCommand>();
                Set<IProblemArea> problemAreasToAvoidDuplication = new Set<IProblemArea>();
                MultiValueDictionary<IProblemArea, IProblemArea> mergedProblemAreaPairs = new MultiValueDictionary<IProblemArea, IProblemArea>();
                List<ICollection<SelectionPoint>> excludedProblemAreaSelPointList = new List<ICollection<SelectionPoint>>();
                List<ProblemAreaPair> problemAreasToExclude = new List<ProblemAreaPair>();

                // Collect nominal bodies before any command executions.
                var nominalBodies = new Set<INominalBody>();
                foreach (IProblemArea problemArea in problemAreas) {
                    nominalBodies.AddRange(problemArea.AllBodies);
                }

                var existingEdgePoints = new Set<IEdgePoint>();
                foreach (var nominalBody in nominalBodies) {
                    foreach (var nominalEdge in nominalBody.Edges) {
                        // use GetChildren due some strange cell bug (child objects are wrongly being detected as deleted).
                        var children = nominalEdge.GetChildren<IEdgePoint>();
                        existingEdgePoints.AddRange(children);
                    }
                }

                // A split-edge area whose edge point is no longer a child of any of those edges is
                // marked excluded, so it is neither merged nor fixed. The flag stays set on the
                // area.
                foreach (IProblemArea problemArea in problemAreas) {
                    if (problemArea is SplitEdgeProblemArea && !existingEdgePoints.Contains((problemArea as SplitEdgeProblemArea).EdgePoint)) {
                        // filter out split nodes that do not exist anymore.
                        problemArea.IsExcluded = true;
                    }
                }

                // Excluded areas become selection point lists for FixWrapper. Each uses its own
                // selection points if it has them, else points from its evaluations, else points
                // from its bodies; an area with none of these adds nothing.
                foreach (IProblemArea problemArea in problemAreas) {
                    if (problemArea.IsExcluded){
                        if (problemArea.SelectionPoints == null) {
                            if (problemArea.Evals != null) {
                                excludedProblemAreaSelPointList.Add(problemArea.Evals.Select(e => new SelectionPoint(e)).ToList());
                            } else if (problemArea.AllBodies != null) {
                                excludedProblemAreaSelPointList.Add(problemArea.AllBodies.Select(b => new SelectionPoint(b)).ToList());
                            }
                        } else {
                            excludedProblemAreaSelPointList.Add(problemArea.SelectionPoints);
                        }
                    }
                    if (!problemArea.IsInformational && !problemArea.IsExcluded)
                    {
                        // A pair merges when CanMerge is true in either direction. Once a pair is
                        // accepted, the reversed check is skipped because ProblemAreaPair equality
                        // ignores order. Each accepted pair is entered both ways in
                        // mergedProblemAreaPairs, which makes it an undirected graph.
                        foreach (IProblemArea otherArea in problemAreas)
                        {
                            if (otherArea != problemArea && !otherArea.IsInformational && !otherArea.IsExcluded)
                            {
                                ProblemAreaPair pair = new ProblemAreaPair(otherArea, problemArea);
                                if (!problemAreasToExclude.Contains(pair) && problemArea.CanMerge(otherArea))
                                {
                                    problemAreasToExclude.Add(pair);
                                    mergedProblemAreaPairs.Add(problemArea, otherArea);
                                    mergedProblemAreaPairs.Add(otherArea, problemArea);
                                }
                            }
                        }
                    }
                }


                // Fix all problem areas which can be merged with others.
                foreach (IProblemArea key in mergedProblemAreaPairs.Keys.AsReadOnly())
                {
                    if (!problemAreasToAvoidDuplication.Contains(key))
                    {
                        List<IProblemArea> mergedProblemAreas = new List<IProblemArea>();
                        mergedProblemAreas.Add(key);
                        problemAreasToAvoidDuplication.Add(key);

                        for (int i = 0; i < mergedProblemAreas.Count; i++)
                        {
                            IProblemArea currentProblemArea = mergedProblemAreas[i];
                            if (mergedProblemAreaPairs.ContainsKey(currentProblemArea))
                            {
                                foreach (IProblemArea problemArea in mergedProblemAreaPairs.GetValues(currentProblemArea))
                                {
                                    if (!problemAreasToAvoidDuplication.Contains(problemArea))
                                    {
                                        mergedProblemAreas.Add(problemArea);
                                        problemAreasToAvoidDuplication.Add(problemArea);
                                    }
                                }
                            }
                        }

                        IFixCommand fixCommand;
                        // A group of one goes through the single-area Fix overload.
                        if (mergedProblemAreas.Count == 1)
                        {
                            fixCommand = Fix(key);
                        }
                        else
                        {
                            fixCommand = Fix(mergedProblemAreas);
                        }

                        if (fixCommand != null)
                        {
                            commands.Add(fixCommand);
                        }
                    }
                }

                // Fix all problem areas which do not have any merges.
                foreach (IProblemArea problemArea in problemAreas)
                {
                    if (!problemArea.IsInformational && !problemArea.IsExcluded && !problemAreasToAvoidDuplication.Contains(problemArea))
                    {
                        IFixCommand fixCommand = Fix(problemArea);
                        if (fixCommand != null)
                        {
                            commands.Add(fixCommand);
                        }
                    }
                }

                if (commands.Count > 0) {
                    int iProblemCountBefore = this.problemAreas.Count;

                    // A fix driven by the selection always uses a plain FixArrayCommand. A
                    // whole-list fix goes through FixWrapper, which receives the excluded-area
                    // points.
                    FixArrayCommand command = fromSelection ? new FixArrayCommand(commands, ShowPopupProgressForm, true) : FixWrapper(commands, excludedProblemAreaSelPointList);
                    ExecuteCommand(command);

                    // Add a status message saying how many problems were fixed at this point,
                    // but not if we reached the "FindFixResultsLimit.
                    if (iProblemCountBefore != FindFixResultsLimit) {
                        int iProblemCountAfter = this.problemAreas.Count;
                        int iProblemChange = iProblemCountBefore - iProblemCountAfter;
                        StatusMessageType smt;
                        string sStatus;
                        if (iProblemChange < 0) {
                            // apparently new problems areas have been introduced by the fix.
                            smt = StatusMessageType.Error;
                            // Create the status message
                            if (iProblemCountAfter == 1) {
                                sStatus = String.Format(Properties.Resources.FindStatusSingular, iProblemCountAfter);
                            } else {
                                sStatus = String.Format(Properties.Resources.FindStatusPlural, iProblemCountAfter);
                            }
                        } else if (iProblemChange == 0) {
                            // Create "none fixed" status message
                            smt = StatusMessageType.Warning;
                            sStatus = Properties.Resources.FindStatusFixedNone;
                        } else if (iProblemChange == 1) {
                            // Create the "fixed single" status message
                            smt = StatusMessageType.Information;
                            sStatus = Properties.Resources.FindStatusFixedOne;
                        } else {
                            // Create the "fixed mulitple" status message
                            smt = StatusMessageType.Information;
                            sStatus = String.Format(Properties.Resources.FindStatusFixedMultiple, iProblemChange);
                        }
                        Session.Current.StatusQueue.ReportStatus(sStatus, smt);
                    }
                }
            }
        }

        // Builds the command that executes the given fix commands.
        protected virtual FixArrayCommand FixWrapper(List<IFixCommand> commands, ICollection<ICollection<SelectionPoint>> excludedAreas) {
            return new FixArrayCommand(commands, ShowPopupProgressForm, false);
        }

        /// <summary>
        /// Fixes whatever is selected in the current context rather than any problem area.
        /// </summary>
        private void FixGeometry()
        {
            using (new SetFlag(ignoreUndo, true, true))
            {
                ICommand command = Fix(CurrentContext.SelectionPoints);
                if (command != null)
                {
                    ExecuteCommand(command);
                }
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// Collects visible meshes from the selection, the current part or the root part, following
        /// the working field; visibility honours the window's visual overrides. Meshes have no
        /// state cache, so every visible mesh is scanned on each update.
        /// </summary>
        private ICollection<IMesh> PrepareToUpdateMeshes(IDesignContext designContext)
        {
            ICollection<IMesh> meshes;
            if (WorkField == WorkingField.Selection)
            {
                meshes = new Set<IMesh>(SelectionHelper.GetAllMeshes(designContext.Selection).Filter(mesh => mesh.IsVisible(base.Window.VisualOverrides)));
            }
            else
            {
                IPart part = WorkField == WorkingField.CurrentPart ? designContext.CurrentPart : designContext.RootPart;
                meshes = new Set<IMesh>(part.WalkChildren<IMesh>().Filter(mesh => mesh.IsVisible(base.Window.VisualOverrides)));
            }
            return meshes;
        }

        /// <summary>
        /// Returns only the visible bodies that need scanning, and as a side effect updates the
        /// state cache and drops problem areas of bodies that are gone.
        /// </summary>
        private ICollection<INominalBody> PrepareToUpdateBodies(IDesignContext designContext)
        {
            // Threads, and bodies whose parent part is a sweep, are left out along with invisible
            // bodies.
            Predicate<INominalBody> addToVisibleBodies = b => b.IsVisible(base.Window.VisualOverrides) && b.IsThread() == false && (b.Parent.Type != PartType.Sweep);
            Func<IEnumerable<INominalBody>, IEnumerable<INominalBody>> filteredBodies = bodies => bodies.Filter(addToVisibleBodies);

            Set<INominalBody> visibleNomBodies;
            // ToolScope takes precedence over the working field.
            if (ToolScope != null)
            {
                visibleNomBodies = new Set<INominalBody>(filteredBodies(ToolScope));
            }
            else if (WorkField == WorkingField.Selection)
            {
                visibleNomBodies = new Set<INominalBody>(filteredBodies(SelectionHelper.GetAllBodies(designContext.Selection)));
            }
            else
            {
                IPart part = WorkField == WorkingField.CurrentPart ? designContext.CurrentPart : designContext.RootPart;
                visibleNomBodies = new Set<INominalBody>(filteredBodies(part.WalkUnConcealedBodies));
            }

            //Keep the list of bodies which exist in stored update state but not in current geometry
            List<INominalBody> nullUpdateStateBodyList = new List<INominalBody>();

            //Check for undo/redo/no update state mismatch
            foreach (var pair in updateStates)
            {
                if (visibleNomBodies.Contains(pair.Key) == false)
                {
                    nullUpdateStateBodyList.Add(pair.Key);
                }
            }

            //Remove the nominal bodies' update states which do not exist in geometry to avoid dormant undo/redo/no-update-state mismatch
            foreach (var also in nullUpdateStateBodyList)
            {
                updateStates.Remove(also);
            }
            // Problem areas that touch any body outside the visible set are removed as well.
            RemoveProblemAreas<INominalBody>(base.Window, problemAreas, body => !visibleNomBodies.Contains(body));

            //Check and remove body if its update state has not changed. This is important for unit test "FixUnclosedBodyToTool". If update state check will be removed, this unit test will fail.
            Set<INominalBody> clearedNomBodies = new Set<INominalBody>(visibleNomBodies.Filter(nomBody => (nomBody.IsVisible(base.Window.VisualOverrides) == false || (updateStates.ContainsKey(nomBody) == false || updateStates[nomBody] != nomBody.UpdateState))));
            // A body is kept when it has no cached state or its state differs from the cached one.
            // For example, with A cached at its current state and B never cached, only B is
            // returned and then cached. An empty result lets UpdateProblemAreas skip the body find
            // and keep the existing body areas.
            if (clearedNomBodies.Count == 0)
                return EmptyCollection<INominalBody>.Default;

            foreach (INominalBody nomBody in clearedNomBodies)
            {
                updateStates[nomBody] = nomBody.UpdateState;
            }
            return clearedNomBodies;
        }

        /// <summary>
        /// Combines the context's active sketches with every sketch container under the part and
        /// the sketches of the part's datums, and the set drops duplicates. Any working field other
        /// than CurrentPart, Selection included, walks the root part.
        /// </summary>
        private ICollection<ISketchCurveContainer> PrepareToUpdateSketches(IInteractionContext context, IDesignContext designContext)
        {
            Set<ISketchCurveContainer> sketches = new Set<ISketchCurveContainer>(context.ActiveSketches);
            IPart part = WorkField == WorkingField.CurrentPart ? designContext.CurrentPart : designContext.RootPart;
            sketches.AddRange(part.WalkChildren<ISketchCurveContainer>(part));
            sketches.AddRange(part.WalkChildren<IDatum>(part).Select(SketchHelper.GetSketch).Where(s => s != null));
            return sketches;
        }

        /// <summary>
        /// Datums are scanned only while super sketching with an active sketch datum, and then only
        /// that one datum.
        /// </summary>
        private ICollection<IDatum> PrepareToUpdateDatums(IInteractionContext context, IDesignContext designContext)
        {
            if (!Session.ApplicationContext.SuperSketchContext.IsSuperSketching(base.Window) || base.Window.ActiveDatumForSketching == null)
                return EmptyCollection<IDatum>.Default;

            return new Set<IDatum>(new IDatum[] { base.Window.ActiveDatumForSketching });
        }

        /// <summary>
        /// Records each excluded area by its evaluations, because the area objects are replaced by
        /// new finds and only the evaluations can be matched afterwards.
        /// </summary>
        private ICollection<ICollection<IEvaluation>> StoreExcludedProblemAreas()
        {
            LazyList<ICollection<IEvaluation>> excludedProblemAreaEvalsList = new LazyList<ICollection<IEvaluation>>();
            foreach (IProblemArea problemArea in problemAreas)
            {
                if (problemArea.IsExcluded)
                {
                    excludedProblemAreaEvalsList.Add(problemArea.Evals);
                }
            }

            return excludedProblemAreaEvalsList.List;
        }

        /// <summary>
        /// A new area is excluded again when its evaluations have the same count as a stored set
        /// and contain all of it. Each stored set is used up by its first match. For example, two
        /// stored copies of {e1,e2} exclude at most two matching areas again.
        /// </summary>
        private void RestoreExcludedProblemAreas(ICollection<ICollection<IEvaluation>> excludedProblemAreaEvalsList)
        {
            List<ICollection<IEvaluation>> list = new List<ICollection<IEvaluation>>(excludedProblemAreaEvalsList);
            foreach (IProblemArea problemArea in problemAreas)
            {
                ICollection<IEvaluation> evals = problemArea.Evals;
                int index = list.FindIndex(e => e.Count == evals.Count && evals.ContainsAll(e));
                if (index != -1)
                {
                    list.RemoveAt(index);

                    problemArea.IsExcluded = true;
                }
            }
        }

        /// <summary>
        /// Reports how many fixable areas the last scan found. Informational areas are not counted.
        /// </summary>
        protected virtual void UpdateProblemAreaStatusMessage(bool interrupted, bool truncated)
        {
            // Build the status message string.
            StatusMessageType smt = StatusMessageType.Information;
            string sStatus;
            int count = problemAreas.Count;

            if (count == 0)
            {
                sStatus = Properties.Resources.FindStatusNone;
            }
            else if (count == 1)
            {
                sStatus = String.Format(Properties.Resources.FindStatusSingular, count);
            }
            else if (truncated)
            {
                // Truncation is mentioned only when two or more areas were found.
                sStatus = String.Format(Properties.Resources.FindStatusPluralTruncated, count);
            }
            else
            {
                sStatus = String.Format(Properties.Resources.FindStatusPlural, count);
            }

            // An interrupted scan turns the message into a warning and puts the interrupted text
            // in front of it.
            if (interrupted)
            {
                smt = StatusMessageType.Warning;
                sStatus = String.Format("{0} {1}", Properties.Resources.FindStatusInterrupted, sStatus);
            }

            // Post the status message.
            Session.Current.StatusQueue.ReportStatus(sStatus, smt);
        }

        /// <summary>
        /// Updates the problem areas without forcing a rebuild.
        /// </summary>
        protected void UpdateProblemAreas()
        {
            UpdateProblemAreas(false);
        }

        /// <summary>
        /// Rescans the design and rebuilds the problem area lists. Without forceRebuild, only areas
        /// tied to changed bodies, to sketches or to meshes are replaced, and the rest stay.
        /// </summary>
        protected virtual void UpdateProblemAreas(bool forceRebuild)
        {
            // exit on nulls
            if (base.Window == null)
                return;

            // The selection is cleared on every update, even one that finds nothing new.
            using (new SetWaitCursor(true))
            {
                // Clear the selected area list.
                ClearSelection(true);

                // Installed booleans to allow findfix to not
                // regenerate everything from scrach during state restore.
                if (forceRebuild || AlwaysForceRebuild)
                {
                    // Clear the problem area list.
                    ClearProblemAreas();
                }
                // Exclusions are captured before any area is removed, so they survive the removals
                // and finds below.
                ICollection<ICollection<IEvaluation>> excludedProblemAreaEvals = StoreExcludedProblemAreas();

                // Handle select geometry.
                if (this.mode == SelectMode.SelectGeometry)
                {
                    // Geometry selection mode shows no problem areas at all.
                    ClearProblemAreas();
                    return;
                }

                IDesignContext designContext = base.Window.GetActiveContext<IDesignContext>();
                if (designContext == null)
                {
                    return;
                }
                // A native sketching context found under the root context takes precedence over
                // the window's active interaction context.
                IInteractionContext context = NativeContextHelper.GetNativeSketchingContext((IInteractionContext)((IHasRootContext)base.Window).RootContext) ?? base.Window.GetActiveContext<IInteractionContext>();
                ICollection<INominalBody> nomBodies = cachedBodies = PrepareToUpdateBodies(designContext);
                ICollection<ISketchCurveContainer> sketches = PrepareToUpdateSketches(context, designContext);
                ICollection<IMesh> meshes = PrepareToUpdateMeshes(designContext);
                ICollection<IDatum> datums = PrepareToUpdateDatums(context, designContext);

                bool interrupted = false;

                // Datums alone do not keep the update going. With no bodies, sketches or meshes,
                // the method returns before refreshing the scene or posting a status.
                if (nomBodies.Count == 0 && sketches.Count == 0 && meshes.Count == 0)
                    return;

                // Subclasses that check bodies and sketches together get one combined find for
                // both.
                if (HandleNominalBodiesAndSketchesTogether())
                {
                    UpdateNominalBodiesAndSketchesTogether(nomBodies, sketches, meshes, excludedProblemAreaEvals, out interrupted);
                }
                else
                {
                    UpdateNominalBodiesAndSketchesSeparately(nomBodies, sketches, meshes, excludedProblemAreaEvals, out interrupted);
                }

                // Disambiguate mesh actions.
                if (meshes.Count > 0)
                {
                    // Find and add new mesh problem areas.
                    RemoveProblemAreas<IMesh>(base.Window, problemAreas, new Predicate<IMesh>(meshes.Contains));
                    RemoveProblemAreas<IMesh>(base.Window, infoProblemAreas, new Predicate<IMesh>(meshes.Contains));
                    bool interrupted2;
                    bool truncated2;
                    ICollection<IProblemArea> newProblemAreas = FindProblemAreas(meshes, out interrupted2, out truncated2);

                    interrupted |= interrupted2;
                    truncated |= truncated2;
                    foreach (IProblemArea problemArea in newProblemAreas)
                    {
                        if (problemArea.IsInformational)
                        {
                            infoProblemAreas.Add(problemArea);
                        }
                        else
                        {
                            problemAreas.Add(problemArea);
                        }
                    }

                    RestoreExcludedProblemAreas(excludedProblemAreaEvals);
                }

                // Disambiguate datum actions.
                if (datums.Count > 0)
                {
                    // For the autoconstraint handler the fixable list is emptied before the datum
                    // areas are added. Other handlers append datum areas to the list as it stands.
                    // Datum results are not split into informational and fixable areas.
                    if (this is AutoconstraintHandler) {
                        problemAreas.Clear();
                    }

                    // Find and add new datum problem areas.
                    bool interrupted3;
                    bool truncated3;
                    ICollection<IProblemArea> newProblemAreas = FindProblemAreas(datums, out interrupted3, out truncated3);
                    interrupted |= interrupted3;
                    truncated |= truncated3;
                    problemAreas.AddRange(newProblemAreas);
                }
                ((IHostWindow)base.Window).UpdateScenes(UpdateSceneType.OverlayGeometry, false, false);

                // Post a status message saying how many problems were found at this point.
                if (forceRebuild)
                    UpdateProblemAreaStatusMessage(interrupted, truncated);

                // Start the escape timer if we were interrupted so this tool can be canceled.
                if (interrupted)
                    StartEscapeTimer();
            }
        }

        /// <summary>
        /// Default is false, which runs the body find and the sketch find separately.
        /// </summary>
        protected virtual bool HandleNominalBodiesAndSketchesTogether()
        {
            return false;
        }

        /// <summary>
        /// Runs the body find first, then the sketch find, which also receives the changed body
        /// set. The body find writes truncation straight into the field, and the sketch find ORs
        /// its own flag into it. Exclusions are restored after each find.
        /// </summary>
        private void UpdateNominalBodiesAndSketchesSeparately(ICollection<INominalBody> nomBodies, ICollection<ISketchCurveContainer> sketches, ICollection<IMesh> meshes, ICollection<ICollection<IEvaluation>> excludedProblemAreas, out bool interrupted)
        {
            interrupted = false;

            if (nomBodies.Count > 0)
            {
                // Find and add new nominal body problem areas.
                RemoveProblemAreas<INominalBody>(base.Window, problemAreas, new Predicate<INominalBody>(nomBodies.Contains));
                RemoveProblemAreas<INominalBody>(base.Window, infoProblemAreas, new Predicate<INominalBody>(nomBodies.Contains));
                ICollection<IProblemArea> newProblemAreas = FindProblemAreas(nomBodies, out interrupted, out truncated);

                foreach (IProblemArea problemArea in newProblemAreas)
                {
                    if (problemArea.IsInformational)
                    {
                        infoProblemAreas.Add(problemArea);
                    }
                    else
                    {
                        problemAreas.Add(problemArea);
                    }
                }

                // Restore excluded problem areas.
                RestoreExcludedProblemAreas(excludedProblemAreas);
            }

            // Disambiguate sketch actions.
            if (sketches.Count > 0)
            {
                // Find and add new sketch problem areas.
                ICollection<IProblemArea> newProblemAreas;
                RemoveProblemAreas<ISketchCurveContainer>(base.Window, problemAreas, new Predicate<ISketchCurveContainer>(sketches.Contains));
                RemoveProblemAreas<ISketchCurveContainer>(base.Window, infoProblemAreas, new Predicate<ISketchCurveContainer>(sketches.Contains));

                bool interrupted2;
                bool truncated2;
                newProblemAreas = FindProblemAreas(sketches, nomBodies, out interrupted2, out truncated2);
                interrupted |= interrupted2;
                truncated |= truncated2;
                foreach (IProblemArea problemArea in newProblemAreas)
                {
                    if (problemArea.IsInformational)
                    {
                        infoProblemAreas.Add(problemArea);
                    }
                    else
                    {
                        problemAreas.Add(problemArea);
                    }
                }

                // Restore excluded problem areas.
                RestoreExcludedProblemAreas(excludedProblemAreas);
            }
        }

        /// <summary>
        /// Areas tied to any changed body or sketch are removed from both lists, and then a single
        /// call to the sketch-and-body finder supplies their replacements.
        /// </summary>
        private void UpdateNominalBodiesAndSketchesTogether(ICollection<INominalBody> nomBodies, ICollection<ISketchCurveContainer> sketches, ICollection<IMesh> meshes, ICollection<ICollection<IEvaluation>> excludedProblemAreas, out bool interrupted)
        {
            interrupted = false;
            if (nomBodies.Count > 0 || sketches.Count > 0)
            {
                // Find and add new nominal body problem areas.
                RemoveProblemAreas<INominalBody>(base.Window, problemAreas, new Predicate<INominalBody>(nomBodies.Contains));
                RemoveProblemAreas<INominalBody>(base.Window, infoProblemAreas, new Predicate<INominalBody>(nomBodies.Contains));
                RemoveProblemAreas<ISketchCurveContainer>(base.Window, problemAreas, new Predicate<ISketchCurveContainer>(sketches.Contains));
                RemoveProblemAreas<ISketchCurveContainer>(base.Window, infoProblemAreas, new Predicate<ISketchCurveContainer>(sketches.Contains));

                ICollection<IProblemArea> newProblemAreas;

                bool interrupted2;
                bool truncated2;
                newProblemAreas = FindProblemAreas(sketches, nomBodies, out interrupted2, out truncated2);
                interrupted |= interrupted2;
                truncated |= truncated2;

                foreach (IProblemArea problemArea in newProblemAreas)
                {
                    if (problemArea.IsInformational)
                    {
                        infoProblemAreas.Add(problemArea);
                    }
                    else
                    {
                        problemAreas.Add(problemArea);
                    }
                }

                // Restore excluded problem areas.
                RestoreExcludedProblemAreas(excludedProblemAreas);
            }
        }
        /// <summary>
        /// Removes every area that is no longer alive, or that has at least one affected object of
        /// type T meeting the condition, from both the given list and the display. Removals go
        /// through the collection's modifier while the walk runs.
        /// </summary>
        protected void RemoveProblemAreas<T>(IInteractionWindow window, ICollection<IProblemArea> problemAreas, Predicate<T> removeCondition) where T : class, IEvaluation
        {
            using (CollectionModifier<IProblemArea> modifier = problemAreas.GetModifier())
                foreach (IProblemArea problemArea in Walk.Over(problemAreas))
                {
                    if (!problemArea.IsAlive)
                    {
                        RootProblemArea.Remove(problemArea);
                        modifier.Remove(problemArea);
                    }
                    else
                    {
                        foreach (T affectedObject in problemArea.GetAffectedObjects<T>())
                        {
                            if (removeCondition(affectedObject))
                            {
                                RootProblemArea.Remove(problemArea);
                                modifier.Remove(problemArea);
                                break;
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// Clears both lists and their display entries, and empties the state cache so the next
        /// scan covers every visible body. The selection set is not touched.
        /// </summary>
        protected void ClearProblemAreas()
        {
            foreach (var problemArea in problemAreas)
            {
                this.RootProblemArea.Remove(problemArea);
            }
            problemAreas.Clear();
            foreach (var problemArea in infoProblemAreas)
            {
                this.RootProblemArea.Remove(problemArea);
            }
            infoProblemAreas.Clear();
            updateStates.Clear();
        }

        #endregion

        /// <summary>
        /// When the pre-hint is null or empty, the post-hint is returned alone, with no leading
        /// space.
        /// </summary>
        public string Hint()
        {
            if (String.IsNullOrEmpty(PreHint()))
                return PostHint();
            return PreHint() + " " + PostHint();
        }

        /// <param name="sender"></param>
        /// <param name="eventArgs" />
        protected virtual void SessionUpdated(object sender, EventArgs eventArgs)
        {
            // Updates caused by our own command execution are handled there.
            if (executingCommand)
            {
                return;
            }

            bool purgeDeadProblemAreas = false;

            foreach (IProblemArea problemArea in problemAreas)
            {
                foreach (IEvaluation e in problemArea.Evals)
                {
                    if (e.IsDeleted)
                    {
                        purgeDeadProblemAreas = true;
                        break;
                    }
                }
            }

            // Refresh the current tool if any of the data the tool was checking has been deleted.
            if (purgeDeadProblemAreas)
            {
                UpdateProblemAreas(false);
            }            
        }

        /// <summary>
        /// Caches the current state of each live body referenced by an area in either list, if that
        /// body has no cached entry yet; existing entries are kept. ExecuteCommand calls it first,
        /// so the rescan after the command compares against the states from before the fix.
        /// </summary>
        protected void UpdateBodyStates()
        {
            foreach (var problemArea in ProblemAreas)
            {
                foreach (INominalBody nomBody in problemArea.GetAffectedObjects<INominalBody>())
                {
                    if (nomBody.IsAlive() && updateStates.ContainsKey(nomBody) == false)
                    {
                        updateStates[nomBody] = nomBody.UpdateState;
                    }
                }
            }
            foreach (var problemArea in InfoProblemAreas)
            {
                foreach (INominalBody nomBody in problemArea.GetAffectedObjects<INominalBody>())
                {
                    if (nomBody.IsAlive() && updateStates.ContainsKey(nomBody) == false)
                    {
                        updateStates[nomBody] = nomBody.UpdateState;
                    }
                }
            }
        }

        /// <param name="command"></param>
        /// <returns></returns>
        protected virtual bool ExecuteCommand(ICommand command)
        {
            UpdateBodyStates();

            HandlerUndoState oldState = GetState();
            using (new SetFlag(executingCommand, true, true))
            {
                return Session.Current.ExecuteCommandInStages(command, delegate
                {
                    bool needEscapeTimer = false;

                    // Determine whether the command was interrupted.
                    FixArrayCommand fixArrayCommand = command as FixArrayCommand;
                    // An interrupted FixArrayCommand ends the session's interruptible operation
                    // and starts the escape timer once the rescan has finished.
                    if (fixArrayCommand != null && fixArrayCommand.Status == FixArrayCommand.CommandStatus.Interrupted)
                    {
                        Session.Current.OnEndInterruptibleOperation(EventArgs.Empty);

                        // Start the escape timer.
                        needEscapeTimer = true;
                    }

                    // The last scan's truncation flag is passed as forceRebuild, so a truncated
                    // list is rebuilt from scratch and gets a status message.
                    UpdateProblemAreas(truncated);

                    // Start the escape timer if the command was interrupted.
                    if (needEscapeTimer)
                        StartEscapeTimer();

                    // Pairs the snapshot from before the command with the state after the rescan
                    // as one UI undo action.
                    UIStateChangeHelper.AddUIStateUndoAction(this, oldState, GetState());
                    return true;
                });
            }
        }

        /// <summary>
        /// The handler must be enabled, because the timer exists only then.
        /// </summary>
        protected void StartEscapeTimer()
        {
            allowToolCancel = false;
            escapeTimer.Start();
        }

        #region IControlProblemAreaSelection Members

        /// <summary>
        /// In fix mode excluded areas cannot be picked. In exclude mode any area can be picked, and
        /// in geometry mode none.
        /// </summary>
        public virtual bool CanSelect(IProblemArea problemArea)
        {
            if (problemArea == null)
            {
                return false;
            }

            switch (this.mode)
            {
                case SelectMode.FixProblems:
                    return !problemArea.IsExcluded;
                case SelectMode.ExcludeProblems:
                    return true;
                case SelectMode.SelectGeometry:
                    {
                        return false;
                    }
                default:
                    return false;
            }
        }

        public bool CanRender
        {
            get { return !executingCommand; }
        }

        public Flag ExecutingCommand
        {
            get { return executingCommand; }
        }
        #endregion // IControlProblemAreaSelection Members

        #region IClipViewHandler Members

        /// <summary>
        /// True only when all three hold: clip view is on, something is selected, and a frame was
        /// computed from a non-empty box.
        /// </summary>
        public bool IsClipViewSet
        {
            get
            {
                return this.clipView && this.selectedProblemAreas.Count > 0 && this.clipViewFrame != null;
            }
        }

        /// <summary>
        /// Places the frame at the centre of the union of the selected areas' zoom boxes, with X
        /// and Y axes, and sets the radius to half the box diameter. An empty selection or empty
        /// box leaves the frame null and the radius unchanged.
        /// </summary>
        private void UpdateClipViewData()
        {
            this.clipViewFrame = null;

            if (selectedProblemAreas.Count > 0)
            {
                // Initialize bounding box.
                Box boundingBox = Box.Empty;

                // Extend the bounding box to include each selected problem area.
                foreach (IProblemArea selectedProblemArea in this.selectedProblemAreas)
                {
                    boundingBox += selectedProblemArea.ZoomBoundingBox;
                }

                // Determine whether the bounding box is valid.
                if (!boundingBox.IsEmpty)
                {
                    this.clipViewFrame = new Frame(boundingBox.Center, Direction.DirX, Direction.DirY);
                    this.clipViewRadius = boundingBox.Diameter / 2.0;
                }
            }
        }

        public IFrame GetClipViewFrame()
        {
            return this.clipViewFrame;
        }

        /// <summary>
        /// The clip view radius as stored, without the pixel-size adjustment.
        /// </summary>
        public double GetClipViewRadius()
        {
            return GetClipViewRadius(false);
        }

        /// <summary>
        /// With adjust, four pixels of the active view are added, and the result is raised to at
        /// least MinSphereRadiusPixels pixels. For example, a radius of 1.0 with a pixel size of
        /// 0.01 gives 1.04 before the minimum check.
        /// </summary>
        public double GetClipViewRadius(bool adjust)
        {
            double clipViewRadius = this.clipViewRadius;

            if (adjust)
            {
                // Handle pixel size.
                double pixelSize = base.Window.ActiveView.PixelSize;
                clipViewRadius += pixelSize * 4.0;
                double minClipViewRadius = pixelSize * SphereProblemAreaHelper.MinSphereRadiusPixels;

                if (clipViewRadius < minClipViewRadius)
                {
                    clipViewRadius = minClipViewRadius;
                }
            }

            return clipViewRadius;
        }
        #endregion // IClipViewHandler Members

        /// <summary>
        /// Adds to the fixable list only; the area is not added to the root display object here.
        /// </summary>
        protected void AddProblemArea(IProblemArea problemArea)
        {
            problemAreas.Add(problemArea);
        }

        #region IBaseFixHandlerUnitTest Methods
        /// <summary>
        /// Test entry point that runs Initialize and returns the fixable areas as the base
        /// interface.
        /// </summary>
        public ICollection<IProblemAreaBase> InitializeHandler()
        {
            Initialize();
            return ProblemAreas.Select<IProblemArea, IProblemAreaBase>((problemArea) => { return problemArea; }).ToList();
        }

        public ICollection<IProblemAreaBase> FindProblemAreaBase(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            return FindProblemAreas(nomBodies, out interrupted, out truncated).Select<IProblemArea, IProblemAreaBase>((problemArea) => { return problemArea; }).ToList();
        }

        public ICollection<IProblemAreaBase> FindProblemAreaBase(ICollection<ISketchCurveContainer> sketches, ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            return FindProblemAreas(sketches, nomBodies, out interrupted, out truncated).Select<IProblemArea, IProblemAreaBase>((problemArea) => { return problemArea; }).ToList();
        }

        /// <summary>
        /// Test entry point that casts each item to IProblemArea and fixes the list as a pass that
        /// is not driven by the selection, so FixWrapper builds the command.
        /// </summary>
        public void Fix(ICollection<IProblemAreaBase> problemAreasBase)
        {
            FixProblems(problemAreasBase.Select(problemAreaBase => problemAreaBase as IProblemArea).ToList(), false);
        }
        #endregion

        public enum FixModeType
        {
            Unknown,
            Complete,
            SpecificSelection
        }
        /// <summary>
        /// The alias members share values with FixProblems and ExcludeProblems, so every switch
        /// over the mode treats them the same way.
        /// </summary>
        public enum SelectMode
        {
            FixProblems = 0,	// Fixing actual problems
            ExcludeProblems,    // Toggle exclusion on problem areas
            SelectGeometry,		// Selecting geometry bodies or entities to pull into the find fix context
            // The fix handlers' spellings: Home and SelectProblem are the problem mode (fixing problems),
            // ProblemSelect the picking of problem areas to toggle their exclusion.
            Home = FixProblems,
            SelectProblem = FixProblems,
            ProblemSelect = ExcludeProblems
        }

        /// <summary>
        /// Chooses the scan scope used by the PrepareToUpdate methods when ToolScope is null.
        /// </summary>
        public enum WorkingField
        {
            CurrentPart = 0,
            RootPart,
            Selection
        }

        /// <summary>
        /// Undo snapshot of the two lists, holding clones rather than the live areas.
        /// </summary>
        public class HandlerUndoState : IUIState
        {
            private ICollection<IProblemArea> problemAreas;
            internal ICollection<IProblemArea> ProblemAreas
            {
                get
                {
                    return problemAreas;
                }
                set
                {
                    // Each fixable clone keeps the original's exclusion flag, and clones that are
                    // UIObjects are disabled.
                    problemAreas = new List<IProblemArea>(value.Count);
                    foreach (var problemArea in value)
                    {
                        IProblemArea clonedProblemArea = problemArea.Clone();
                        clonedProblemArea.IsExcluded = problemArea.IsExcluded;
                        problemAreas.Add(clonedProblemArea);
                        if (clonedProblemArea is UIObject)
                            (clonedProblemArea as UIObject).IsEnabled = false;
                    }
                }
            }
            private List<IProblemArea> infoProblemAreas = new List<IProblemArea>(); 
            internal ICollection<IProblemArea> InfoProblemAreas
            {
                get
                {
                    return infoProblemAreas;
                }
                set
                {
                    // Informational clones do not get the exclusion flag copied and are not
                    // disabled.
                    infoProblemAreas = new List<IProblemArea>(value.Count);
                    foreach (var problemArea in value)
                    {
                        infoProblemAreas.Add(problemArea.Clone());
                    }
                }
            }

            public string Name
            {
                get { return "BaseFixHandler"; }
            }
        }

        /// <summary>
        /// Unordered pair in which (A,B) equals (B,A). FixProblems uses it with List.Contains so
        /// that each merge pair is recorded once.
        /// </summary>
        private class ProblemAreaPair : IEquatable<ProblemAreaPair>
        {
            public IProblemArea P1;
            public IProblemArea P2;

            public bool Equals(ProblemAreaPair other)
            {
                return (P1 == other.P1 && P2 == other.P2) || (P1 == other.P2 && P2 == other.P1);
            }

            public override bool Equals(object obj)
            {
                if (obj.GetType() != this.GetType())
                    return false;

                return Equals((ProblemAreaPair)obj);
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    return ((P1 != null ? P1.GetHashCode() : 0) * 397) ^ (P2 != null ? P2.GetHashCode() : 0);
                }
            }

            public ProblemAreaPair(IProblemArea otherArea, IProblemArea problemArea)
            {
                this.P1 = otherArea;
                this.P2 = problemArea;
            }
        }
    }
}
