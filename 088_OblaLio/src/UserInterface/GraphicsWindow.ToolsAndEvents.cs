using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface.DxUI;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The members of IInteractionWindow that the window answers from its own state: tools,
    /// datums, completion, section plane, preselection, the subscriptions bound to a subscriber's
    /// lifetime and the events the tools and modules listen to.
    /// </summary>
    public abstract partial class GraphicsWindow
    {
        // The tool stack; index 0 is the active tool, index 1 the tool it was pushed over.
        private readonly List<IInteractionTool> toolStack = new List<IInteractionTool>();

        private IList<IInstance> currentPartInstancePath = EmptyList<IInstance>.Default;
        private string melmedexSystemName;
        private IToolContext toolContext;

        // Actions waiting for Complete.
        private readonly List<Action<IInteractionWindow>> whenCompleted = new List<Action<IInteractionWindow>>();

        #region Suspension, completion, activity

        public bool IsSuspended
        {
            get { return suspended; }
            set { suspended = value; }
        }

        public bool IsComplete
        {
            get { return isComplete; }
        }

        /// <summary>
        /// Runs the action now if the window is complete, else when Complete runs.
        /// </summary>
        public void WhenCompleted(Action<IInteractionWindow> action)
        {
            Argument.IsNotNull("action", action);
            if (isComplete)
                action(this);
            else
                whenCompleted.Add(action);
        }

        /// <summary>
        /// Marks the window complete and runs the actions queued by WhenCompleted, in order.
        /// </summary>
        protected virtual void Complete()
        {
            if (isComplete)
                return;
            isComplete = true;
            Action<IInteractionWindow>[] actions = whenCompleted.ToArray();
            whenCompleted.Clear();
            foreach (Action<IInteractionWindow> action in actions)
                action(this);
        }

        /// <summary>
        /// True while this window is the application's active window.
        /// </summary>
        public bool IsActive
        {
            get { return ReferenceEquals(InteractionWindow.ActiveWindow, this); }
        }

        public Image Image
        {
            get { return image; }
            set
            {
                if (image == value)
                    return;
                image = value;
                ImageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised when the window's own image (shown by its host in place of the default) changes.
        /// </summary>
        public event EventHandler ImageChanged;

        public string MelmedexSystemName
        {
            get { return melmedexSystemName; }
            set { melmedexSystemName = value; }
        }

        public IToolContext ToolContext
        {
            get { return toolContext; }
            set { toolContext = value; }
        }

        public MesherState MesherState
        {
            get { return mesherState; }
            set { mesherState = value; }
        }

        /// <summary>
        /// The mesher's state shown in the given view: the window's own (its views share one mesher).
        /// </summary>
        public MesherState GetMesherState(GraphicsScene scene)
        {
            return mesherState;
        }

        public MeshMetricsLegendDialog MeshMetricsLegend
        {
            get { return meshMetricsLegendDialog; }
        }

        public SectionDialog SectionDialog
        {
            get { return sectionDialog; }
        }

        /// <summary>
        /// The window's own settings; DesignWindow saves its own instead.
        /// </summary>
        public virtual void SaveSettings()
        {
            SaveComponentSettings();
        }

        #endregion

        #region Contexts

        public TInteractionContext GetActiveContext<TInteractionContext>() where TInteractionContext : class, IInteractionContext
        {
            IRootContext root = RootContext;
            return root == null ? null : root.GetActiveContext<TInteractionContext>();
        }

        public event EventHandler ActiveContextChanged;

        protected virtual void OnActiveContextChanged(EventArgs e)
        {
            ActiveContextChanged?.Invoke(this, e);
        }

        public virtual IList<IInstance> CurrentPartInstancePath
        {
            get { return currentPartInstancePath; }
            protected set { currentPartInstancePath = value ?? EmptyList<IInstance>.Default; }
        }

        #endregion

        #region Section plane

        public event EventHandler<ValueChangedEventArgs<IPlane>> SectionPlaneChanged;

        /// <summary>
        /// The section plane in the section site's space; setting another plane raises
        /// SectionPlaneChanged.
        /// </summary>
        public virtual IPlane SectionPlaneInSectionSpace
        {
            get { return sectionPlaneInSectionSpace; }
            protected set
            {
                IPlane old = sectionPlaneInSectionSpace;
                if (ReferenceEquals(old, value))
                    return;
                sectionPlaneInSectionSpace = value;
                SectionPlaneChanged?.Invoke(this, new ValueChangedEventArgs<IPlane>(old, value));
            }
        }

        public event EventHandler ShowSectionChanged;

        protected virtual void OnShowSectionChanged(EventArgs e)
        {
            ShowSectionChanged?.Invoke(this, e);
        }

        public void HandleShowSectionChanged(INotifyDisposed subscriber, EventHandler handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);
            ShowSectionChanged += handler;
            subscriber.Disposed += delegate { ShowSectionChanged -= handler; };
        }

        public void HandleSectionModeChanged(INotifyDisposed subscriber, EventHandler<ValueChangedEventArgs<SectionMode>> handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);
            SectionModeChanged += handler;
            subscriber.Disposed += delegate { SectionModeChanged -= handler; };
        }

        #endregion

        #region Tools

        public IList<IInteractionTool> ToolStack
        {
            get { return toolStack.AsReadOnly(); }
        }

        /// <summary>
        /// The tool on top of the stack. Setting a tool replaces the whole stack with it.
        /// </summary>
        public IInteractionTool ActiveTool
        {
            get { return toolStack.Count == 0 ? null : toolStack[0]; }
            set { ChangeActiveTool(value, SetToolOperation.Set); }
        }

        public void PushTool(IInteractionTool tool)
        {
            Argument.IsNotNull("tool", tool);
            ChangeActiveTool(tool, SetToolOperation.Push);
        }

        /// <summary>
        /// Removes the active tool and makes the one below it active again; returns the removed
        /// tool (null when the stack is empty).
        /// </summary>
        public IInteractionTool PopTool()
        {
            IInteractionTool popped = ActiveTool;
            if (popped != null)
                ChangeActiveTool(null, SetToolOperation.Pop);
            return popped;
        }

        /// <summary>
        /// Raises ActiveToolChanging, disables the old tool, changes the stack, enables the new
        /// top tool and raises ActiveToolChanged.
        /// </summary>
        private void ChangeActiveTool(IInteractionTool tool, SetToolOperation operation)
        {
            IInteractionTool oldTool = ActiveTool;
            IInteractionTool newTool = operation == SetToolOperation.Pop
                ? (toolStack.Count > 1 ? toolStack[1] : null)
                : tool;
            if (operation == SetToolOperation.Set && ReferenceEquals(oldTool, newTool) && toolStack.Count <= 1)
                return;

            var e = new ToolChangedEventArgs(oldTool, newTool, operation);
            ActiveToolChanging?.Invoke(this, e);

            if (oldTool != null)
                oldTool.IsEnabled = false;

            switch (operation)
            {
                case SetToolOperation.Push:
                    tool.PreTool = oldTool;
                    toolStack.Insert(0, tool);
                    break;
                case SetToolOperation.Pop:
                    toolStack.RemoveAt(0);
                    break;
                default:
                    toolStack.Clear();
                    if (tool != null)
                    {
                        tool.PreTool = oldTool;
                        toolStack.Add(tool);
                    }
                    break;
            }

            if (newTool != null)
                newTool.IsEnabled = true;

            ActiveToolChanged?.Invoke(this, e);
        }

        public event EventHandler<ToolChangedEventArgs> ActiveToolChanging;
        public event EventHandler<ToolChangedEventArgs> ActiveToolChanged;
        public event EventHandler<IDatum> ActiveToolDatumCreated;

        public void InvokeToolCreateDatum(IDatum createdDatum)
        {
            ActiveToolDatumCreated?.Invoke(this, createdDatum);
        }

        /// <summary>
        /// The active tool's selected handle, or null without a tool.
        /// </summary>
        public IInteractionHandler SelectedHandle
        {
            get { return ActiveTool == null ? null : ActiveTool.SelectedHandle; }
            set
            {
                if (ActiveTool != null)
                    ActiveTool.SelectedHandle = value;
            }
        }

        /// <summary>
        /// Sets the cursor of the active view for the selected handle.
        /// </summary>
        public void SetHandleCursor()
        {
            ActiveView?.SetHandleCursor(SelectedHandle);
        }

        /// <summary>
        /// Ends what the window itself is doing with the mouse: a gesture, then a view
        /// manipulation. Returns whether something was cancelled.
        /// </summary>
        public bool CancelInteraction(bool dueToUndo)
        {
            if (gestureTracking)
            {
                CancelMouseGesture();
                return true;
            }
            if (viewHandler != null)
            {
                viewHandler.Cancel();
                ViewManipulation = ViewManipulation.None;
                return true;
            }
            return false;
        }

        #endregion

        #region Datums

        public IDatum ActiveDatum
        {
            get { return activeDatum; }
            set
            {
                IDatum old = activeDatum;
                if (ReferenceEquals(old, value))
                    return;
                activeDatum = value;
                ActiveDatumChanged?.Invoke(this, new ValueChangedEventArgs<IDatum>(old, value));
            }
        }

        public event EventHandler<ValueChangedEventArgs<IDatum>> ActiveDatumChanged;

        public IDatum ActiveDatumForSketching
        {
            get { return activeDatumForSketching; }
            set { activeDatumForSketching = value; }
        }

        #endregion

        #region View manipulation and sizes

        public event EventHandler ActiveViewProjectionChanged;

        protected virtual void OnActiveViewProjectionChanged(EventArgs e)
        {
            ActiveViewProjectionChanged?.Invoke(this, e);
        }

        public bool TryGetSavedViewManipulation(out ViewManipulation viewManipulation)
        {
            if (savedViewManipulation.HasValue)
            {
                viewManipulation = savedViewManipulation.Value;
                return true;
            }
            viewManipulation = ViewManipulation.None;
            return false;
        }

        public void KillSavedViewManipulation()
        {
            savedViewManipulation = null;
        }

        /// <summary>
        /// The size left for the views inside a window of the given size: less the frame on
        /// each side and the scroll bars when they are shown.
        /// </summary>
        public Size GetChildViewSize(int width, int height)
        {
            int w = width - 2 * frameThickness - (showScrollBars ? vScrollWidth : 0);
            int h = height - 2 * frameThickness - (showScrollBars ? hScrollHeight : 0);
            return new Size(Math.Max(0, w), Math.Max(0, h));
        }

        /// <summary>
        /// The window size that leaves the given size for the views (the inverse of
        /// GetChildViewSize).
        /// </summary>
        public Size GetWindowSize(int width, int height)
        {
            return new Size(width + 2 * frameThickness + (showScrollBars ? vScrollWidth : 0),
                height + 2 * frameThickness + (showScrollBars ? hScrollHeight : 0));
        }

        #endregion

        #region Preselection and selection

        public bool ShiftSelection
        {
            get { return ModifierKeyHelper.IsPressed(Keys.Shift); }
        }

        /// <summary>
        /// Hit-tests the active view again at its cursor and takes the first hit as preselection.
        /// </summary>
        public void UpdatePreselection()
        {
            GraphicsScene view = ActiveView;
            if (view == null || view.CursorRay == null)
                return;
            currentHitList = view.GetSelectionHitList(view.CursorRay, view.GetDefaultSelectionHitListParams());
            PreselectionHitListChanged?.Invoke(this, new PreselectionHitListEventArgs(currentHitList));
            ReSortPreselection();
        }

        /// <summary>
        /// Sorts the hits under the cursor again under the current post filter and tool and
        /// makes the first one the preselection.
        /// </summary>
        public void ReSortPreselection()
        {
            if (currentHitList == null)
                return;
            SelectionHit first = currentHitList.GetFirstHit(CurrentSelectionPostFilter, ActiveTool);
            CurrentHit = first;
            windowContext.SetPreselectionAndPreselectionHitValue(first);
        }

        /// <summary>
        /// Clears the primary and secondary selection and raises SelectionReset; false when there
        /// was nothing selected.
        /// </summary>
        public bool CancelSelection()
        {
            if (windowContext.IsSelectionEmpty(SelectionBucket.Primary) && windowContext.IsSelectionEmpty(SelectionBucket.Secondary))
                return false;
            windowContext.ClearSelection();
            SelectionReset?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Raises SelectionChanging; true when a handler was called, so the caller reads
        /// e.Cancel.
        /// </summary>
        public bool OnSelectingChanged(SelectionChangingEventArgs e)
        {
            SelectionChangingEventHandler handler = SelectionChanging;
            if (handler == null)
                return false;
            handler(this, e);
            return true;
        }

        public event EventHandler VisibilityChanged;

        /// <summary>
        /// Raises <see cref="VisibilityChanged"/>; called when the visibility of objects shown in this window was changed.
        /// </summary>
        public void OnVisibilityChanged(EventArgs e)
        {
            VisibilityChanged?.Invoke(this, e);
        }

        public event SelectionChangingEventHandler SelectionChanging;
        public event OnPreselectionHitListChangedEventHandler PreselectionHitListChanged;
        public event EventHandler SelectionReset;

        public void HandlePreselectionChanged(INotifyDisposed subscriber, EventHandler handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);
            PreselectionChanged += handler;
            subscriber.Disposed += delegate { PreselectionChanged -= handler; };
        }

        public void HandlePreselectionHitChanged(INotifyDisposed subscriber, EventHandler handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);
            PreselectionHitChanged += handler;
            subscriber.Disposed += delegate { PreselectionHitChanged -= handler; };
        }

        public void HandleSelectionChanged(INotifyDisposed subscriber, SelectionEventHandler handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);
            SelectionChanged += handler;
            subscriber.Disposed += delegate { SelectionChanged -= handler; };
        }

        public void HandleVisibilityChanged(INotifyDisposed subscriber, EventHandler handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);
            VisibilityChanged += handler;
            subscriber.Disposed += delegate { VisibilityChanged -= handler; };
        }

        public void HandleSelectionChanging(INotifyDisposed subscribed, SelectionChangingEventHandler handler)
        {
            Argument.IsNotNull("subscribed", subscribed);
            Argument.IsNotNull("handler", handler);
            SelectionChanging += handler;
            subscribed.Disposed += delegate { SelectionChanging -= handler; };
        }

        public void HandleOnPreselectionHitListChanged(INotifyDisposed subscribed, OnPreselectionHitListChangedEventHandler handler)
        {
            Argument.IsNotNull("subscribed", subscribed);
            Argument.IsNotNull("handler", handler);
            PreselectionHitListChanged += handler;
            subscribed.Disposed += delegate { PreselectionHitListChanged -= handler; };
        }

        public void HandleSelectionReset(INotifyDisposed subscriber, EventHandler handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);
            SelectionReset += handler;
            subscriber.Disposed += delegate { SelectionReset -= handler; };
        }

        public void HandleHighlightChanged(INotifyDisposed subscriber, EventHandler handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);
            HighlightChanged += handler;
            subscriber.Disposed += delegate { HighlightChanged -= handler; };
        }

        public void HandleDisposed(INotifyDisposed subscriber, EventHandler handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);
            Disposed += handler;
            subscriber.Disposed += delegate { Disposed -= handler; };
        }

        #endregion

        #region Mouse and keyboard

        // The window's own mouse and key events are those of its host control; the views'
        // panels take most mouse input, so these do not always fire.
        public event MouseEventHandler MouseMove
        {
            add { Control.MouseMove += value; }
            remove { Control.MouseMove -= value; }
        }

        public void HandleMouseMove(INotifyDisposed subscriber, MouseEventHandler handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);
            MouseMove += handler;
            subscriber.Disposed += delegate { MouseMove -= handler; };
        }

        public event MouseEventHandler MouseDown
        {
            add { Control.MouseDown += value; }
            remove { Control.MouseDown -= value; }
        }

        public event MouseEventHandler MouseUp
        {
            add { Control.MouseUp += value; }
            remove { Control.MouseUp -= value; }
        }

        public event MouseEventHandler MouseClick
        {
            add { Control.MouseClick += value; }
            remove { Control.MouseClick -= value; }
        }

        public event MouseEventHandler MouseDoubleClick
        {
            add { Control.MouseDoubleClick += value; }
            remove { Control.MouseDoubleClick -= value; }
        }

        /// <summary>
        /// The views raise triple clicks; a handler is added to every view the window has.
        /// </summary>
        public event MouseEventHandler MouseTripleClick
        {
            add
            {
                foreach (GraphicsScene scene in scenes)
                    scene.MouseTripleClick += value;
            }
            remove
            {
                foreach (GraphicsScene scene in scenes)
                    scene.MouseTripleClick -= value;
            }
        }

        public event KeyPressEventHandler KeyPress
        {
            add { Control.KeyPress += value; }
            remove { Control.KeyPress -= value; }
        }

        public event KeyEventHandler KeyDown
        {
            add { Control.KeyDown += value; }
            remove { Control.KeyDown -= value; }
        }

        public event KeyEventHandler KeyUp
        {
            add { Control.KeyUp += value; }
            remove { Control.KeyUp -= value; }
        }

        #endregion

        #region Session, UI dimensions and measurements

        /// <summary>
        /// The session the window was made for.
        /// </summary>
        public ISession Session => this.session;

        public event EventHandler SessionUpdated;

        /// <summary>
        /// Called after the session has been updated; raises SessionUpdated.
        /// </summary>
        protected virtual void SessionUpdatedCore(object sender, EventArgs args)
        {
            SessionUpdated?.Invoke(this, args);
        }

        public event EventHandler UIDimensionsChanged;

        public void OnUIDimensionsChanged(EventArgs e)
        {
            UIDimensionsChanged?.Invoke(this, e);
        }

        /// <summary>
        /// The box around the dimensions among the window's UI objects (empty without any).
        /// </summary>
        public Box UIDimensionsBoundingBox
        {
            get
            {
                Box box = Box.Empty;
                if (rootUIObject == null)
                    return box;
                foreach (UIObject uiObject in rootUIObject.WalkObjects())
                {
                    if (uiObject is UIDimension)
                        box = box + uiObject.GetRenderingBoundBox(Matrix.Identity);
                }
                return box;
            }
        }

        public event EventHandler UIMeasurementsChanged;

        public void OnUIMeasurementsChanged(EventArgs e)
        {
            UIMeasurementsChanged?.Invoke(this, e);
        }

        #endregion

        #region Construction

        /// <summary>
        /// The window of one evaluation space of a session. useSplitButtons shows the splitter
        /// buttons that divide the window into up to four views; visible sets the control's
        /// visibility.
        /// </summary>
        protected GraphicsWindow(ISession session, IEvalContext context, IToolContext toolContext, PersistentId? pid, bool useSplitButtons, bool visible)
        {
            this.session = session;
            this.context = context;
            this.toolContext = toolContext;
            this.id = ++nextId;
            this.persistentId = pid ?? new PersistentId(Guid.NewGuid(), this.id);
            this.windowContext = new WindowContext(this);
            this.editBlend = new OblaLio.EditBlend();
            this.internalRound = new OblaLio.InternalRound();
            this.loopSelectionState = new LoopSelectionState();
            this.datumAxisCache = new DatumAxisCache();
            this.centerPointCache = new CenterPointCache();
            this.facePointCache = new FacePointCache();
            IDocument document = Document;
            if (!windows.Exists(w => w.Document == document))
                BeforeFirstWindowAdded?.Invoke(this, new SubjectEventArgs<GraphicsWindow>(this));
            windows.Add(this);
            InitializeComponent();
            InitializeLayout(useSplitButtons, useSplitButtons);
            this.Visible = visible;
            OnWindowAdded(this);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.hScrollBarLeft = new HScrollBar();
            this.hScrollBarRight = new HScrollBar();
            this.vScrollBarTop = new VScrollBar();
            this.vScrollBarBottom = new VScrollBar();
            this.SuspendLayout();
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.hScrollBarLeft);
            this.Controls.Add(this.hScrollBarRight);
            this.Controls.Add(this.vScrollBarTop);
            this.Controls.Add(this.vScrollBarBottom);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Sets up the window after construction: the hatching and section display it opens with.
        /// incGraphics is false for a window that draws nothing of its own (a dummy window).
        /// </summary>
        public virtual void Initialize(bool incGraphics, bool showHatching, bool showSection)
        {
            this.showHatching = showHatching;
            this.isDummyWindow = !incGraphics;
            if (showSection)
                this.ShowSection = true;
            this.initDone = true;
        }

        /// <summary>
        /// Throws once the window is disposed.
        /// </summary>
        protected void CheckDisposed()
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);
        }

        protected bool Deleting
        {
            get { return deleting; }
        }

        private int smallChange = 1;

        // Documents older than the per-window filter settings share one set.
        private static readonly FilterSettings globalLegacyFilterSettings = new FilterSettings();

        private ICustomSelection customSelection;
        private readonly OblaLio.EditBlend editBlend;
        private readonly OblaLio.InternalRound internalRound;
        private readonly LoopSelectionState loopSelectionState;
        private bool isDummyWindow;

        #endregion

        #region Session, document, identity

        public IEvalContext EvalContext
        {
            get { return context; }
        }

        public IDocument Document
        {
            get { return context == null ? null : context.Document; }
        }

        public ICollection<IDocument> Documents
        {
            get
            {
                IDocument document = Document;
                return document == null ? new IDocument[0] : new[] { document };
            }
        }

        public PersistentId PersistentId
        {
            get { return persistentId; }
        }

        /// <summary>
        /// The window's place among the open windows, in order of creation.
        /// </summary>
        public int Index
        {
            get { return windows.IndexOf(this); }
        }

        public ViewProjection ViewProjection
        {
            get { return viewProjection; }
        }

        public OblaLio.Display.SceneGraph Rendering
        {
            get { return rendering; }
            set { rendering = value; }
        }

        public bool IsDummyWindow
        {
            get { return isDummyWindow; }
        }

        public bool IsViewProjectionLocked
        {
            get { return isViewProjectionLockeed; }
            set { isViewProjectionLockeed = value; }
        }

        public bool ContainsRefImage
        {
            get { return containsRefImage; }
        }

        #endregion

        #region Section

        /// <summary>
        /// Whether the section tool cuts the model at SectionPlane. Changing it updates the body
        /// sections and raises ShowSectionChanged.
        /// </summary>
        public bool ShowSection
        {
            get { return showSection; }
            set
            {
                if (showSection == value)
                    return;
                showSection = value;
                UpdateBodySections();
                OnShowSectionChanged(EventArgs.Empty);
                UpdateScenes(UpdateSceneType.All, false, false);
            }
        }

        /// <summary>
        /// The section plane in scene coordinates: SectionPlaneInSectionSpace carried by the
        /// section site's transform where the site has one.
        /// </summary>
        public IPlane SectionPlane
        {
            get
            {
                IPlane plane = SectionPlaneInSectionSpace;
                if (plane == null || !HasSectionSiteToSceneTransform)
                    return plane;
                return plane.CreateTransformedCopy(SectionSiteToSceneTransform);
            }
        }

        public double MinorGridSizeInUserUnits
        {
            get { return minorGridSize; }
        }

        public int MinorsInMajor
        {
            get { return minorsInMajor; }
        }

        /// <summary>
        /// How far the grid reaches when there is nothing to fit it to: one major grid cell.
        /// </summary>
        public virtual double GetEmptyGridExtent()
        {
            return minorGridSize * minorsInMajor;
        }

        public IDesignSection[] BodySections
        {
            get { return BodySectionsCore; }
        }

        public IDesignSection DesignSection
        {
            get { return DesignSectionCore; }
        }

        public void UpdateBodySections()
        {
            isBodySectionUpdatePending = false;
            DoUpdateBodySectionsCore();
        }

        /// <summary>
        /// The sections of desBody: in the explicit (cross-section) designs when isExplicit,
        /// else in the window's own design section.
        /// </summary>
        public bool TryGetBodySection(bool isExplicit, IDesignBody desBody, out IBodySection[] bodySections)
        {
            var found = new List<IBodySection>();
            IDesignSection[] sections = isExplicit ? BodySectionsCore : new[] { DesignSectionCore };
            if (sections != null)
            {
                foreach (IDesignSection section in sections)
                {
                    IBodySection bodySection;
                    if (section != null && section.TryGetBodySection(desBody, out bodySection))
                        found.Add(bodySection);
                }
            }
            bodySections = found.ToArray();
            return found.Count > 0;
        }

        public Flag DisableSubdivideSketch { get; set; } = new Flag();

        #endregion

        #region Scroll bars

        /// <summary>
        /// Documents older than the scroll bar setting always show them.
        /// </summary>
        private static bool ShowScrollBars
        {
            get { return LegacyBehavior.IsLegacy(LegacyBehavior.ShowScrollBars) || UserSettings.Default.ShowScrollBars; }
        }

        public void UpdateShowScrollBars()
        {
            bool show = ShowScrollBars;
            if (show == showScrollBars)
                return;
            showScrollBars = show;
            UpdateLayout(false);
            Invalidate();
        }

        #endregion

        #region Preselection

        public virtual void SetPreselection(SelectionHit selectionHit)
        {
            CurrentHit = selectionHit ?? SelectionHit.Empty;
            PreselectionHit = selectionHit;
        }

        public void OnPreselectionHitListChanged(PreselectionHitListEventArgs e)
        {
            PreselectionHitListChanged?.Invoke(this, e);
        }

        public SelectionHit CurrentHitOnMouseLeave
        {
            get { return currentHitOnMouseLeave; }
        }

        public SelectionHit HandleHit
        {
            get { return handleHit; }
        }

        public bool StickySelectionAlt { get; set; }

        #endregion

        #region Analysis options

        private bool isDefaultFaceCurvMinColor = true;
        private Color defaultFaceCurvMinColor = Color.Blue;
        private Color faceCurvMinColor = Color.Blue;
        private bool isDefaultFaceCurvMaxColor = true;
        private Color defaultFaceCurvMaxColor = Color.Red;
        private Color faceCurvMaxColor = Color.Red;
        private AnalysisGridShowFaceGridAs showFaceGridAs;
        private AnalysisGridShowFaceGridShadingAs showFaceGridShadingAs;
        private bool isDefaultGridColor = true;
        private float faceGridShadingTextureScale = 1f;
        private bool isDefaultEdgeCurvatureColor = true;
        private Color edgeCurvatureColor = Color.Red;
        private double edgeCurvatureScale = 1.0;
        private int edgeCurvatureDensity = 1;

        public IAnalysisFaceCurvatureOptions AnalysisFaceCurvatureOptions
        {
            get { return this; }
        }

        public IAnalysisGridOptions AnalysisGridOptions
        {
            get { return this; }
        }

        public IAnalysisEdgeCurvatureOptions AnalysisEdgeCurvatureOptions
        {
            get { return this; }
        }

        public bool ShowFaceCurvature
        {
            get { return showCurvature; }
            set { showCurvature = value; }
        }

        public bool IsDefaultFaceCurvMinColor
        {
            get { return isDefaultFaceCurvMinColor; }
            set { isDefaultFaceCurvMinColor = value; }
        }

        public Color DefaultFaceCurvMinColor
        {
            get { return defaultFaceCurvMinColor; }
            set { defaultFaceCurvMinColor = value; }
        }

        /// <summary>
        /// The default colour while IsDefaultFaceCurvMinColor, else the one set.
        /// </summary>
        public Color FaceCurvMinColor
        {
            get { return isDefaultFaceCurvMinColor ? defaultFaceCurvMinColor : faceCurvMinColor; }
            set { faceCurvMinColor = value; }
        }

        public bool IsDefaultFaceCurvMaxColor
        {
            get { return isDefaultFaceCurvMaxColor; }
            set { isDefaultFaceCurvMaxColor = value; }
        }

        public Color DefaultFaceCurvMaxColor
        {
            get { return defaultFaceCurvMaxColor; }
            set { defaultFaceCurvMaxColor = value; }
        }

        public Color FaceCurvMaxColor
        {
            get { return isDefaultFaceCurvMaxColor ? defaultFaceCurvMaxColor : faceCurvMaxColor; }
            set { faceCurvMaxColor = value; }
        }

        public bool TryGetAnalysisCurvature(out AnalysisFacesCurvatureDrawInfo analysisCurvature)
        {
            analysisCurvature = this.analysisCurvature;
            return showCurvature && analysisCurvature != null;
        }

        public bool ShowGrid
        {
            get { return showGrid; }
            set { showGrid = value; }
        }

        public AnalysisGridShowFaceGridAs ShowFaceGridAs
        {
            get { return showFaceGridAs; }
            set { showFaceGridAs = value; }
        }

        public AnalysisGridShowFaceGridShadingAs ShowFaceGridShadingAs
        {
            get { return showFaceGridShadingAs; }
            set { showFaceGridShadingAs = value; }
        }

        public bool IsDefaultGridColor
        {
            get { return isDefaultGridColor; }
            set { isDefaultGridColor = value; }
        }

        public Color GridColor
        {
            get { return gridColor; }
            set { gridColor = value; }
        }

        public float FaceGridShadingTextureScale
        {
            get { return faceGridShadingTextureScale; }
            set { faceGridShadingTextureScale = value; }
        }

        public bool TryGetAnalysisGrid(out Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>> faces)
        {
            faces = this.faces;
            return showGrid && faces != null && faces.Count > 0;
        }

        public bool ShowEdgeCurvature
        {
            get { return showEdgeCurvature; }
            set { showEdgeCurvature = value; }
        }

        public bool IsDefaultEdgeCurvatureColor
        {
            get { return isDefaultEdgeCurvatureColor; }
            set { isDefaultEdgeCurvatureColor = value; }
        }

        public Color EdgeCurvatureColor
        {
            get { return edgeCurvatureColor; }
            set { edgeCurvatureColor = value; }
        }

        public double EdgeCurvatureScale
        {
            get { return edgeCurvatureScale; }
            set { edgeCurvatureScale = value; }
        }

        public int EdgeCurvatureDensity
        {
            get { return edgeCurvatureDensity; }
            set { edgeCurvatureDensity = value; }
        }

        #endregion

        #region Shared topology display

        private bool shareTopoEdgeDisplay;
        private bool shareTopoShowSingleBeamConnectivity;
        private bool shareTopoShowOnePointBeamConnectivity;
        private bool shareTopoShowTwoPointBeamConnectivity;
        private bool shareTopoShowDoubleSharedEdgeConnectivity;
        private bool shareTopoShowTripleSharedEdgeConnectivity;
        private bool shareTopoShowMultipleSharedEdgeConnectivity;
        private bool shareTopoShowSingleFreeEdgeConnectivity;
        private bool shareTopoShowDoubleFreeEdgeConnectivity;
        private bool shareTopoShowFailedShareFaceConnectivity;

        public SharedTopoWindowInfo SharedTopoWindowInfo
        {
            get { return sharedTopoWindowInfo; }
        }

        // Sets one display flag; the scenes are updated only when it changed and asked for.
        private void SetDisplayFlag(ref bool flag, bool value, bool updateScenes)
        {
            if (flag == value)
                return;
            flag = value;
            if (updateScenes)
                UpdateScenes(UpdateSceneType.All, false, false);
        }

        public bool ShareTopoShowConnectivity
        {
            get { return shareTopoShowConnectivity; }
        }

        public void SetShareTopoShowConnectivity(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref shareTopoShowConnectivity, show, updateScenes);
        }

        public bool ShareTopoEdgeDisplay
        {
            get { return shareTopoEdgeDisplay; }
        }

        /// <summary>
        /// Sets both the edge and the obscured edge display.
        /// </summary>
        public void SetShareTopoEdgeDisplay(bool shareTopoEdgeDisplay, bool updateScenes)
        {
            this.shareTopoObscuredEdgeDisplay = shareTopoEdgeDisplay;
            SetDisplayFlag(ref this.shareTopoEdgeDisplay, shareTopoEdgeDisplay, updateScenes);
        }

        public bool ShareTopoObscuredEdgeDisplay
        {
            get { return shareTopoObscuredEdgeDisplay; }
        }

        public void SetShareTopoObscuredEdgeDisplay(bool shareTopoEdgeDisplay, bool updateScenes)
        {
            SetDisplayFlag(ref shareTopoObscuredEdgeDisplay, shareTopoEdgeDisplay, updateScenes);
        }

        public bool ShareTopoFaceDisplay
        {
            get { return shareTopoFaceDisplay; }
        }

        public void SetShareTopoFaceDisplay(bool shareTopoFaceDisplay, bool updateScenes)
        {
            SetDisplayFlag(ref this.shareTopoFaceDisplay, shareTopoFaceDisplay, updateScenes);
        }

        public bool ShareTopoVertexDisplay
        {
            get { return shareTopoVertexDisplay; }
        }

        /// <summary>
        /// Vertices are shown while connectivity is shown with the vertex display on.
        /// </summary>
        public bool ShareTopoShowVertex
        {
            get { return shareTopoShowConnectivity && shareTopoVertexDisplay; }
        }

        public void SetShareTopoVertexDisplay(bool shareTopoVertexDisplay, bool updateScenes)
        {
            SetDisplayFlag(ref this.shareTopoVertexDisplay, shareTopoVertexDisplay, updateScenes);
        }

        /// <summary>
        /// How many of the single, one-point and two-point beam flags are on (0 to 3); the setter
        /// sets all three.
        /// </summary>
        public int ShareTopoShowFreeBeamConnectivity
        {
            get
            {
                return (shareTopoShowSingleBeamConnectivity ? 1 : 0) + (shareTopoShowOnePointBeamConnectivity ? 1 : 0) +
                       (shareTopoShowTwoPointBeamConnectivity ? 1 : 0);
            }
        }

        public void SetShareTopoShowFreeBeamConnectivity(bool show, bool updateScenes)
        {
            shareTopoShowSingleBeamConnectivity = show;
            shareTopoShowOnePointBeamConnectivity = show;
            shareTopoShowTwoPointBeamConnectivity = show;
            if (updateScenes)
                UpdateScenes(UpdateSceneType.All, false, false);
        }

        public bool ShareTopoShowSingleBeamConnectivity
        {
            get { return shareTopoShowSingleBeamConnectivity; }
        }

        public void SetShareTopoShowSingleBeamConnectivity(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref shareTopoShowSingleBeamConnectivity, show, updateScenes);
        }

        public bool ShareTopoShowOnePointBeamConnectivity
        {
            get { return shareTopoShowOnePointBeamConnectivity; }
        }

        public void SetShareTopoShowOnePointBeamConnectivity(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref shareTopoShowOnePointBeamConnectivity, show, updateScenes);
        }

        public bool ShareTopoShowTwoPointBeamConnectivity
        {
            get { return shareTopoShowTwoPointBeamConnectivity; }
        }

        public void SetShareTopoShowTwoPointBeamConnectivity(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref shareTopoShowTwoPointBeamConnectivity, show, updateScenes);
        }

        /// <summary>
        /// How many of the double, triple and multiple shared edge flags are on (0 to 3); the
        /// setter sets all three.
        /// </summary>
        public int ShareTopoShowSharedEdgeConnectivity
        {
            get
            {
                return (shareTopoShowDoubleSharedEdgeConnectivity ? 1 : 0) + (shareTopoShowTripleSharedEdgeConnectivity ? 1 : 0) +
                       (shareTopoShowMultipleSharedEdgeConnectivity ? 1 : 0);
            }
        }

        public void SetShareTopoShowSharedEdgeConnectivity(bool show, bool updateScenes)
        {
            shareTopoShowDoubleSharedEdgeConnectivity = show;
            shareTopoShowTripleSharedEdgeConnectivity = show;
            shareTopoShowMultipleSharedEdgeConnectivity = show;
            if (updateScenes)
                UpdateScenes(UpdateSceneType.All, false, false);
        }

        public bool ShareTopoDimShaded
        {
            get { return shareTopoDimShaded; }
        }

        public void SetShareTopoDimShaded(bool dim, bool updateScenes)
        {
            SetDisplayFlag(ref shareTopoDimShaded, dim, updateScenes);
        }

        public bool ShareTopoShowDoubleSharedEdgeConnectivity
        {
            get { return shareTopoShowDoubleSharedEdgeConnectivity; }
        }

        public void SetShareTopoShowDoubleSharedEdgeConnectivity(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref shareTopoShowDoubleSharedEdgeConnectivity, show, updateScenes);
        }

        public bool ShareTopoShowTripleSharedEdgeConnectivity
        {
            get { return shareTopoShowTripleSharedEdgeConnectivity; }
        }

        public void SetShareTopoShowTripleSharedEdgeConnectivity(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref shareTopoShowTripleSharedEdgeConnectivity, show, updateScenes);
        }

        public bool ShareTopoShowMultipleSharedEdgeConnectivity
        {
            get { return shareTopoShowMultipleSharedEdgeConnectivity; }
        }

        public void SetShareTopoShowMultipleSharedEdgeConnectivity(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref shareTopoShowMultipleSharedEdgeConnectivity, show, updateScenes);
        }

        /// <summary>
        /// How many of the single and double free edge flags are on (0 to 2); the setter sets both.
        /// </summary>
        public int ShareTopoShowFreeEdgeConnectivity
        {
            get { return (shareTopoShowSingleFreeEdgeConnectivity ? 1 : 0) + (shareTopoShowDoubleFreeEdgeConnectivity ? 1 : 0); }
        }

        public void SetShareTopoShowFreeEdgeConnectivity(bool show, bool updateScenes)
        {
            shareTopoShowSingleFreeEdgeConnectivity = show;
            shareTopoShowDoubleFreeEdgeConnectivity = show;
            if (updateScenes)
                UpdateScenes(UpdateSceneType.All, false, false);
        }

        public bool ShareTopoShowSingleFreeEdgeConnectivity
        {
            get { return shareTopoShowSingleFreeEdgeConnectivity; }
        }

        public void SetShareTopoShowSingleFreeEdgeConnectivity(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref shareTopoShowSingleFreeEdgeConnectivity, show, updateScenes);
        }

        public bool ShareTopoShowDoubleFreeEdgeConnectivity
        {
            get { return shareTopoShowDoubleFreeEdgeConnectivity; }
        }

        public void SetShareTopoShowDoubleFreeEdgeConnectivity(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref shareTopoShowDoubleFreeEdgeConnectivity, show, updateScenes);
        }

        public bool ShareTopoShowFailedShareFaceConnectivity
        {
            get { return shareTopoShowFailedShareFaceConnectivity; }
        }

        public void SetShareTopoShowFailedShareFaceConnectivity(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref shareTopoShowFailedShareFaceConnectivity, show, updateScenes);
        }

        #endregion

        #region Display flags

        private bool showLightweight;
        private int lightweightOpacity = 128;
        private bool showSketchConstraintColors;
        private bool showPhysicsConditionsBadges = true;
        private bool showActiveContactsMarkers;

        public bool ShowVertices
        {
            get { return showVertices; }
        }

        public void SetShowVertices(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref showVertices, show, updateScenes);
        }

        public bool ShowPeriscope
        {
            get { return showPeriscope; }
        }

        public void SetShowPeriscope(bool show, bool update)
        {
            SetDisplayFlag(ref showPeriscope, show, update);
        }

        public bool ShowLightweight
        {
            get { return showLightweight; }
        }

        public void SetShowLightweight(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref showLightweight, show, updateScenes);
        }

        public int LightweightOpacity
        {
            get { return lightweightOpacity; }
        }

        public void SetLightweightOpacity(int opacity, bool updateScenes)
        {
            if (lightweightOpacity == opacity)
                return;
            lightweightOpacity = opacity;
            if (updateScenes)
                UpdateScenes(UpdateSceneType.All, false, false);
        }

        public bool ShowZoomLegend
        {
            get { return showZoomLegend; }
        }

        /// <summary>
        /// Returns whether the setting changed.
        /// </summary>
        public bool SetShowZoomLegend(bool show, bool updateScenes)
        {
            if (showZoomLegend == show)
                return false;
            SetDisplayFlag(ref showZoomLegend, show, updateScenes);
            return true;
        }

        public bool ShowSketchConstraintTips
        {
            get { return showSketchConstraintTips; }
        }

        public bool SetShowSketchConstraintTips(bool show, bool updateScenes)
        {
            if (showSketchConstraintTips == show)
                return false;
            SetDisplayFlag(ref showSketchConstraintTips, show, updateScenes);
            return true;
        }

        public bool ShowSketchConstraintColors
        {
            get { return showSketchConstraintColors; }
        }

        public bool SetShowSketchConstraintColors(bool show, bool updateScenes)
        {
            if (showSketchConstraintColors == show)
                return false;
            SetDisplayFlag(ref showSketchConstraintColors, show, updateScenes);
            return true;
        }

        #endregion

        #region Physics and special results

        public IPhysicsOperation ActivePhysicsOperation
        {
            get { return activePhysicsOperation; }
        }

        /// <summary>
        /// The render items of the active physics root's conditions and contacts, built on first read after
        /// they were invalidated.
        /// </summary>
        public PhysicsRootItem PhysicsRootItem
        {
            get
            {
                if (physicsRootItem == null)
                    physicsRootItem = GraphicsScene.GetPhysicsConditionsRenderItems(this);
                return physicsRootItem;
            }
        }

        public IPhysicsRoot ActivePhysicsRoot
        {
            get { return activePhysicsRoot; }
        }

        private IPhysicsRoot activePhysicsRoot;

        /// <summary>
        /// Shows the given physics root's conditions in the window; clearRenderList drops the cached render
        /// data so it is drawn from scratch.
        /// </summary>
        public void SetActivePhysicsRoot(IPhysicsRoot physicsRoot, bool clearRenderList)
        {
            if (activePhysicsRoot == physicsRoot)
                return;
            activePhysicsRoot = physicsRoot;
            InvalidatePhysicsRootItem();
            UpdateScenes(UpdateSceneType.All, clearRenderList, false);
        }

        /// <summary>
        /// Drops the physics render items, so they are built again from the active root when next read.
        /// </summary>
        public void InvalidatePhysicsRootItem()
        {
            ClearPhysicsRootItem();
        }

        private void ClearPhysicsRootItem()
        {
            if (physicsRootItem != null && !physicsRootItem.IsEmpty)
                physicsRootItem.Dispose();
            physicsRootItem = null;
        }

        /// <summary>
        /// Places the minimum and maximum markers (SetShowPhysicsMinMaxMarkers shows them).
        /// </summary>
        public void SetPhysicsMinMaxMarkerPosition(Point3D minMarker, Point3D maxMarker, bool updateScenes)
        {
            physicsMinMaxInternal = new PhysicsMinMax(minMarker, maxMarker);
            if (updateScenes)
                UpdateScenes(UpdateSceneType.All, false, false);
        }

        public bool IsDiscoSetupAutomaticContact
        {
            get { return isDiscoSetupAutomaticContact; }
        }

        public bool IsDiscoSetupConditions
        {
            get { return isDiscoSetupConditions; }
        }

        public bool IsDiscoSetupMaterial
        {
            get { return isDiscoSetupMaterial; }
        }

        public bool IsDiscoSharedTopoReviewOperation
        {
            get { return isDiscosSharedTopoReviewOperation; }
        }

        public bool IsDiscoShareTopoTool
        {
            get { return isDiscoSharedTopoTool; }
        }

        public bool IsDiscoUnshareTopoTool
        {
            get { return isDiscoUnhareTopoTool; }
        }

        public bool IsDiscoQuickScope
        {
            get { return isDiscoQuickScope; }
        }

        public bool ShowPhysicsConditionsArrows
        {
            get { return showPhysicsConditionsArrows; }
        }

        public void SetShowPhysicsConditionsArrows(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref showPhysicsConditionsArrows, show, updateScenes);
        }

        public bool ShowPhysicsConditionsAnchors
        {
            get { return showPhysicsConditionsAnchors; }
        }

        public void SetShowPhysicsConditionsAnchors(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref showPhysicsConditionsAnchors, show, updateScenes);
        }

        public bool ShowPhysicsConditionsBadges
        {
            get { return showPhysicsConditionsBadges; }
        }

        public void SetShowPhysicsConditionsBadges(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref showPhysicsConditionsBadges, show, updateScenes);
        }

        public bool ShowActiveContactsMarkers
        {
            get { return showActiveContactsMarkers; }
        }

        public void SetShowActiveContactsMarkers(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref showActiveContactsMarkers, show, updateScenes);
        }

        public bool ShowPhysicsMinMaxMarkers
        {
            get { return showPhysicsMinMaxMarkers; }
        }

        public bool SetShowPhysicsMinMaxMarkers(bool show, bool updateScenes)
        {
            if (showPhysicsMinMaxMarkers == show)
                return false;
            SetDisplayFlag(ref showPhysicsMinMaxMarkers, show, updateScenes);
            return true;
        }

        public PhysicsMinMax PhysicsMinMaxInternal
        {
            get { return physicsMinMaxInternal; }
        }

        public bool IsMinimumFeatureSizeVisible
        {
            get { return isMinimumFeatureSizeVisible; }
        }

        public void ShowMinimumFeatureSize(bool show, bool updateScenes)
        {
            SetDisplayFlag(ref isMinimumFeatureSizeVisible, show, updateScenes);
        }

        public double MinimumFeatureSize
        {
            get { return minimumFeatureSize; }
        }

        public void SetMinimumFeatureSize(double size, bool updateScenes)
        {
            if (minimumFeatureSize == size)
                return;
            minimumFeatureSize = size;
            if (updateScenes)
                UpdateScenes(UpdateSceneType.All, false, false);
        }

        public Dictionary<IEvaluation, TopOptPreviewItem> TopoOptPreview
        {
            get { return topoOptPreview; }
        }

        public void SetTopoOptPreview(Dictionary<IEvaluation, TopOptPreviewItem> preview, bool updateScenes)
        {
            topoOptPreview = preview;
            if (updateScenes)
                UpdateScenes(UpdateSceneType.All, false, false);
        }

        public bool AllowSpecialResultsEnclosureSelection
        {
            get { return allowSpecialResultsEnclosureSelection; }
            set { allowSpecialResultsEnclosureSelection = value; }
        }

        public bool SrSelectionToolActive { get; set; }
        public bool DrawBoundaryConditions { get; set; }
        public bool OverrideTransparency { get; set; }
        public bool EnableFlashlight { get; set; }
        public bool ToolSupportsFlashlight { get; set; }
        public bool TemporarilyDisableResults { get; set; }
        public bool HideSrResultsWhileDragging { get; set; }

        /// <summary>
        /// Special results graphics show while the results are active and not turned off for now.
        /// </summary>
        public bool SrGraphicsShown
        {
            get { return GraphicsSceneContext.SpecialResultsActive && !TemporarilyDisableResults; }
        }

        /// <summary>
        /// Makes the bodies under the special results transparent, or not, as the results are now
        /// shown or hidden (TemporarilyDisableResults, OverrideTransparency, flashlight), and redraws.
        /// The overlay manager is made on first use; making it applies it.
        /// </summary>
        public void ForceUpdateSrTransparency()
        {
            if (specialResultsBodyOverlayManager == null)
            {
                specialResultsBodyOverlayManager = new SpecialResultsBodyOverlayManager(this);
                return;
            }
            specialResultsBodyOverlayManager.Update();
            UpdateScenes();
        }

        /// <summary>
        /// Keeps the bodies transparent whatever else holds while transparent is true.
        /// </summary>
        public void ForceTransparent(bool transparent)
        {
            if (specialResultsBodyOverlayManager == null)
                specialResultsBodyOverlayManager = new SpecialResultsBodyOverlayManager(this);
            specialResultsBodyOverlayManager.ForceTransparent(transparent);
            UpdateScenes();
        }

        #endregion

        #region Markup

        public bool MouseInPoi { get; set; }

        public ConnectMarkupPoi ConnectEditingPoi
        {
            get { return editingPoi; }
            set { editingPoi = value; }
        }

        public bool ConnectOverTextingFrame
        {
            get { return connectOverTextingFrame; }
        }

        public bool ConnectTexting
        {
            get { return connectTexting; }
        }

        public bool ConnectPoiTexting
        {
            get { return connectPoiTexting; }
        }

        public Point3D ConnectTextAnchor
        {
            get { return connectTextAnchor; }
        }

        #endregion

        #region Selection state

        /// <summary>
        /// The kind the next click selects: secondary while Alt selects, else primary.
        /// </summary>
        public SelectionType NextSelectionType
        {
            get { return NextSelectionAlt ? SelectionType.Secondary : SelectionType.Primary; }
        }

        public bool IsSelected(IEvaluation eval)
        {
            IRootContext root = RootContext;
            return eval != null && root != null && root.Selection.Contains(eval);
        }

        public IDatum SuperSketchDatum
        {
            get { return _implicitSuperSketchDatum; }
        }

        #endregion

        #region Navigation styles

        // The mouse and key combinations that pan, zoom and spin, as the user set them.
        private static NavigationStyle PanStyle
        {
            get { return UserSettings.Default.PanStyle; }
        }

        private static NavigationStyle ZoomStyle
        {
            get { return UserSettings.Default.ZoomStyle; }
        }

        private static NavigationStyle SpinStyle
        {
            get { return UserSettings.Default.SpinStyle; }
        }

        #endregion
            #region Layout of the views, splitters and scroll bars

        /// <summary>
        /// Where a left press on the window (outside the views) began a drag.
        /// </summary>
        private enum MouseDownState
        {
            None,
            VSplitter,
            HSplitter,
            Splitter
        }

        // The width of the stripe between two panes, and of a splitter button across its scroll bar.
        private const int SplitterWidth = 4;

        // The share of the width the left panes take (hSplit is the share of the height the top panes take).
        private float vSplit = 0.5f;

        /// <summary>
        /// Shows the views of the arrangement, the left ones taking leftShare of the width and the top ones
        /// topShare of the height (each between 0 and 1; HSplit and VSplit read them back), and lays them out.
        /// </summary>
        public void Split(ViewArrangement arrangement, float leftShare, float topShare)
        {
            this.vSplit = Math.Max(0f, Math.Min(1f, leftShare));
            this.hSplit = Math.Max(0f, Math.Min(1f, topShare));
            // Scene 0 is at the top left, 1 top right, 2 bottom right, 3 bottom left.
            bool[] show = new bool[4];
            show[0] = true;
            switch (arrangement)
            {
                case ViewArrangement.TwoVertical:
                    show[1] = true;
                    break;
                case ViewArrangement.TwoHorizontal:
                    show[3] = true;
                    break;
                case ViewArrangement.Four:
                    show[1] = show[2] = show[3] = true;
                    break;
            }
            for (int i = 0; i < scenes.Count && i < show.Length; i++)
                scenes[i].Visible = show[i];
            // The first view is taken when none is selected yet (there are no scroll positions to carry
            // over) or the selected one is no longer shown.
            if (selectedScene == null && scenes.Count > 0)
                selectedScene = scenes[0];
            else if (selectedScene != null && !selectedScene.Visible)
                SetSelectedView(scenes[0]);
            UpdateLayout(true);
            Invalidate();
        }

        /// <summary>
        /// Places the panes of the visible views, the stripes between them, the scroll bars and the splitter
        /// buttons in the window's client area. splitPossiblyChanged: the panes' sizes may have changed, so the
        /// scroll bars are set again at the next paint.
        /// </summary>
        public void UpdateLayout(bool splitPossiblyChanged)
        {
            if (panels == null)
                return;
            Size client = ClientSize;
            clientWidth = client.Width;
            clientHeight = client.Height;
            vScrollWidth = SystemInformation.VerticalScrollBarWidth;
            hScrollHeight = SystemInformation.HorizontalScrollBarHeight;

            visibleCnt = 0;
            for (int i = 0; i < viewHostVisible.Length; i++)
            {
                viewHostVisible[i] = i < scenes.Count && scenes[i].Visible;
                if (viewHostVisible[i])
                    visibleCnt++;
            }
            // A window without views shows its first pane.
            if (visibleCnt == 0)
            {
                viewHostVisible[0] = true;
                visibleCnt = 1;
            }

            visibleTop = viewHostVisible[0] || viewHostVisible[1];
            visibleBot = viewHostVisible[2] || viewHostVisible[3];
            visibleLeft = viewHostVisible[0] || viewHostVisible[3];
            visibleRigt = viewHostVisible[1] || viewHostVisible[2];

            Size inner = GetChildViewSize(clientWidth, clientHeight);
            int left = frameThickness;
            int top = frameThickness;
            int gap = SplitterWidth + 2 * frameThickness;

            // Column widths and row heights, split by the stripes where both sides show.
            SplitLength(inner.Width, gap, vSplit, visibleLeft, visibleRigt, out leftPaneWidth, out rigtPaneWidth);
            SplitLength(inner.Height, gap, hSplit, visibleTop, visibleBot, out topPaneHeight, out botPaneHeight);

            // A pane whose row (column) partner is hidden takes the whole row (column).
            int w0, w1, w2, w3, h0, h1, h2, h3;
            SplitLength(inner.Width, gap, vSplit, viewHostVisible[0], viewHostVisible[1], out w0, out w1);
            SplitLength(inner.Width, gap, vSplit, viewHostVisible[3], viewHostVisible[2], out w3, out w2);
            SplitLength(inner.Height, gap, hSplit, viewHostVisible[0], viewHostVisible[3], out h0, out h3);
            SplitLength(inner.Height, gap, hSplit, viewHostVisible[1], viewHostVisible[2], out h1, out h2);

            viewHostBox[0] = new Rectangle(left, top, w0, h0);
            viewHostBox[1] = new Rectangle(viewHostVisible[0] ? left + w0 + gap : left, top, w1, h1);
            viewHostBox[3] = new Rectangle(left, viewHostVisible[0] ? top + h0 + gap : top, w3, h3);
            viewHostBox[2] = new Rectangle(viewHostVisible[3] ? left + w3 + gap : left, viewHostVisible[1] ? top + h1 + gap : top, w2, h2);

            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].Bounds = viewHostBox[i];
                panels[i].Visible = viewHostVisible[i];
            }

            // The stripes between the panes: a negative start means the stripe is absent.
            bool vStripeShown = visibleLeft && visibleRigt;
            bool hStripeShown = visibleTop && visibleBot;
            vSplitterStripeTop = vStripeShown ? top : -1;
            hSplitterStripeLeft = hStripeShown ? left : -1;
            vSplitterStripe = vStripeShown ? new Rectangle(left + leftPaneWidth + frameThickness, top, SplitterWidth, inner.Height) : Rectangle.Empty;
            hSplitterStripe = hStripeShown ? new Rectangle(left, top + topPaneHeight + frameThickness, inner.Width, SplitterWidth) : Rectangle.Empty;
            vStripe = vSplitterStripe;
            hStripe = hSplitterStripe;
            checkSplitter = vStripeShown && hStripeShown;
            splitterBox = checkSplitter ? Rectangle.Intersect(vSplitterStripe, hSplitterStripe) : Rectangle.Empty;

            // The scroll bars run beside the panes on the right and at the bottom; the top and left ones serve
            // the whole height (width) when there is one row (column).
            int barLeft = clientWidth - frameThickness - vScrollWidth;
            int barTop = clientHeight - frameThickness - hScrollHeight;
            vOffset = top;
            vOffset2 = hStripeShown ? top + topPaneHeight + gap : top;
            hOffset = left;
            hOffset2 = vStripeShown ? left + leftPaneWidth + gap : left;

            // The splitter buttons sit at the start of a scroll bar while its direction is not split.
            showHSplitterButton = showSplitButtons && showScrollBars && !hStripeShown;
            showVSplitterButton = showSplitButtons && showScrollBars && !vStripeShown;
            int vButton = showHSplitterButton ? SplitterWidth : 0;
            int hButton = showVSplitterButton ? SplitterWidth : 0;
            hSplitterButtonBox = showHSplitterButton ? new Rectangle(barLeft, top, vScrollWidth, SplitterWidth) : Rectangle.Empty;
            vSplitterButtonBox = showVSplitterButton ? new Rectangle(left, barTop, SplitterWidth, hScrollHeight) : Rectangle.Empty;

            vScrollBarTop.Bounds = new Rectangle(barLeft, vOffset + vButton, vScrollWidth, Math.Max(0, (hStripeShown ? topPaneHeight : inner.Height) - vButton));
            vScrollBarBottom.Bounds = new Rectangle(barLeft, vOffset2, vScrollWidth, botPaneHeight);
            hScrollBarLeft.Bounds = new Rectangle(hOffset + hButton, barTop, Math.Max(0, (vStripeShown ? leftPaneWidth : inner.Width) - hButton), hScrollHeight);
            hScrollBarRight.Bounds = new Rectangle(hOffset2, barTop, rigtPaneWidth, hScrollHeight);
            vScrollBarTop.Visible = showScrollBars;
            vScrollBarBottom.Visible = showScrollBars && hStripeShown;
            hScrollBarLeft.Visible = showScrollBars;
            hScrollBarRight.Visible = showScrollBars && vStripeShown;

            if (splitPossiblyChanged)
                updateScrollBars = true;
        }

        /// <summary>
        /// Splits a length between two sides at the share given to the first, leaving the gap between them
        /// when both show; a side alone takes the whole length, a hidden side none.
        /// </summary>
        private static void SplitLength(int length, int gap, float share, bool first, bool second, out int firstLength, out int secondLength)
        {
            if (first && second)
            {
                int free = Math.Max(0, length - gap);
                firstLength = (int)Math.Round(free * share);
                secondLength = free - firstLength;
            }
            else
            {
                firstLength = first ? length : 0;
                secondLength = second ? length : 0;
            }
        }

        /// <summary>
        /// A press on the window outside the views: a left press on a stripe or splitter button starts dragging
        /// the split.
        /// </summary>
        protected void OnJournalStepMouseDown(MouseButtons button, int clicks, int x, int y, int delta)
        {
            mouseDownState = MouseDownState.None;
            if (button != MouseButtons.Left || !enableSplitButtons)
                return;
            Point pt = new Point(x, y);
            if (checkSplitter && splitterBox.Contains(pt))
                mouseDownState = MouseDownState.Splitter;
            else if ((vSplitterStripeTop >= 0 && vSplitterStripe.Contains(pt)) || (showVSplitterButton && vSplitterButtonBox.Contains(pt)))
                mouseDownState = MouseDownState.VSplitter;
            else if ((hSplitterStripeLeft >= 0 && hSplitterStripe.Contains(pt)) || (showHSplitterButton && hSplitterButtonBox.Contains(pt)))
                mouseDownState = MouseDownState.HSplitter;
            if (mouseDownState != MouseDownState.None)
            {
                mouseDownPoint = pt;
                Control.Capture = true;
            }
        }

        public void DoOnMouseMove(MouseEventArgs e)
        {
            if (mouseDownState == MouseDownState.None)
                return;
            Size inner = GetChildViewSize(ClientSize.Width, ClientSize.Height);
            Rectangle stripe;
            if (mouseDownState == MouseDownState.VSplitter || mouseDownState == MouseDownState.Splitter)
            {
                stripe = new Rectangle(Math.Max(frameThickness, Math.Min(e.X, frameThickness + inner.Width)), frameThickness, SplitterWidth, inner.Height);
                DrawStrip(vStrip, stripe);
            }
            if (mouseDownState == MouseDownState.HSplitter || mouseDownState == MouseDownState.Splitter)
            {
                stripe = new Rectangle(frameThickness, Math.Max(frameThickness, Math.Min(e.Y, frameThickness + inner.Height)), inner.Width, SplitterWidth);
                DrawStrip(hStrip, stripe);
            }
        }

        /// <summary>
        /// Ends a split drag: the split moves to where the mouse was let go. A view dragged out past the
        /// window's edge is hidden; dragging a splitter button in shows the views on the other side.
        /// </summary>
        public void DoOnMouseUp(MouseEventArgs e)
        {
            MouseDownState state = mouseDownState;
            EndSplitDrag();
            if (state == MouseDownState.None)
                return;
            Size inner = GetChildViewSize(ClientSize.Width, ClientSize.Height);
            float newVSplit = vSplit;
            float newHSplit = hSplit;
            if ((state == MouseDownState.VSplitter || state == MouseDownState.Splitter) && inner.Width > 0)
                newVSplit = (float)(e.X - frameThickness) / inner.Width;
            if ((state == MouseDownState.HSplitter || state == MouseDownState.Splitter) && inner.Height > 0)
                newHSplit = (float)(e.Y - frameThickness) / inner.Height;
            bool columns = newVSplit > 0f && newVSplit < 1f;
            bool rows = newHSplit > 0f && newHSplit < 1f;
            ViewArrangement arrangement = columns && rows ? ViewArrangement.Four : columns ? ViewArrangement.TwoVertical : rows ? ViewArrangement.TwoHorizontal : ViewArrangement.One;
            if (arrangement != ViewArrangement)
                ViewArrangement = arrangement;
            Split(arrangement, newVSplit, newHSplit);
            OnViewSplitChanged();
        }

        public void DoOnMouseCaptureChanged(EventArgs e)
        {
            // Losing the mouse ends a split drag where it stands.
            if (!Control.Capture)
                EndSplitDrag();
        }

        private void EndSplitDrag()
        {
            if (mouseDownState == MouseDownState.None)
                return;
            mouseDownState = MouseDownState.None;
            HideStrip(vStrip);
            HideStrip(hStrip);
            Control.Capture = false;
        }

        public void DoOnLoad(EventArgs e)
        {
            UpdateLayout(true);
        }

        public void DoOnTextChanged(EventArgs e)
        {
            // The window's text is its display name, which its host shows; the window's own drawing does not
            // depend on it.
        }

        public void DoOnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                UpdateLayout(true);
                Invalidate();
            }
        }

        /// <summary>
        /// The messages the window's control passes on (a left double click): a double click on a stripe
        /// evens the split.
        /// </summary>
        public void DoWndProc(ref Message m)
        {
            const int WM_LBUTTONDBLCLK = 0x0203;
            if (m.Msg != WM_LBUTTONDBLCLK)
                return;
            long lParam = m.LParam.ToInt64();
            Point pt = new Point((short)(lParam & 0xFFFF), (short)((lParam >> 16) & 0xFFFF));
            bool onV = vSplitterStripeTop >= 0 && vSplitterStripe.Contains(pt);
            bool onH = hSplitterStripeLeft >= 0 && hSplitterStripe.Contains(pt);
            if (onV || onH)
                Split(ViewArrangement, onV ? 0.5f : vSplit, onH ? 0.5f : hSplit);
        }

        /// <summary>
        /// Moves the splitters of the present arrangement: the left views take leftShare of the width, the
        /// top ones topShare of the height.
        /// </summary>
        public void SetSplitter(float leftShare, float topShare)
        {
            Split(ViewArrangement, leftShare, topShare);
        }

        #endregion
            #region Selection state the scenes and handlers read

        /// <summary>
        /// What was preselected when the last click was handled (empty after a click in whitespace).
        /// </summary>
        public SelectionPoint PreviousClickPreselection
        {
            get { return lastPreselection; }
        }

        /// <summary>
        /// The first hit, under the window's post filter and tool, along the given ray in the given view.
        /// </summary>
        public SelectionHit GetPreselectionHit(GraphicsScene scene, ICursorRay cursorRay)
        {
            if (scene == null || cursorRay == null)
                return SelectionHit.Empty;
            SelectionHitList hits = scene.GetSelectionHitList(cursorRay, scene.GetDefaultSelectionHitListParams());
            return hits.GetFirstHit(CurrentSelectionPostFilter, ActiveTool);
        }

        /// <summary>
        /// Hit-tests the given view at its cursor at once and takes the first hit as preselection.
        /// </summary>
        public void ForcePreselectionHit(GraphicsScene view)
        {
            if (view == null || view.CursorRay == null)
                return;
            currentHitList = view.GetSelectionHitList(view.CursorRay, view.GetDefaultSelectionHitListParams());
            PreselectionHitListChanged?.Invoke(this, new PreselectionHitListEventArgs(currentHitList));
            ReSortPreselection();
        }

        /// <summary>
        /// Clears the primary and secondary selection (and raises SelectionReset when anything was selected).
        /// </summary>
        public void ResetSelection()
        {
            CancelSelection();
        }

        /// <summary>
        /// Makes the view the one that takes the window's input and shows its scroll bars.
        /// </summary>
        public void SetActiveView(GraphicsScene view)
        {
            ActiveView = view;
            if (view != null)
                SetSelectedView(view);
        }

        #endregion

        /// <summary>
        /// Applies a whole set of shared-topology visibility settings, with one scene update at the end.
        /// </summary>
        public void SetShareTopoVisibilitySettings(ShareTopoVisibilitySettings shareTopoVisibilitySettings, bool updateScenes)
        {
            ShareTopoVisibilitySettings s = shareTopoVisibilitySettings;
            shareTopoShowConnectivity = s.ShowConnectivity;
            shareTopoEdgeDisplay = s.ShowEdges;
            shareTopoObscuredEdgeDisplay = s.ShowObscured;
            shareTopoDimShaded = s.DimShading;
            shareTopoFaceDisplay = s.ShowFaces;
            shareTopoVertexDisplay = s.ShowVerts;
            shareTopoShowDoubleSharedEdgeConnectivity = s.ShowDoubleSharedEdges;
            shareTopoShowTripleSharedEdgeConnectivity = s.ShowTripleSharedEdges;
            shareTopoShowMultipleSharedEdgeConnectivity = s.ShowMultipleSharedEdges;
            shareTopoShowSingleBeamConnectivity = s.ShowSingleBeams;
            shareTopoShowOnePointBeamConnectivity = s.ShowOnePointBeams;
            shareTopoShowTwoPointBeamConnectivity = s.ShowTwoPointBeams;
            shareTopoShowSingleFreeEdgeConnectivity = s.ShowSingleFreeEdges;
            shareTopoShowDoubleFreeEdgeConnectivity = s.ShowDoubleFreeEdges;
            if (updateScenes)
                UpdateScenes(UpdateSceneType.All, false, false);
        }

        /// <summary>
        /// Lays out the tool guides and toolbars of every view again from the active tool, as a
        /// tool does when its mode changes the buttons it offers.
        /// </summary>
        public void RebuildToolGuides()
        {
            foreach (GraphicsScene scene in scenes)
            {
                foreach (Dialog dialog in new List<Dialog>(DialogResourceManager.Instance.GetDialogs(scene)))
                {
                    ToolGuideDialog toolGuideDialog = dialog as ToolGuideDialog;
                    if (toolGuideDialog != null)
                        toolGuideDialog.Rebuild();
                    ToolBarDialog toolBarDialog = dialog as ToolBarDialog;
                    if (toolBarDialog != null)
                        toolBarDialog.Rebuild();
                }
            }
        }

        /// <summary>
        /// The faces related through composite relationships to the selected faces. The display
        /// that finds them is made on first use and follows the selection and preselection from
        /// then on.
        /// </summary>
        public Set<INominalFace> GetCompositeRelationshipFaces()
        {
            if (compositeRelationshipDisplay == null)
            {
                compositeRelationshipDisplay = new CompositeRelationshipDisplay(this);
                SelectionChanged += (sender, e) => compositeRelationshipDisplay.UpdateDueToSelectionChanged();
                PreselectionChanged += (sender, e) => compositeRelationshipDisplay.UpdateDueToPreselectionChanged();
                compositeRelationshipDisplay.UpdateRelationshipFaces();
            }
            return compositeRelationshipDisplay.RelationshipFaces;
        }

        /// <summary>
        /// What the mouse is doing with the selected handle of the active tool; None without one.
        /// </summary>
        public MouseOperation MouseOperation
        {
            get
            {
                IInteractionHandler handle = SelectedHandle;
                return handle == null ? MouseOperation.None : handle.MouseOperation;
            }
        }

        /// <summary>
        /// Clears the pen and text markup of the connect session from this window and redraws.
        /// </summary>
        public void ClearMarkup()
        {
            if (connectMarkup != null)
                connectMarkup.Reset();
            UpdateScenes();
            Invalidate();
        }
    }
}
