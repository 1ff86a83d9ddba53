using System;
using System.Collections.Generic;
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
        }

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
    }
}
