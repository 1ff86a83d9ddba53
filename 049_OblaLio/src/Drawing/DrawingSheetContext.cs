/*
 * Keeps one design context for each distinct root part master shown by the sheet's views, and
 * works out which interaction context is active for a drawing window. Session pre-update
 * notifications set a pending flag, and update notifications run the sync directly. CheckUpdate,
 * called by most getters, also syncs when that flag is set or an undo roll is in progress, and an
 * in-update flag stops re-entry. Each sync disposes contexts whose part is no longer viewed,
 * creates missing ones (recording an undo action unless rolling) and picks a default active
 * context when one is needed. Queries for current part, sketches and rendering mode go to the
 * active design context and fall back to sheet-level values, while nested undo and redo actions
 * remove or recreate one design context by window id and part moniker.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.SessionCore;
using OblaLio.Sketch;
using OblaLio.UserInterface;

#endregion

namespace OblaLio.Drawing
{
    /// <summary>
    /// Root interaction context of a drawing window; it owns the design contexts keyed by root part
    /// master, an optional paper-space-only context and a watcher of the window's current part, and
    /// disposes all of them with itself.
    /// </summary>
    internal sealed class DrawingSheetContext :
        DrawingSheetContextBase,
        IDrawingSheetContext,
        IRootContext
    {
        /// <summary>
        /// Maps each root part master shown in the sheet's views to its design context; created in
        /// the constructor, kept in step by AddRemoveDesignContexts, and set to null on disposal.
        /// </summary>
        private Dictionary<IPart, DrawingSheetDesignContext> designContexts;
        /// <summary>
        /// Reentrancy guard: set while ForceUpdate runs, so a CheckUpdate reached during the sync
        /// returns without starting a second one.
        /// </summary>
        private readonly Flag inUpdate;
        /// <summary>
        /// Created on the first default-context setup and kept afterwards; it forwards current-part
        /// changes to CurrentPartChanged.
        /// </summary>
        private WatchWindowCurrentPart watchCurrentPart;
        /// <summary>
        /// Created on first use by PaperSpaceOnlyContextClass, so it stays null until something
        /// asks for it.
        /// </summary>
        private DrawingSheet2DOnlyContext sheetOnlyContext;
        /// <summary>
        /// Set by the constructor and by session pre-update notifications; cleared when a sync
        /// starts.
        /// </summary>
        private bool updatePending;
        /// <summary>
        /// False until the first sync has chosen a default active context; it forces that first
        /// choice even though the constructor already made this context active.
        /// </summary>
        private bool activeContextInitialized;

        #region Debug
        /// <summary>
        /// Writes the context count, then one labelled entry per design context, followed by the
        /// paper-space-only context if it exists, numbered by a shared running index; two design
        /// contexts plus the sheet-only one give labels [0], [1] and [2].
        /// </summary>
        protected override void DebugDumpAppend(StringBuilder sb, string prefix)
        {
            if (this.designContexts == null)
            {
                sb.AppendLine(" no design contexts: ");
                return;
            }
            sb.Append(" ");
            sb.Append(this.designContexts.Count.ToString());
            sb.Append(" contexts: ");
            int index = 0;
            foreach (DrawingSheetDesignContext item in this.designContexts.Values)
            {
                sb.AppendLine();
                string sIndex = "[" + index.ToString() + "]";
                string sAligned = string.Format("{0:6}:", sIndex);
                item.DebugDump(sb, sAligned, prefix);
                index++;
            }
            if (this.sheetOnlyContext != null)
            {
                sb.AppendLine();
                string sIndex = "[" + index.ToString() + "]";
                string sAligned = string.Format("{0:6}:", sIndex);
                this.sheetOnlyContext.DebugDump(sb, sAligned, prefix);
                index++;
            }
        }

        #endregion

        #region Update
        /// <summary>
        /// Cheap check on the common path: after the base check it syncs design contexts only when
        /// an update was announced, and it also forces a sync whenever the undo manager is rolling,
        /// whatever the pending flag says.
        /// </summary>
        public override void CheckUpdate()
        {
            base.CheckUpdate();
            if (this.updatePending || UndoManagerBase.Instance.IsRolling)
            {
                this.ForceUpdate();
            }
        }
        /// <summary>
        /// Syncs design contexts unless a sync is already running on this context; a nested call,
        /// such as a CheckUpdate reached while the sync runs, returns at once.
        /// </summary>
        private void ForceUpdate()
        {
            if ((bool)this.inUpdate)
            {
                return;
            }
            // The disposable SetFlag scopes the in-update flag to this block.
            using (new SetFlag(this.inUpdate, true, true))
            {
                // The pending flag is cleared before the sync starts, so a pre-update
                // notification that arrives during the sync is not lost once the work is done.
                this.updatePending = false;
                this.AddRemoveDesignContexts();
            }
        }
        /// <summary>
        /// This method will add and remove DrawingSheetDesignContexts so that they match those needed to support their associated
        /// views.
        /// It is expected that this function gets called a lot as it is on the common path to check this.
        /// </summary>
        private void AddRemoveDesignContexts()
        {
            // A missing or deleted sheet needs no design contexts, so all are disposed and the map
            // is emptied; the map itself is kept so a later sync can fill it again.
            if (Sheet == null || Sheet.IsDeleted)
            {
                if (this.designContexts != null)
                {
                    this.designContexts.Values.DisposeIfPossible();
                    this.designContexts.Clear();
                }
                return;
            }

            // Count before the sync, used below to notice the change from no design contexts to
            // some.
            int oldDesignContextCount = this.designContexts.Count;

            // Distinct root part masters of the sheet's views; views without a root part master
            // add nothing, and several views of one master share one design context.
            Set<IPart> newDesignMasters = new Set<IPart>();

            foreach (IDrawingView view in Sheet.Views)
            {
                IPart part = view.RootPartMaster;
                if (part != null)
                {
                    newDesignMasters.Add(part);
                }
            }

            // Stale keys are gathered first and removed in a second loop because the dictionary
            // cannot be changed while its keys are being enumerated.
            LazyList<IPart> removeList = new LazyList<IPart>();
            foreach (IPart masterPart in designContexts.Keys)
            {
                if (!newDesignMasters.Contains(masterPart))
                {
                    removeList.Add(masterPart);
                }
            }

            foreach (IPart masterPart in removeList)
            {
                // Each dropped context is disposed before its entry is removed.
                this.designContexts[masterPart].Dispose();
                this.designContexts.Remove(masterPart);

            }

            // Each newly viewed master gets a context. The undo action that removes it again is
            // recorded only when no undo or redo is rolling, so replaying history adds no new
            // entries.
            foreach (IPart masterPart in newDesignMasters)
            {
                if (!this.designContexts.ContainsKey(masterPart))
                {
                    this.designContexts[masterPart] = new DrawingSheetDesignContext(this, masterPart);

                    if (!UndoManagerBase.Instance.IsRolling)
                    {
                        Session.Current.AddUndoAction(new UndoAddNewContext(this.Window, masterPart), UndoActionType.DrawingView);
                    }
                }
            }

            // A default active context is chosen on the first sync, when the first design context
            // appears (count goes from 0 to more than 0), or when the window's active context is
            // neither this sheet context nor one of its design contexts, for example after the
            // active one was removed above.
            if (this.activeContextInitialized == false || (oldDesignContextCount == 0 && this.designContexts.Count > 0) || ContainsContext(this.Window.ActiveContext) == false)
            {
                this.SetupDefaultActiveContext();

                if (this.watchCurrentPart == null)
                {
                    // The watcher is made once and kept through later re-selections.
                    this.watchCurrentPart = new WatchWindowCurrentPart(this.Window, this.OnCurrentPartChanged);
                }
                activeContextInitialized = true;
            }
        }
        /// <summary>
        /// Activates the design context of the first view, visible views before blanked ones, whose
        /// root part master has a context; if none matches, or there are no design contexts, the
        /// sheet context itself becomes active.
        /// </summary>
        private void SetupDefaultActiveContext()
        {
            // set the active context based on the visible views in the sheet
            // as they get highest priority.
            if (this.designContexts.Count > 0)
            {
                // first see if there are any visible views, and choose one of those design contexts
                // if there are no visible views, then choose a blanked view
                foreach (IDrawingView view in Sheet.VisibleThenBlankedViews)
                {
                    IPart masterPart = view.RootPartMaster;
                    if (masterPart != null)
                    {
                        DrawingSheetDesignContext designContext;
                        if (this.designContexts.TryGetValue(masterPart, out designContext))
                        {
                            this.Window.ActiveContext = designContext;
                            return;
                        }
                    }
                }
            }

            this.Window.ActiveContext = this;
        }

        /// <summary>
        /// True only for this sheet context or one of its own design contexts; null and any other
        /// kind of context, including the paper-space-only one, give false.
        /// </summary>
        private bool ContainsContext(IInteractionContext context)
        {
            if (context == null)
            {
                return false;
            }
            if (context == this)
            {
                return true;
            }
            DrawingSheetDesignContext designContext = context as DrawingSheetDesignContext;
            if (designContext == null)
            {
                return false;
            }
            return this.designContexts.ContainsValue(designContext);
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Subscribes to session pre-update and update notifications, makes this sheet context the
        /// window's active context, and sets the pending flag so the first CheckUpdate builds the
        /// design contexts.
        /// </summary>
        public DrawingSheetContext(DrawingWindow window, IDrawingSheet sheet) : base(window, sheet)
        {
            this.designContexts = new Dictionary<IPart, DrawingSheetDesignContext>();
            this.inUpdate = false;
            this.watchCurrentPart = null;
            Session.Current.HandlePreUpdated(this, this.OnPreUpdated);
            Session.Current.HandleUpdated(this, this.OnUpdated);
            window.ActiveContext = this;
            updatePending = true;
        }
        #endregion

        #region Disposal
        /// <summary>
        /// Disposes the design contexts, the current-part watcher and the paper-space-only context,
        /// then clears those references; the finally block runs the base disposal even if one of
        /// these throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing == true)
                {
                    this.designContexts.Values.DisposeIfPossible();
                    // The watcher is disposed only if its runtime type implements IDisposable.
                    IDisposable watcher = (object)this.watchCurrentPart as IDisposable;
                    if (watcher != null)
                    {
                        watcher.Dispose();
                    }
                    this.watchCurrentPart = null;
                    if (this.sheetOnlyContext != null)
                    {
                        this.sheetOnlyContext.Dispose();
                        this.sheetOnlyContext = null;
                    }
                    this.designContexts = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }

        }
        #endregion

        #region Demand
        /// <summary>
        /// Returns the evaluation unchanged when it can be selected in this sheet or is an
        /// annotation selection handle; anything else becomes the default value, which is null for
        /// reference types.
        /// </summary>
        protected override TEvaluation ConvertFromSource<TEvaluation>(TEvaluation eval, bool assertOnInvalid)
        {
            if (!DrawingSheetContextHelper.SelectableInSheet(Sheet, eval) && !(eval is IAnnotationSelectionHandle))
            {
                return default(TEvaluation);
            }
            return eval;
        }

        /// <summary>
        /// Same filter as ConvertFromSource; the sheet context's transforms are the identity, so
        /// neither direction changes coordinates.
        /// </summary>
        protected override TEvaluation ConvertToSource<TEvaluation>(TEvaluation eval, bool assertOnInvalid)
        {
            if (!DrawingSheetContextHelper.SelectableInSheet(Sheet, eval) && !(eval is IAnnotationSelectionHandle))
            {
                return default(TEvaluation);
            }
            return eval;
        }
        #endregion

        #region IHasPaperSpaceCurrentPart Members

        /// <summary>
        /// The getter reads the value from the active design context, or gives null when none is
        /// active. The setter only switches the window to the design context of the part's root;
        /// parts with no root or no matching context are ignored, and nothing is set on the context
        /// itself.
        /// </summary>
        public IPart PaperSpaceRootPart
        {
            get
            {
                this.CheckUpdate();
                IDrawingSheetDesignContext designContext = this.GetActiveContext<IDrawingSheetDesignContext>();
                return designContext == null ? null : designContext.PaperSpaceRootPart;
            }
            set
            {
                IDrawingSheetDesignContext context;
                if (!this.TryGetDesignContext(value, out context))
                {
                    return;
                }
                // we have to make sure, we are not activating a design context which is not active in the moment
                // because of filtering
                if (context != this.Window.ActiveContext)
                {
                    this.Window.ActiveContext = context;
                }
            }
        }

        /// <summary>
        /// Setting activates the design context that owns the part's root, if it is not already
        /// active, and then hands the part to that context; unknown parts are ignored.
        /// </summary>
        public IPart PaperSpaceCurrentPart
        {
            get
            {
                this.CheckUpdate();
                IDrawingSheetDesignContext designContext = this.GetActiveContext<IDrawingSheetDesignContext>();
                return designContext == null ? null : designContext.PaperSpaceCurrentPart;
            }
            set
            {
                DrawingSheetDesignContext context;
                if (!this.TryGetDesignContext(value, out context))
                {
                    return;
                }
                // we have to make sure, we are not activating a design context which is not active in the moment
                // because of filtering
                if (context != this.Window.ActiveContext)
                {
                    this.Window.ActiveContext = context;
                }
                context.DoSetPaperSpaceCurrentPart(value);
            }
        }

        /// <summary>
        /// Works like PaperSpaceCurrentPart for model space; the setter is limited to this
        /// assembly.
        /// </summary>
        public IPart ModelSpaceCurrentPart
        {
            get
            {
                this.CheckUpdate();
                IDrawingSheetDesignContext designContext = this.GetActiveContext<IDrawingSheetDesignContext>();
                return designContext == null ? null : designContext.ModelSpaceCurrentPart;
            }
            internal set
            {
                DrawingSheetDesignContext context;
                if (TryGetDesignContext(value, out context) == false)
                {
                    return;
                }
                // we have to make sure, we are not activating a design context which is not active in the moment
                // because of filtering
                if (context != this.Window.ActiveContext)
                {
                    this.Window.ActiveContext = context;
                }
                context.DoSetModelSpaceCurrentPart(value);
            }
        }
        /// <summary>
        /// Read-only; null when no design context is active.
        /// </summary>
        public IPart ModelSpaceRootPart
        {
            get
            {
                this.CheckUpdate();
                IDrawingSheetDesignContext designContext = this.GetActiveContext<IDrawingSheetDesignContext>();
                return designContext == null ? null : designContext.ModelSpaceRootPart;
            }
        }

        /// <summary>
        /// Unlike the other getters, this reads the window's active context directly instead of
        /// resolving it through GetActiveContext, and returns a shared empty list when that context
        /// is not a design context.
        /// </summary>
        public System.Collections.Generic.IList<IInstance> CurrentPartInstancePath
        {
            get
            {
                this.CheckUpdate();
                IDrawingSheetDesignContext designContext = this.Window.ActiveContext as IDrawingSheetDesignContext;
                if (designContext != null)
                    return designContext.CurrentPartInstancePath;

                return EmptyList<IInstance>.Default;
            }
            set
            {
                // Null or empty paths and paths with a deleted instance are ignored.
                if (value == null || value.Count < 1 || DrawingViewHelper.AnyDeleted(value))
                    return;

                // The context to activate comes from the part of the path's source occurrence; the
                // whole path is then passed to that context.
                IPart firstPart = DrawingSheetContextHelper.GetInstancePathSourceOccurrence<IPart>(value);
                if (firstPart == null) return;

                DrawingSheetDesignContext context;
                if (!this.TryGetDesignContext(firstPart, out context))
                {
                    return;
                }
                // we have to make sure, we are not activating a design context which is not active in the moment
                // because of filtering
                if (context != this.Window.ActiveContext)
                {
                    this.Window.ActiveContext = context;
                }
                context.DoSetCurrentPartInstancePath(value);
            }
        }

        /// <summary>
        /// Derived from the current instance path, so it follows whichever design context is
        /// active.
        /// </summary>
        public IDrawingView SectionPathView
        {
            get
            {
                return DrawingSheetContextHelper.GetSectionPathView(this.CurrentPartInstancePath); ;
            }
        }

        #endregion

        #region DesignContexts
        /// <summary>
        /// Syncs first so callers see contexts that match the current views; returns the
        /// dictionary's value collection rather than a copy.
        /// </summary>
        private ICollection<DrawingSheetDesignContext> DesignContextClasses
        {
            get
            {
                this.CheckUpdate();
                return designContexts.Values;
            }
        }
        /// <summary>
        /// Exposes the design contexts under the interface type by wrapping DesignContextClasses,
        /// so each read also syncs.
        /// </summary>
        public ICollection<IDrawingSheetDesignContext> DesignContexts
        {
            get
            {
                return new CollectionConverter<DrawingSheetDesignContext, IDrawingSheetDesignContext>(DesignContextClasses);
            }
        }

        /// <summary>
        /// Maps the part to model space, takes its root part, syncs, then looks the root up; a part
        /// with no root gives false and a null context without any sync.
        /// </summary>
        private bool TryGetDesignContext(IPart part, out DrawingSheetDesignContext context)
        {
            IPart rootPart;
            if (!DrawingViewHelper.TryGetRootPart(DrawingViewHelper.ConvertToModelSpace(part), out rootPart))
            {
                context = null;
                return false;
            }
            this.CheckUpdate();
            return designContexts.TryGetValue(rootPart, out context);
        }
        /// <summary>
        /// The interface-typed overloads forward to the class-typed lookup and widen its result.
        /// </summary>
        private bool TryGetDesignContext(IPart part, out IDrawingSheetDesignContext context)
        {
            DrawingSheetDesignContext contextClass;
            bool result = TryGetDesignContext(part, out contextClass);
            context = contextClass;
            return result;
        }
        public bool TryGetDesignContext(IPart part, out IDesignContext context)
        {
            IDrawingSheetDesignContext intfContext;
            bool result = TryGetDesignContext(part, out intfContext);
            context = intfContext;
            return result;
        }
        #endregion

        #region - Events -
        /// <summary>
        /// Raised, with the watcher's sender and arguments, when the window's watched current part
        /// changes.
        /// </summary>
        public event System.EventHandler CurrentPartChanged;
        #endregion
        #region - Private Methods -
        /// <summary>
        /// Forwards only when there are subscribers.
        /// </summary>
        private void OnCurrentPartChanged(object sender, System.EventArgs e)
        {
            if (this.CurrentPartChanged != null)
            {
                this.CurrentPartChanged(sender, e);
            }
        }
        #endregion

        #region -Paper Space Only Context-

        /// <summary>
        /// Reading this creates the paper-space-only context on first use.
        /// </summary>
        public IDrawingSheet2DOnlyContext PaperSpaceOnlyContext
        {
            get
            {
                return this.PaperSpaceOnlyContextClass;
            }
        }

        private DrawingSheet2DOnlyContext PaperSpaceOnlyContextClass
        {
            get
            {
                if (this.sheetOnlyContext == null)
                {
                    this.sheetOnlyContext = new DrawingSheet2DOnlyContext(this);
                }

                return this.sheetOnlyContext;
            }
        }

        #endregion

        #region - IInteractionContext Members

        /// <summary>
        /// Lazily yields this context if it has the requested type, then the contexts of each
        /// design context whose current instance path has no deleted instance, then those of the
        /// paper-space-only context. Because this is an iterator, the sync runs on the first
        /// MoveNext, not when the method is called.
        /// </summary>
        public override IEnumerable<TInteractionContext> WalkContexts<TInteractionContext>()
        {
            this.CheckUpdate();
            TInteractionContext context = this as TInteractionContext;
            if (context != null)
            {
                yield return context;
            }
            foreach (IDrawingSheetDesignContext designContext in this.designContexts.Values)
            {
                // paper space only in invalid context.
                if (Evaluation.AnyDeleted(designContext.CurrentPartInstancePath))
                {
                    continue;
                }

                foreach (TInteractionContext subContext in designContext.WalkContexts<TInteractionContext>())
                {
                    yield return subContext;
                }
            }
            // Reading the property here creates the paper-space-only context if it does not yet
            // exist.
            IDrawingSheet2DOnlyContext sheetSpecificContext = this.PaperSpaceOnlyContext;
            foreach (TInteractionContext subContext in sheetSpecificContext.WalkContexts<TInteractionContext>())
            {
                yield return subContext;
            }
        }
        #endregion

        #region IHasVisualOverrideProvider Members
        /// <summary>
        /// The sheet context works in window coordinates, so both transforms are the identity.
        /// </summary>
        public override OblaLio.Geometry.Matrix TransformToWindow
        {
            get
            {
                return OblaLio.Geometry.Matrix.Identity;
            }
        }
        public override OblaLio.Geometry.Matrix TransformToContext
        {
            get
            {
                return OblaLio.Geometry.Matrix.Identity;
            }
        }
        #endregion

        #region - IContextSection Members -
        public override OblaLio.Geometry.IPlane SketchingPlane
        {
            get
            {
                // A sketching plane exists only while the window shows a section; otherwise null.
                return this.Window.ShowSection ? this.Window.SectionPlane : null;
            }
        }
        #endregion

        #region - IContextGraphics Members -
        public override IGraphics ActiveGraphics
        {
            get
            {
                return this.Window.ActiveView;
            }
        }
        public override RenderingMode EffectiveRenderingMode
        {
            get
            {
                // Uses the active design context's rendering mode, falling back to the window's
                // mode when there is none.
                DrawingSheetDesignContext c = this.GetActiveContext<DrawingSheetDesignContext>();
                /* we will return the rendering mode of the design context */
                if (c == null)
                {
                    return (RenderingMode)this.Window.RenderingMode;
                }
                return (RenderingMode)c.EffectiveRenderingMode;
            }
        }
        #endregion

        #region - IPlanarContext Members -

        /// <summary>
        /// If we demand from the sheet, and there is an active Design Context, we will demand this from the design context and convert the sketch
        /// relative to the design context.
        /// Otherwise we will demand a sheet sketch
        /// </summary>
        public override OblaLio.Sketch.ISketchCurveContainer DemandSketch()
        {
            // Goes to the active design context only when the window sketches on the part, and
            // converts that sketch to window space. Otherwise it returns the sheet viewed as an
            // ISketch, which is null if the sheet does not implement ISketch.
            IDesignContext designContext = this.GetActiveContext<IDesignContext>();
            if (this.Window.SketchingOnPart && designContext != null)
            {
                return designContext.ConvertToWindow<ISketchCurveContainer>(designContext.DemandSketch());
            }
            return this.Sheet as ISketch;
        }
        /// <summary>
        /// Same choice as the parameterless overload, with layoutCurve passed through.
        /// </summary>
        public override OblaLio.Sketch.ISketchCurveContainer DemandSketch(bool layoutCurve)
        {
            IDesignContext designContext = this.GetActiveContext<IDesignContext>();
            if (this.Window.SketchingOnPart && designContext != null)
            {
                return designContext.ConvertToWindow<ISketchCurveContainer>(designContext.DemandSketch(layoutCurve));
            }
            return this.Sheet as ISketch;
        }

        /// <summary>
        /// Return a curve container of the correct type on the sheet, or if there's an active design
        /// context a curve container of the same type on the relevant view.
        /// </summary>
        public override OblaLio.Sketch.ISketchCurveContainer DemandSketch(SketchCurveContainerType type, bool ignoreActiveDatum)
        {
            // Same choice again; the type and ignoreActiveDatum arguments only matter when a
            // design context is used.
            IDesignContext designContext = this.GetActiveContext<IDesignContext>();
            if (Window.SketchingOnPart && designContext != null)
            {
                return designContext.ConvertToWindow<ISketchCurveContainer>(designContext.DemandSketch(type, ignoreActiveDatum));
            }
            return this.Sheet as ISketch;
        }
        #endregion

        #region - ISketchContext Members -
        /// <summary>
        /// The context is the part context by default, unless the active view is presented on the sheet
        /// </summary>
        private DrawingSheetContextBase ActiveSketchContext
        {
            get
            {
                // Priority order: the paper-space-only context if it has a sketching plane, then
                // the first design context with one, then the active design context.
                DrawingSheet2DOnlyContext pspaceContext = this.PaperSpaceOnlyContextClass;
                if (pspaceContext.SketchingPlane != null)
                    return pspaceContext;

                // Enumerating DesignContextClasses syncs the design contexts first.
                foreach (DrawingSheetDesignContext context in this.DesignContextClasses)
                {
                    if (context.SketchingPlane != null)
                        return context;
                }

                IDesignContext designContext = this.GetActiveContext<IDesignContext>();
                if (designContext != null)
                {
                    // The active design context is returned only if it is also a
                    // DrawingSheetContextBase; a failed cast is caught and leads to null.
                    try
                    {
                        return (DrawingSheetContextBase)(object)designContext;
                    }
                    catch (Exception)
                    { }
                }
                return null;
            }
        }

        protected internal override IEnumerable<ISketchCurveContainer> NonGeneratedActiveSketches
        {
            get
            {
                // With no sketch context, falls back to a one-item collection holding the sheet's
                // paper-space sketch.
                DrawingSheetContextBase context = this.ActiveSketchContext;
                if (context != null)
                    return context.NonGeneratedActiveSketches;
                else
                    return CollectionHelper.Create<ISketchCurveContainer>(this.Sheet.PaperSpaceSketch);
            }
        }

        public override ICollection<ISketchCurveContainer> ActiveSketches
        {
            get
            {
                // Same fallback as NonGeneratedActiveSketches.
                DrawingSheetContextBase context = this.ActiveSketchContext;
                if (context != null)
                    return context.ActiveSketches;
                else
                    return CollectionHelper.Create<ISketchCurveContainer>(this.Sheet.PaperSpaceSketch);
            }
        }

        public override IList<ISectionSketch> SectionSketches
        {
            get
            {
                return this.Window.SectionSketches;
            }
        }

        #endregion

        #region -IEvalSpaceContext Members-
        public IEvalSpace ActiveEvalSpace
        {
            get
            {
                // The evaluation space object of the window's active context, or null when the
                // window has none; GetActiveContextLow uses it as the reference when several
                // candidates exist.
                this.CheckUpdate();
                IInteractionContext context = this.Window.ActiveContext;
                return context == null ? null : context.Object;
            }
        }
        #endregion

        #region IRootContext Members
        // Adding these new methods allows for the partial drawings to be correctly hidden/unhidden/isolated/selected
        public TInteractionContext GetActiveContext<TInteractionContext>() where TInteractionContext : class, IInteractionContext
        {
            // First matches candidates by comparing evaluation spaces directly; only if that finds
            // nothing does it retry with each space split into occurrence path and master.
            TInteractionContext result = this.GetActiveContextLow<TInteractionContext>(true);
            if (result == null)
            {
                result = this.GetActiveContextLow<TInteractionContext>(false);
            }
            return result;
        }

        /// <summary>
        /// Collects every candidate of the requested type; none gives null and one is returned as
        /// is. With several, it keeps those whose master equals the active space's master and whose
        /// path is no longer than the active path, prefers the shortest, and returns the first in
        /// walk order. Example: active path length 2 and candidates with path lengths 3, 1 and 1;
        /// the 3 is skipped and the first 1 is returned.
        /// </summary>
        private TInteractionContext GetActiveContextLow<TInteractionContext>(bool oldWay) where TInteractionContext : class, IInteractionContext
        {
            this.CheckUpdate();

            List<TInteractionContext> contexts = new List<TInteractionContext>(this.WalkContexts<TInteractionContext>());
            if (contexts.Count == 0)
            {
                return null;
            }
            if (contexts.Count == 1)
            {
                return contexts[0];
            }

            IList<IInstance> activePath;
            IEvalSpace activeEvalSpaceMaster;

            GetPathAndMaster(ActiveEvalSpace, oldWay, out activePath, out activeEvalSpaceMaster);

            List<TInteractionContext> result = new List<TInteractionContext>();
            // Starting at the active path's length rules out candidates deeper than the active
            // space; in the direct pass every path is empty, so all candidates whose space equals
            // the active one are kept.
            int leastOccurrences = activePath.Count;
            foreach (TInteractionContext context in contexts)
            {
                IList<IInstance> path;
                IEvalSpace evalSpaceMaster;
                GetPathAndMaster(context.Object, oldWay, out path, out evalSpaceMaster);

                if (evalSpaceMaster == activeEvalSpaceMaster)
                {
                    if (path.Count < leastOccurrences)
                    {
                        result.Clear();
                        leastOccurrences = path.Count;
                    }
                    if (path.Count == leastOccurrences)
                    {
                        result.Add(context);
                    }
                }
            }
            return result.Count > 0 ? result[0] : null;
        }

        /// <summary>
        /// In the direct pass the space stands for itself with an empty path; otherwise Occurrence
        /// splits it into an instance path and a master.
        /// </summary>
        static private void GetPathAndMaster(IEvalSpace activeEvalSpace, bool oldWay, out IList<IInstance> path, out IEvalSpace activeEvalSpaceMaster)
        {
            if (oldWay)
            {
                activeEvalSpaceMaster = activeEvalSpace;
                path = EmptyList<IInstance>.Default;
            }
            else
            {
                Occurrence.GetPathAndMaster(activeEvalSpace, out path, out activeEvalSpaceMaster);
            }
        }

        /// <summary>
        /// Hides the inherited ActiveContext and resolves it through GetActiveContext instead of
        /// reading the window's setting.
        /// </summary>
        public new IInteractionContext ActiveContext
        {
            get { return this.GetActiveContext<IInteractionContext>(); }
        }
        #endregion

        #region -Blend-
        public void UpdateBlend(bool forceUpdate)
        {
            // Delegates to UpdateBlendCommand for this window.
            UpdateBlendCommand.Execute(this.Window, forceUpdate);
        }
        #endregion

        #region -Context key-
        /// <summary>
        /// This key can be used to relate the content presented in a window to its place in the document.
        /// 
        /// Drawing sheet files can have much more complex behaviour than part files, as a result it is possible
        /// for multiple windows to be presenting the same sheet. In addition, the active part can change inside the context of the same document.
        /// In order for tree items to only be presented in that window, we need a method to distinguish which window is being presented against.
        /// </summary>
        public DrawingSheetContextKey Key
        {
            get
            {
                DrawingWindow window = this.Window;
                IDrawingSheet sheet = this.Sheet;
                // A missing window or sheet gives placeholder parts (-1, a default runtime key,
                // ObjectId.Empty) so a key can still be built; the runtime type is part of the
                // key, so different kinds of context over the same sheet and window stay distinct.
                return new DrawingSheetContextKey(window == null ? -1 : window.Id,
                    sheet == null ? new RuntimeDocumentKey() : sheet.Context.Document.RuntimeKey,
                    sheet != null ? sheet.Id : ObjectId.Empty, this.GetType());
            }
        }
        #endregion

        #region -IContext Members-

        /// <summary>
        /// Root of the context tree, so it has no parent.
        /// </summary>
        public override IInteractionContext Parent
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region -ICurvesContext Members-

        public override bool CreateViewOnlyCurves
        {
            get
            {
                // Taken from the window's active tool.
                return this.Window.ActiveTool.CreateViewOnlyCurves;
            }
        }
        #endregion

        #region -IToolContext Members-

        /// <summary>
        /// Stored on the window rather than on this context.
        /// </summary>
        public override IDerivedValue CurrentDerivedValue
        {
            get
            {
                return this.Window.CurrentDerivedValue;
            }
            set
            {
                this.Window.CurrentDerivedValue = value;
            }
        }
        #endregion

        #region -Private Methods-

        /// <summary>
        /// Only marks a sync as pending; the work happens on the next CheckUpdate or the following
        /// update notification. Ignored after disposal.
        /// </summary>
        private void OnPreUpdated(object sender, EventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            this.updatePending = true;
        }

        /// <summary>
        /// Syncs at once after a session update, unless this context has been disposed.
        /// </summary>
        private void OnUpdated(object sender, OblaLio.SessionCore.UpdatedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            this.ForceUpdate();
        }
        #endregion

        #region UndoRedoActions

        /// <summary>
        /// Shared state of the undo and redo pair: the window id and a part moniker are resolved
        /// again on each apply, so no direct reference to the window or part is held.
        /// </summary>
        private abstract class UndoRedoAddNewContext
        {
            // although the windows are always expected to be valid they will still be
            // searched for because that might not always be the case. By storing the window's id
            // and then getting the object we can also handle being tolerant of other problems.

            protected readonly int windowId;
            /// <summary>
            /// Taken in the window's evaluation context when created, and resolved in that window's
            /// current evaluation context when applied.
            /// </summary>
            protected readonly IMoniker<IPart> partMoniker;

            public UndoRedoAddNewContext(DrawingWindow window, IPart part)
            {
                IEvalContext evalContext = window.EvalContext;
                this.windowId = window.Id;
                this.partMoniker = part.GetTargetMoniker(evalContext);
            }
            public UndoRedoAddNewContext(int windowId, IMoniker<IPart> partMoniker)
            {
                this.windowId = windowId;
                this.partMoniker = partMoniker;
            }

            /// <summary>
            /// Succeeds only if the window still exists, its sheet context is a
            /// DrawingSheetContext, it has an evaluation context and the moniker resolves to a
            /// part; each failure returns false through TryGetHelper.Failed.
            /// </summary>
            protected Boolean TryGetContext(out DrawingWindow window, out DrawingSheetContext sheetContext, out IPart part)
            {
                window = DrawingWindow.FromId(windowId) as DrawingWindow;
                if (window == null)
                {
                    return TryGetHelper.Failed(out sheetContext, out part);
                }
                sheetContext = window.SheetContext as DrawingSheetContext;
                if (sheetContext == null)
                {
                    return TryGetHelper.Failed(out sheetContext, out part);
                }
                var evalContext = window.EvalContext;
                if (evalContext == null)
                {
                    return TryGetHelper.Failed(out sheetContext, out part);
                }
                part = this.partMoniker.Resolve(evalContext);
                return part != null ? true : TryGetHelper.Failed(out sheetContext, out part);
            }

            /// <summary>
            /// Undoable exactly when the window, sheet context and part can all be found again.
            /// </summary>
            public bool CanBeUndone
            {
                get
                {
                    DrawingWindow window;
                    DrawingSheetContext sheetContext;
                    IPart part;
                    return TryGetContext(out window, out sheetContext, out part);
                }
            }

            public void HandleUndoFailure()
            {
            }
        }

        /// <summary>
        /// Undoes the creation of a design context by disposing and removing the part's context, if
        /// one is present; its redo action adds it back with the same window id and moniker.
        /// </summary>
        private class UndoAddNewContext : UndoRedoAddNewContext, IDeferrableUndoAction
        {
            public UndoAddNewContext(DrawingWindow window, IPart part) : base(window, part) { }
            public UndoAddNewContext(int windowId, IMoniker<IPart> partMoniker) : base(windowId, partMoniker) { }

            public IUndoAction GetRedoAction()
            {
                return new RedoAddNewContext(this.windowId, this.partMoniker);
            }

            public void Apply()
            {
                DrawingWindow window;
                DrawingSheetContext sheetContext;
                IPart part;
                if (!TryGetContext(out window, out sheetContext, out part))
                {
                    return;
                }
                DrawingSheetDesignContext designContext;

                // Removes the entry from the map directly, without recording undo, so undoing
                // creates no further history.
                if (sheetContext.designContexts.TryGetValue(part, out designContext))
                {
                    designContext.Dispose();
                    sheetContext.designContexts.Remove(part);
                }
            }
        }

        /// <summary>
        /// Recreates the design context for the part; its reverse is again an UndoAddNewContext, so
        /// the two can alternate.
        /// </summary>
        private class RedoAddNewContext : UndoRedoAddNewContext, IDeferrableUndoAction
        {
            public RedoAddNewContext(DrawingWindow window, IPart part) : base(window, part) { }
            public RedoAddNewContext(int windowId, IMoniker<IPart> partMoniker) : base(windowId, partMoniker) { }

            public IUndoAction GetRedoAction()
            {
                return new UndoAddNewContext(this.windowId, this.partMoniker);
            }

            public void Apply()
            {
                DrawingWindow window;
                DrawingSheetContext sheetContext;
                IPart part;
                if (!TryGetContext(out window, out sheetContext, out part))
                {
                    return;
                }
                DrawingSheetDesignContext designContext;
                // If the design context has already been remade in the AddRemoveDesignContext function then don't make
                // it again here (and thus don't create another undo action)
                if (sheetContext.designContexts.TryGetValue(part, out designContext) == false)
                {
                    // Direct insertion records no undo action, unlike AddRemoveDesignContexts.
                    sheetContext.designContexts[part] = new DrawingSheetDesignContext(sheetContext, part);
                }
            }
        }
        #endregion
    }
}
