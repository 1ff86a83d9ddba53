/*
 * Tracks, for one model-space root part shown on a drawing sheet, four linked values: the current
 * part in paper space, its model-space counterpart, the instance path from the sheet down to it,
 * and the paper-space occurrence of the root part along that path. The values are filled lazily by
 * CheckInitializeCurrentPartContext and afterwards change together only in SetCurrentPartData,
 * which records an undo action and raises CurrentPartChanged. Public setters forward to the master
 * DrawingSheetContext, which is expected to call back into the internal Do... methods. Session
 * update events mark the state stale and then repair it when the current part is deleted, moves to
 * another sheet or sits in a blanked view, and most getters call CheckUpdate first so callers read
 * repaired state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Sheet, Window, the base Master and IsDisposed come from the base class chain; every
    /// interface listed here is served by the one set of current-part fields below.
    /// </summary>
    internal sealed class DrawingSheetDesignContext : DrawingSheetContextBase, IPaperSpaceDrawingSheetDesignContext, IDrawingSheetDesignContext,
        IDesignContext, IInteractionContext, IHasPresentation, INominalBodyCreationContext, IHasVisualOverrideProvider, IHasSelection, IHasUnits,
        IDisposable, IHasPaperSpaceCurrentPart, IContextWithinDrawingSheet, IDebugPrint, IDebugToString
    {
        /// <summary>
        /// Becomes true only once the fields have been derived from a live sheet; it stays false
        /// while the sheet is missing or deleted, so initialization is retried on every later
        /// CheckUpdate.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Set by the session pre-update handler and cleared by ForceUpdate, so the repair runs
        /// once on the next CheckUpdate even if the updated handler has not fired yet.
        /// </summary>
        private bool updatePending;

        /// <summary>
        /// Fixed at construction; it is the key used to match views on the sheet, to test
        /// membership, to find this context again for undo and to build Key.
        /// </summary>
        private readonly IPart modelSpaceRootPart;
        private IPart paperSpaceRootPart;
        private IPart paperSpaceCurrentPart;
        private IPart modelSpaceCurrentPart;
        /// <summary>
        /// Instances from the sheet down to the current part as produced by
        /// DrawingViewHelper.ConvertToModelSpace; when non-empty its first element is treated as
        /// the drawing view.
        /// </summary>
        private IList<IInstance> currentPartInstancePath;

        /// <summary>
        /// Created on first read of ModelSpaceDesignContext and disposed in Dispose.
        /// </summary>
        private ModelSpaceDrawingSheetDesignContext modelSpaceDesignContext;
        /// <summary>
        /// Writes the standard properties, then the instance path, then the nested model-space
        /// context dump only if that context has been created.
        /// </summary>
        protected override void DebugDumpAppend(StringBuilder sb, string prefix)
        {
            DrawingSheetContextHelper.DebugDumpAppendStandardProperties(this, sb, prefix);

            sb.AppendLine();
            sb.Append(prefix);
            sb.Append("currentPartInstancePath=");
            sb.Append(StringHelper.SafeToString(StringHelper.CreateList(currentPartInstancePath)));

            if (modelSpaceDesignContext != null)
            {
                sb.AppendLine();
                modelSpaceDesignContext.DebugDump(sb, "modelSpaceDesignContext: ", prefix);
            }
        }

        /// <summary>
        /// Order matters: initialization must run before a pending repair, because the repair reads
        /// the fields that initialization fills.
        /// </summary>
        public override void CheckUpdate()
        {
            base.CheckUpdate();
            CheckInitializeCurrentPartContext();
            if (updatePending)
            {
                ForceUpdate();
            }
        }

        /// <summary>
        /// Clearing the flag before repairing means any CheckUpdate reached during the repair finds
        /// nothing pending and does not start it again.
        /// </summary>
        private void ForceUpdate()
        {
            this.updatePending = false;
            HandleDeletedCurrentPart();
        }

        /// <summary>
        /// Derives all four fields from the sheet's default view of the model root; the method is
        /// idempotent once it has succeeded.
        /// </summary>
        private void CheckInitializeCurrentPartContext()
        {
            if (isInitialized)
            {
                return;
            }
            // When the sheet is absent the fields stay null and isInitialized stays false.
            if (Sheet == null || Sheet.IsDeleted)
            {
                Debug.Assert(UndoManagerBase.Instance.IsRolling);
                return; //Create when sheet got deleted. Happens while (deleting) and undoing deleting drawing sheet
            }

            // This is null when no view on the sheet shows the model root.
            paperSpaceCurrentPart = GetDefaultCurrentPart();
            modelSpaceCurrentPart = DrawingViewHelper.ConvertToModelSpace(paperSpaceCurrentPart, out currentPartInstancePath);
            // The paper-space root is the model root reached through the same path, so it lies in
            // the same view as the current part.
            paperSpaceRootPart = Occurrence.GetEquivalentOccurrence<IPart, IInstance>(currentPartInstancePath, modelSpaceRootPart);
            isInitialized = true;
        }

        /// <summary>
        /// Initializes at once when the sheet exists, then subscribes to session updates: the
        /// pre-update handler only marks the state stale, and the updated handler repairs it. Both
        /// handlers return early once the context is disposed.
        /// </summary>
        public DrawingSheetDesignContext(DrawingSheetContext master, IPart modelSpaceRootPart) : base(master)
        {
            this.modelSpaceRootPart = modelSpaceRootPart;
            CheckInitializeCurrentPartContext();

            Session.Current.HandlePreUpdated(this, (a, b) =>
            {
                if (this.IsDisposed)
                {
                    return;
                }
                this.updatePending = true;
            });
            Session.Current.HandleUpdated(this, (a, b) =>
            {
                if (this.IsDisposed)
                {
                    return;
                }
                ForceUpdate();
            });
        }

        /// <summary>
        /// Hides the base Master with the concrete type so the setters below can reach its typed
        /// current-part properties.
        /// </summary>
        public new DrawingSheetContext Master
        {
            get { return (DrawingSheetContext)base.Master; }
        }

        /// <summary>
        /// Returns true only when the sheet is alive and the current part is deleted or belongs to
        /// a different sheet. A null part, a missing or deleted sheet, or a part for which no sheet
        /// can be found all keep the current part.
        /// </summary>
        private static bool NeedReplacementPaperSpaceCurrentPart(IDrawingSheet sheet, IPart paperSpaceCurrentPart)
        {
            if (paperSpaceCurrentPart == null)
            {
                return false;
            }
            if (sheet == null || sheet.IsDeleted)
            {
                return false;
            }
            if (paperSpaceCurrentPart.IsDeleted)
            {
                return true; //sheet is not deleted, paperSpaceCurrentPart is - have to replace it.
            }
            IDrawingSheet currentPartSheet;
            if (DrawingSheetHelper.TryGetSheet(paperSpaceCurrentPart, out currentPartSheet) && currentPartSheet != sheet)
            {
                return true; //sheet is not deleted, paperSpaceCurrentPart is from another sheet - have to replace it.
            }
            return false;
        }

        /// <summary>
        /// Repairs the current part after a session update. A replacement first maps the same
        /// model-space part into the sheet's view of the model root. If that model part is deleted
        /// but the stored path still lies wholly on this sheet, the replacement falls back to the
        /// root part of the path's first view. Otherwise the default current part is used. A second
        /// step then moves the current part to a visible view when its own view is blanked.
        /// </summary>
        private void HandleDeletedCurrentPart()
        {
            CheckInitializeCurrentPartContext();
            if (paperSpaceCurrentPart == null)
            {
                return; //no current part yet.
            }
            IDrawingSheet sheet = Sheet;
            if (sheet.IsDeleted)
            {
                return; //nothing to be done - context got invalid. Happens while (deleting) and undoing deleting drawing sheet
            }

            if (NeedReplacementPaperSpaceCurrentPart(sheet, paperSpaceCurrentPart))
            {
                IPart replacement = null;
                // Case one: the model-space part still exists, so it is mapped into whichever view
                // on this sheet shows the model root.
                if (modelSpaceCurrentPart != null && !modelSpaceCurrentPart.IsDeleted)
                {
                    IDrawingView view;
                    if (DrawingSheetHelper.TryFindViewOfModel(Sheet, modelSpaceRootPart, out view))
                    {
                        replacement = view.GetOccurrence(modelSpaceCurrentPart);
                    }
                }
                else if (modelSpaceCurrentPart != null && modelSpaceCurrentPart.IsDeleted
                  && currentPartInstancePath != null && currentPartInstancePath.Count > 0)
                {
                    // Case two applies only when no instance on the stored path is deleted or lies
                    // on another sheet.
                    if (!DrawingViewHelper.AnyDeletedOrOnAnotherSheet(currentPartInstancePath, sheet))
                    {
                        //probably view was unblanked and path is not updated because it is for undone pasting of view.
                        IDrawingView view = currentPartInstancePath[0] as IDrawingView; //path is not updated but first element is a view for sure if path is not empty.
                        if (view != null)
                        {
                            replacement = view.RootPart; //replacemnt will be replaced with related occurrence in paper space below.
                        }
                    }
                }
                if (replacement == null)
                {
                    replacement = GetDefaultCurrentPart(); //get default if rollback fails.
                }
                // Assigning through CurrentPart goes through the master rather than writing the
                // fields here, so all four fields and the undo record change together.
                this.CurrentPart = replacement;
            }
            // This check runs even when no replacement was needed, so a part that is still valid
            // but sits in a blanked view is moved as well.
            IDrawingView currentView = DrawingSheetHelper.TryGetViewOfOccurrence(paperSpaceCurrentPart, true);
            if (!AppearanceHelper.IsVisible(currentView, sheet)) //case when current view is blanked. Not when view is not in an active path.
            {
                IDrawingView viewVisible;
                // The switch happens only when the sheet's view of the model root is itself
                // visible; otherwise the current part stays in the blanked view.
                if (DrawingSheetHelper.TryFindViewOfModel(Sheet, modelSpaceRootPart, out viewVisible) && AppearanceHelper.IsVisible(viewVisible, sheet))
                {
                    this.CurrentPart = viewVisible.GetOccurrence(modelSpaceCurrentPart);
                }
            }
        }

        /// <summary>
        /// Walks visible views first and blanked ones after, returning the source occurrence of the
        /// first view whose root part master is the model root, or null when none matches. Needs a
        /// non-null Sheet.
        /// </summary>
        private IPart GetDefaultCurrentPart()
        {
            foreach (IDrawingView view in Sheet.VisibleThenBlankedViews)
            {
                if (view.RootPartMaster == ModelSpaceRootPart)
                {
                    return view.SourceOccurrence;
                }
            }
            return null;
        }

        /// <summary>
        /// On an explicit dispose outside undo rolling, it records an action whose old state is the
        /// current fields and whose new state is all null. Undoing it restores the current part,
        /// and its redo action has a null old part and so does nothing. The nested model-space
        /// context is disposed next, and the base dispose runs even if these steps throw.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (!UndoManagerBase.Instance.IsRolling)
                    {
                        Session.Current.AddUndoAction(new UndoCurrentPart(Window.Id, Sheet, modelSpaceRootPart,
                          paperSpaceCurrentPart, modelSpaceCurrentPart, paperSpaceRootPart, currentPartInstancePath, null, null, null, null),
                          UndoActionType.Begin); //Undo/redo
                    }
                    if (modelSpaceDesignContext != null)
                    {
                        Disposable.DisposeIfPossible(modelSpaceDesignContext);
                        modelSpaceDesignContext = null;
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Accepts the root part itself and any evaluation in the paper space of the model root,
        /// returning it unchanged; anything else yields default, with a debug assertion unless
        /// asserting is off or undo is rolling.
        /// </summary>
        protected override TEvaluation ConvertFromSource<TEvaluation>(TEvaluation eval, bool assertOnInvalid)
        {
            if (eval == RootPart)
            {
                return eval;
            }
            if (!DrawingSheetContextHelper.IsInPaperSpaceOfRootPartMaster(eval, ModelSpaceRootPart))
            {
                DebugAssertIfNot(!assertOnInvalid || UndoManagerBase.Instance.IsRolling); //eg. moving an eval between child sheets
                return default(TEvaluation);
            }
            return eval;
        }

        /// <summary>
        /// Applies the same test as ConvertFromSource, so accepted evaluations pass through
        /// unchanged in either direction.
        /// </summary>
        protected override TEvaluation ConvertToSource<TEvaluation>(TEvaluation eval, bool assertOnInvalid)
        {
            if (eval == RootPart)
            {
                return eval;
            }
            if (!DrawingSheetContextHelper.IsInPaperSpaceOfRootPartMaster(eval, ModelSpaceRootPart))
            {
                DebugAssertIfNot(!assertOnInvalid || UndoManagerBase.Instance.IsRolling); //eg. moving an eval between child sheets
                return default(TEvaluation);
            }
            return eval;
        }

        #region Model space part

        public IPart ModelSpaceRootPart
        {
            get { return modelSpaceRootPart; }
        }

        /// <summary>
        /// The getter refreshes before reading; the setter ignores null and forwards any other
        /// value to the master.
        /// </summary>
        public IPart ModelSpaceCurrentPart
        {
            get
            {
                CheckUpdate();
                return modelSpaceCurrentPart;
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                Master.ModelSpaceCurrentPart = value;
            }
        }

        /// <summary>
        /// Keeps the current view: the new model-space part is mapped through the existing instance
        /// path into paper space and becomes the current part. This happens only if the part
        /// belongs to this context's model root. With no path, or with a part from another root,
        /// nothing changes.
        /// </summary>
        internal void DoSetModelSpaceCurrentPart(IPart value)
        {
            if (value == null)
            {
                return; //no-op
            }
            CheckUpdate();
            IList<IInstance> path = this.CurrentPartInstancePath;
            if (path == null || path.Count < 1)
            {
                return; //not full sheet with top part view?
            }
            if (DrawingSheetContextHelper.GetModelSpaceRootPart(value) == modelSpaceRootPart) //changes view, but not root part.
            {
                IPart newCurrentOccurrence = Occurrence.GetEquivalentOccurrence(path, value);
                CurrentPart = newCurrentOccurrence;
            }
        }

        /// <summary>
        /// Refreshes, then compares the part's model-space root with this context's root; a part
        /// under any other root returns false.
        /// </summary>
        public Boolean BelongsToContext(IPart part)
        {
            CheckUpdate();
            return DrawingSheetContextHelper.GetModelSpaceRootPart(part) == modelSpaceRootPart;
        }
        #endregion

        #region Paper space part
        public IPart PaperSpaceRootPart
        {
            get
            {
                CheckUpdate();
                return this.paperSpaceRootPart;
            }
        }

        /// <summary>
        /// Reads the same value as CurrentPart; setting forwards to the master.
        /// </summary>
        public IPart PaperSpaceCurrentPart
        {
            get { return CurrentPart; }
            set { Master.PaperSpaceCurrentPart = value; }
        }

        /// <summary>
        /// Does nothing when the value is unchanged. Otherwise it converts the value to model
        /// space, which also yields its instance path. The result is applied only when its model
        /// root matches this context's, and a part from another root is ignored without error.
        /// </summary>
        internal void DoSetPaperSpaceCurrentPart(IPart value)
        {
            //this is an internal api, and should only get called from master via Set CurrentPart
            if (value != paperSpaceCurrentPart)
            {
                IPart newPaperSpaceCurrentPart = value;
                IList<IInstance> path;
                IPart modelSpacePart = DrawingViewHelper.ConvertToModelSpace(newPaperSpaceCurrentPart, out path);
                if (DrawingSheetContextHelper.GetModelSpaceRootPart(newPaperSpaceCurrentPart) == modelSpaceRootPart)
                {
                    IPart newRoot = Occurrence.GetEquivalentOccurrence<IPart, IInstance>(path, modelSpaceRootPart); //This part has the same orientation/location as root part in model space when element is deep in the paper view. (not same as old implementation)

                    SetCurrentPartData(newPaperSpaceCurrentPart, modelSpacePart, newRoot, path);
                }
            }
        }

        public IList<IInstance> CurrentPartInstancePath
        {
            get
            {
                CheckUpdate();
                return currentPartInstancePath;
            }
            set
            {
                Master.CurrentPartInstancePath = value;
            }
        }

        /// <summary>
        /// Changes the view while keeping the model-space current part. The section path view of
        /// the new path must show this context's model root, and the current model-space part is
        /// then mapped along the new path. Null, empty or view-less paths are ignored.
        /// </summary>
        internal void DoSetCurrentPartInstancePath(IList<IInstance> value)
        {
            CheckUpdate();
            if (value == null || value.Count < 1)
            {
                return; //no-op
            }
            IDrawingView sectionPathView = DrawingSheetContextHelper.GetSectionPathView(value);
            if (sectionPathView == null)
            {
                return; //not full sheet with top part view?
            }
            if (sectionPathView.RootPartMaster == modelSpaceRootPart)
            {
                IPart newCurrentOccurrence = Occurrence.GetEquivalentOccurrence<IPart, IInstance>(value, modelSpaceCurrentPart);
                CurrentPart = newCurrentOccurrence;
            }
        }
        #endregion

        /// <summary>
        /// Derived afresh from the refreshed instance path on each read.
        /// </summary>
        public IDrawingView SectionPathView
        {
            get { return DrawingSheetContextHelper.GetSectionPathView(CurrentPartInstancePath); }
        }

        /// <summary>
        /// Reads the root from the current part without refreshing, so update and assertion code
        /// can use it without re-entering CheckUpdate; null when there is no current part.
        /// </summary>
        private IPart UpdatedRootPart
        {
            get
            {
                if (paperSpaceCurrentPart == null)
                {
                    return null;
                }
                return DrawingSheetContextHelper.GetPaperSpaceRootPart(paperSpaceCurrentPart);
            }
        }

        public IPart RootPart
        {
            get
            {
                CheckUpdate();
                return UpdatedRootPart;
            }
        }

        /// <summary>
        /// The getter refreshes; the setter forwards to the master, which is expected to call
        /// DoSetPaperSpaceCurrentPart.
        /// </summary>
        public IPart CurrentPart
        {
            get
            {
                CheckUpdate();
                return paperSpaceCurrentPart;
            }
            set
            {
                Master.PaperSpaceCurrentPart = value;
            }
        }

        [Conditional("DEBUG")]
        private void AssertCurrentPartBelongsToRootPartMaster()
        {
            if (UndoManagerBase.Instance.IsRolling)
            {
                return;
            }
            IPart rootPart = UpdatedRootPart;
            if (rootPart == null || rootPart.IsDeleted)
            {
                return;
            }
            Occurrence.GetMaster(rootPart);
        }

        /// <summary>
        /// The only place where the four current-part fields change. Outside undo rolling, and
        /// unless an action is already being recorded, it first records an action holding both the
        /// old and new values. It then assigns all fields, runs the debug check and raises
        /// CurrentPartChanged with the old and new paper-space parts. Undo Apply calls this while
        /// rolling, so undoing records no new action.
        /// </summary>
        private void SetCurrentPartData(IPart currentPart, IPart currentPartInModelSpace, IPart newPaperSpaceRootPart, IList<IInstance> paperSpacePath)
        {
            if (!UndoManagerBase.Instance.IsRolling && !settingUpUndo) //Undo/redo
            {
                // The flag is held while the action is added, so a re-entrant call made during
                // that time records nothing.
                using (new SetFlag(settingUpUndo, true))
                {
                    Session.Current.AddUndoAction(new UndoCurrentPart(Window.Id, Sheet, modelSpaceRootPart,
                      paperSpaceCurrentPart, modelSpaceCurrentPart, paperSpaceRootPart, currentPartInstancePath, currentPart,
                      currentPartInModelSpace, newPaperSpaceRootPart, paperSpacePath), UndoActionType.Begin);
                }
            }

            // Captures the old part before the fields are overwritten.
            var e = new ValueChangedEventArgs<IPart>(this.paperSpaceCurrentPart, currentPart);
            this.paperSpaceCurrentPart = currentPart;
            this.modelSpaceCurrentPart = currentPartInModelSpace;
            this.currentPartInstancePath = paperSpacePath;
            this.paperSpaceRootPart = newPaperSpaceRootPart;
            AssertValidCurrentPart(currentPart, currentPartInModelSpace, paperSpacePath);
            OnCurrentPartChanged(e);
        }

        /// <summary>
        /// Debug-only and skipped while rolling or for null or deleted parts; the check relies on
        /// GetSectionPathView asserting on an invalid path.
        /// </summary>
        [Conditional("DEBUG")]
        private void AssertValidCurrentPart(IPart currentPart, IPart currentPartInModelSpace, IList<IInstance> paperSpacePath)
        {
            if (UndoManagerBase.Instance.IsRolling)
            {
                return;
            }
            if (currentPart == null || currentPart.IsDeleted)
            {
                return;
            }
            DrawingSheetContextHelper.GetSectionPathView(paperSpacePath); //assert on invalid is within
        }

        #region PartContext Events

        public event EventHandler<ValueChangedEventArgs<IPart>> CurrentPartChanged;

        private void OnCurrentPartChanged(ValueChangedEventArgs<IPart> e)
        {
            if (CurrentPartChanged != null)
                CurrentPartChanged(this, e);
        }
        #endregion

        /// <summary>
        /// Uses the model-space current part, falling back to the model root when there is none,
        /// and returns that part's master.
        /// </summary>
        public IPart MasterPart
        {
            get
            {
                CheckUpdate();
                IPart current = ModelSpaceCurrentPart;
                if (current == null)
                {
                    current = ModelSpaceRootPart;
                }
                Debug.Assert(current != null);
                return Occurrence.GetMaster(current);
            }
        }

        public override IEvalSpace Object
        {
            //I think either RootPart or RootPartMaster works, but this just felt like the right one to have.
            get
            {
                return PaperSpaceRootPart;
            }
        }

        /// <summary>
        /// Created on first access with this context passed in, and kept until Dispose.
        /// </summary>
        public IModelSpaceDesignContext ModelSpaceDesignContext
        {
            get
            {
                if (modelSpaceDesignContext == null)
                {
                    this.modelSpaceDesignContext = new ModelSpaceDrawingSheetDesignContext(this);
                }
                return modelSpaceDesignContext;
            }
        }

        /// <summary>
        /// Lazily yields this context and then its model-space context, each only if it is of the
        /// requested type. As with any iterator, the refresh runs when enumeration starts, not when
        /// the method is called.
        /// </summary>
        public override IEnumerable<TInteractionContext> WalkContexts<TInteractionContext>()
        {
            CheckUpdate();
            {
                TInteractionContext toReport = this as TInteractionContext;
                if (toReport != null)
                {
                    yield return toReport;
                }
            }
            {
                TInteractionContext toReport = this.ModelSpaceDesignContext as TInteractionContext;
                if (toReport != null)
                {
                    yield return toReport;
                }
            }
        }

        /// <summary>
        /// Paper-space coordinates serve directly as window and context coordinates, so both
        /// transforms are identity.
        /// </summary>
        public override Matrix TransformToWindow
        {
            get { return Matrix.Identity; }
        }

        public override Matrix TransformToContext
        {
            get { return Matrix.Identity; }
        }

        /// <summary>
        /// Returns a plane only while the window shows a section and sketches on a part, and only
        /// when the section site's submodel is this context's model root. In that case the section
        /// plane is moved onto the sheet by the transform of the sketching context's section path
        /// view; in every other case the result is null.
        /// </summary>
        public override IPlane SketchingPlane
        {
            get
            {
                IDrawingSheetDesignContext current;
                if (!Window.ShowSection || !Window.IsSketchingOnPart(out current))
                {
                    return null;
                }
                IEvaluation sketchingSite;
                IPlane sectionPlane;
                Matrix sectionPlaneFromLocal;
                IPart submodel;
                if (!Window.TryGetSectionSiteInSectionSpace(out sketchingSite, out sectionPlane, out sectionPlaneFromLocal, out submodel))
                {
                    return null;
                }

                if (submodel == modelSpaceRootPart)
                {
                    return sectionPlane.CreateTransformedCopy(current.SectionPathView.TransformToSheet);
                }
                return null;
            }
        }

        public override IGraphics ActiveGraphics
        {
            get
            {
                // Do not return Window.FindGraphics(SketchingPlane, this),
                // since DrawingWindow can override this context, and depends on ActiveGraphics having a regular (2D) value.
                return Window.ActiveView;
            }
        }

        public override RenderingMode EffectiveRenderingMode
        {
            get { return ModelSpaceDesignContext.EffectiveRenderingMode; }
        }

        /// <summary>
        /// Picks a section sketch when the active tool's create-layout setting is true and a plain
        /// sketch when it is false or unset. It then demands the container on the current part with
        /// the active datum converted into this context and the sketching plane.
        /// </summary>
        public override ISketchCurveContainer DemandSketch()
        {
            SketchCurveContainerType type = Window.ActiveTool.CreateLayout.GetValueOrDefault() ? SketchCurveContainerType.SectionSketch : SketchCurveContainerType.Sketch;
            return SketchHelper.DemandSketchCurveContainer(CurrentPart, ConvertToContext(Window.ActiveDatumForSketching), type, SketchingPlane);
        }

        public override ISketchCurveContainer DemandSketch(bool layoutCurve)
        {
            var type = layoutCurve ? SketchCurveContainerType.SectionSketch : SketchCurveContainerType.Sketch;
            return SketchHelper.DemandSketchCurveContainer(CurrentPart, ConvertToContext(Window.ActiveDatumForSketching), type, SketchingPlane);
        }

        /// <summary>
        /// When ignoreActiveDatum is true, no datum is passed instead of the converted active
        /// datum.
        /// </summary>
        public override ISketchCurveContainer DemandSketch(SketchCurveContainerType type, bool ignoreActiveDatum)
        {
            return SketchHelper.DemandSketchCurveContainer(CurrentPart, ignoreActiveDatum ? null : ConvertToContext(Window.ActiveDatumForSketching), type, SketchingPlane);
        }

        /// <summary>
        /// Same lookup as ActiveSketches but with an empty section-sketch list.
        /// </summary>
        internal protected override IEnumerable<ISketchCurveContainer> NonGeneratedActiveSketches
        {
            get { return SketchHelper.GetActivePartSketches(CurrentPart, Window.ActiveDatumForSketching, SketchingPlane, EmptyList<ISectionSketch>.Default); }
        }

        /// <summary>
        /// Includes the section sketches that lie under the current instance path.
        /// </summary>
        public override ICollection<ISketchCurveContainer> ActiveSketches
        {
            get { return SketchHelper.GetActivePartSketches(CurrentPart, Window.ActiveDatumForSketching, SketchingPlane, SectionSketches); }
        }

        private bool OldIsEvalInCorrectView(IEvaluation eval)
        {
            IList<IInstance> evalPath = Occurrence.GetPathToMaster(eval);
            if (evalPath.Count < currentPartInstancePath.Count)
            {
                return false;
            }
            for (int ii = 0; ii < currentPartInstancePath.Count; ii++)
            {
                if (evalPath[ii] != currentPartInstancePath[ii])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when the evaluation lies on or below the current instance path, meaning it is in
        /// the current view; this reads the field without refreshing.
        /// </summary>
        private bool IsEvalInCorrectView(IEvaluation eval)
        {
            return Occurrence.IsInOrUnderPathToMaster(eval, currentPartInstancePath);
        }

        /// <summary>
        /// Filters the window's section sketches to those under the current path, passes them
        /// through WalkFilterFromSource and copies the result into a new list on each read.
        /// </summary>
        public override IList<ISectionSketch> SectionSketches
        {
            get
            {
                return new List<ISectionSketch>(WalkFilterFromSource(Walk.Filter(Window.SectionSketches, IsEvalInCorrectView)));
            }
        }

        /// <summary>
        /// Appends the model root and current path to the base text; if building that part throws,
        /// the exception message is appended instead.
        /// </summary>
        public override string ToString()
        {
            string text = base.ToString();
            try
            {
                if (modelSpaceRootPart != null)
                {
                    text += ", RootPartMaster=" + modelSpaceRootPart + ", view= " + StringHelper.CreateList(currentPartInstancePath);
                }
            }
            catch (Exception e)
            {
                //probably design context is disposed, which happens for tools that create temporary DrawingWindow
                //to create paper space paths and parts, then dispose the window.
                text += " " + e.Message;
            }
            return text;
        }

        /// <summary>
        /// Identifies the context by window id, document runtime key, root part id and concrete
        /// type. A missing window gives id -1, and a missing root gives an empty document key and
        /// object id.
        /// </summary>
        public DrawingSheetContextKey Key
        {
            get
            {
                int windowId = Window == null ? -1 : Window.Id;
                IPart part = modelSpaceRootPart;
                return new DrawingSheetContextKey(windowId, part == null ? new RuntimeDocumentKey() : part.Context.Document.RuntimeKey, part == null ? ObjectId.Empty : part.Id, GetType());
            }
        }

        public override IInteractionContext Parent
        {
            get { return this.Master; }
        }

        public override bool CreateViewOnlyCurves
        {
            get { return Window.ActiveTool.CreateViewOnlyCurves; }
        }

        public override IDerivedValue CurrentDerivedValue
        {
            get
            {
                return Window.CurrentDerivedValue;
            }
            set
            {
                Window.CurrentDerivedValue = value;
            }
        }

        #region Undo/Redo
        /// <summary>
        /// Held while SetCurrentPartData adds an undo action.
        /// </summary>
        private readonly Flag settingUpUndo = false;

        /// <summary>
        /// Stores the context's state before and after a current-part change. Apply restores the
        /// old state after finding the live context again, and GetRedoAction builds the mirror
        /// action with old and new swapped. An action whose old current part is null does nothing
        /// and counts as undoable.
        /// </summary>
        private class UndoCurrentPart : IDeferrableUndoAction
        {
            private readonly int windowId;
            private readonly IDrawingSheet sheet;
            private readonly IPart rootPartInModelSpace;
            private readonly IPart oldCurrentPart;
            private readonly IPart oldModelSpaceCurrentPart;
            private readonly IPart oldPaperSpaceRootPart;
            private readonly IList<IInstance> oldPath;
            private readonly IPart newCurrentPart;
            private readonly IPart newModelSpaceCurrentPart;
            private readonly IPart newPaperSpaceRootPart;
            private readonly IList<IInstance> newPath;

            /// <summary>
            /// A null old current part means there is no state to restore; the dispose action's
            /// redo is one such case.
            /// </summary>
            private Boolean NeedToApply
            {
                get { return oldCurrentPart != null; }
            }

            public UndoCurrentPart(DrawingWindow window, DrawingSheetDesignContext contextToBackUp, IPart newCurrentPart, IPart newPaperSpaceRootPart, IPart newModelSpaceCurrentPart, IList<IInstance> newPath)
              : this(window.Id, contextToBackUp.Sheet, contextToBackUp.ModelSpaceRootPart, contextToBackUp.CurrentPart, contextToBackUp.modelSpaceCurrentPart,
              contextToBackUp.paperSpaceRootPart, contextToBackUp.CurrentPartInstancePath, newCurrentPart, newModelSpaceCurrentPart, newPaperSpaceRootPart, newPath)
            {
            }

            public UndoCurrentPart(int windowId,
              IDrawingSheet sheet, IPart rootPartInModelSpace,
              IPart oldCurrentPart,
              IPart oldModelSpaceCurrentPart,
              IPart oldPaperSpaceRootPart,
              IList<IInstance> oldPath,
              IPart newCurrentPart,
              IPart newModelSpaceCurrentPart,
              IPart newPaperSpaceRootPart,
              IList<IInstance> newPath)
            {
                this.windowId = windowId;
                this.sheet = sheet;
                this.rootPartInModelSpace = rootPartInModelSpace;
                this.oldCurrentPart = oldCurrentPart;
                this.oldModelSpaceCurrentPart = oldModelSpaceCurrentPart;
                this.oldPaperSpaceRootPart = oldPaperSpaceRootPart;
                this.oldPath = oldPath;
                this.newCurrentPart = newCurrentPart;
                this.newModelSpaceCurrentPart = newModelSpaceCurrentPart;
                this.newPaperSpaceRootPart = newPaperSpaceRootPart;
                this.newPath = newPath;
            }

            /// <summary>
            /// Looks the context up by window id and model root instead of keeping a reference. The
            /// lookup fails if the window is closed, has no sheet context, has no design context
            /// for the root, or holds one of another type.
            /// </summary>
            private Boolean TryGetContext(out DrawingWindow window, out DrawingSheetDesignContext context)
            {
                context = null;
                window = (DrawingWindow)GraphicsWindow.FromId(windowId); //returns null if window does not exist anymore (closed).
                if (window == null)
                {
                    return false;
                }
                IDrawingSheetContext sheetContext = window.SheetContext;
                if (sheetContext == null)
                {
                    return false;
                }

                IDesignContext designContext;
                if (!sheetContext.TryGetDesignContext(rootPartInModelSpace, out designContext))
                {
                    return false;
                }
                if ((context = designContext as DrawingSheetDesignContext) == null)
                {
                    return false;
                }
                return true;
            }

            public IUndoAction GetRedoAction()
            {
                // Swapping old and new makes applying the redo action reinstate the values this
                // action removed.
                return new UndoCurrentPart(windowId, sheet, rootPartInModelSpace, newCurrentPart, newModelSpaceCurrentPart, newPaperSpaceRootPart, newPath,
                      oldCurrentPart, oldModelSpaceCurrentPart, oldPaperSpaceRootPart, oldPath);
            }

            /// <summary>
            /// Restores the old values; if the context cannot be found, the action does nothing.
            /// </summary>
            public void Apply()
            {
                if (!NeedToApply)
                {
                    return;
                }
                DrawingSheetDesignContext context;
                DrawingWindow window;
                if (!TryGetContext(out window, out context))
                {
                    return;
                }

                context.SetCurrentPartData(oldCurrentPart, oldModelSpaceCurrentPart, oldPaperSpaceRootPart, oldPath);
            }

            /// <summary>
            /// Undoable when there is nothing to apply, or when the target context can still be
            /// found.
            /// </summary>
            public Boolean CanBeUndone
            {
                get
                {
                    if (!NeedToApply)
                    {
                        return true;
                    }
                    DrawingSheetDesignContext context;
                    DrawingWindow window;
                    return TryGetContext(out window, out context);
                }
            }


            public void HandleUndoFailure()
            {
            }
        }
        #endregion
    }
}
