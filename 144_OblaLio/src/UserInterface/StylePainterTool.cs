/*
 * Lets the user pick a source item and then paint targets: each later user selection becomes a
 * target, and ApplyStyleCommand runs on it with the source and the window's visual overrides. A
 * Mode field drives the flow. It starts in Source until a source is found, then moves to Target.
 * Holding Control in the view or the tree switches back to Source, and releasing it returns to
 * Target only if a source exists. An empty selection resets both the mode and the source. While
 * enabled, the tool filters selections, intercepts user selection changes, listens for keys and
 * offers two tool-guide commands that show and set the mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Keys = System.Windows.Forms.Keys;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    class StylePainterTool : WindowTool, ISelectionPostFilter, ICustomRender, IToolGuide, ITreeHandler, IStylePainterTool, OblaLio.IContextMenu, IHasToolHints, IOverrideNoteToolActivation
    {
        public StylePainterTool(IInteractionWindow window)
            : base(window)
        {
            handler = new StylePainterToolHandler(window, this);
            // The pickbox plugin covers bodies, faces, edges and sketches and is shown only while
            // IsSelectingTarget reports Target mode.
            RegisterPlugin(new StylePainterPickboxPlugin(this, PickBoxFilter.Bodies | PickBoxFilter.Faces | PickBoxFilter.Edges | PickBoxFilter.Sketches, IsSelectingTarget));
        }

        public void Click()
        {
            // A click in Target mode with nothing preselected does nothing, and every other case
            // goes on.
            if (mode != Mode.Target || this.CurrentContext.Preselection != null)
            {
                // Control with a preselection makes the preselected item the only selection and
                // takes it again as the source, without changing the mode.
                if (ModifierKeyHelper.IsPressed(Keys.Control) && this.CurrentContext.Preselection != null)
                {
                    this.CurrentContext.Selection = new[] { this.CurrentContext.Preselection };
                    TryGetSource(this.CurrentContext.Selection);
                }
                else
                {
                    Window.HandleSelection(this.CurrentContext);
                }
            }
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Returning on an unchanged value stops the event handlers from being subscribed
                // twice or removed without being added.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                // The command list is cleared before both SetCommandHandlers calls receive it, and
                // value decides whether the guide commands are attached or detached;
                // InitializeToolGuideDialog later adds the list's buttons.
                toolGuideCommands.Clear();
                UICommandHelper.SetCommandHandlers("ToolGuideStylePainterSelectSource", ExecuteGuideSelectSource, UpdateGuideSelectSource, value, toolGuideCommands);
                UICommandHelper.SetCommandHandlers("ToolGuideStylePainterSelectTarget", ExecuteGuideSelectTarget, UpdateGuideSelectTarget, value, toolGuideCommands);

                var window = Window;
                if (value)
                {
                    window.PushSelectionPostFilter(this, true);
                    // On enable the existing selection can act as the source. For example,
                    // enabling with one face selected makes that face the source and starts the
                    // tool straight in Target mode.
                    mode = Mode.Source;
                    TryGetSource(this.CurrentContext.Selection);
                    if (source != null)
                        mode = Mode.Target;
                    window.SelectionChanging += WindowOnSelectionChanging;
                    window.SelectionChanged += Window_SelectionChanged;
                    window.KeyDown += Window_KeyDown;
                    window.KeyUp += Window_KeyUp;
                    CustomTreeView.KeyDownHandler += CustomTreeView_KeyDownHandler;
                    CustomTreeView.KeyUpHandler += CustomTreeView_KeyUpHandler;
                }
                else
                {
                    window.SelectionChanging -= WindowOnSelectionChanging;
                    window.SelectionChanged -= Window_SelectionChanged;
                    window.KeyDown -= Window_KeyDown;
                    window.KeyUp -= Window_KeyUp;
                    CustomTreeView.KeyDownHandler -= CustomTreeView_KeyDownHandler;
                    CustomTreeView.KeyUpHandler -= CustomTreeView_KeyUpHandler;
                    // The filter is popped last, after every handler is removed, the reverse of
                    // enabling, where it is pushed first.
                    window.PopSelectionPostFilter(this, true);
                }
                EnableHandler(handler, value);
            }
        }

        private void CustomTreeView_KeyDownHandler(object sender, EventArgs e)
        {
            // The tree view's key handlers follow the same Control rule as the window's key
            // handlers.
            if ((e as KeyEventArgs).KeyCode == Keys.ControlKey && mode != Mode.Source)
            {
                mode = Mode.Source;
            }
        }

        private void CustomTreeView_KeyUpHandler(object sender, EventArgs e)
        {
            // Releasing Control returns to Target only when a source exists, so with no source
            // picked the tool stays in Source.
            if ((e as KeyEventArgs).KeyCode == Keys.ControlKey && mode == Mode.Source && source != null)
            {
                mode = Mode.Target;
            }
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey && mode == Mode.Source && source != null)
            {
                mode = Mode.Target;
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey && mode != Mode.Source)
            {
                mode = Mode.Source;
            }
        }

        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // When the selection becomes empty, the source is dropped and the tool starts over in
            // Source mode.
            if (this.CurrentContext.Selection.Count == 0)
            {
                mode = Mode.Source;
                source = null;
            }
        }

        void WindowOnSelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            // Only selection changes made by the user are handled. Cancelled events, other
            // originators, a missing window or view, and changes while the undo manager is rolling
            // are all ignored.
            if (e == null || e.Cancel)
                return;
            if (e.Originator != SelectionAction.User)
                return;
            if (Window == null || Window.ActiveView == null || UndoManagerBase.Instance.IsRolling)
                return;
            // Clearing the selection returns to Source mode and lets the change go through.
            if (e.NewSelections.Count == 0)
            {
                mode = Mode.Source;
                return;
            }
            var pointSet = NativeContextHelper.ConvertToContext(this.CurrentContext, e.NewSelections);
            // In Source mode the change is allowed, and its first evaluation becomes the source.
            // Once one is found, the next user selection is treated as a target.
            if (mode == Mode.Source)
            {
                TryGetSource(pointSet.Evaluations);
                if (source != null)
                {
                    mode = Mode.Target;
                }
            }
            else
            {
                if (source != null)
                {
                    TrySetTarget(pointSet.Evaluations);
                }

                // In Target mode the change is always cancelled, so the window selection is set
                // later by SetTarget instead. With no source, nothing is applied at all.
                e.Cancel = true;
            }
        }

        void UpdateGuideSelectSource(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand cmd = sender as UICommand;
            (sender as UICommand).Checked = mode == Mode.Source || ModifierKeyHelper.IsPressed(Keys.Control);
            cmd.Enabled = true;
        }

        public void ExecuteGuideSelectSource(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            mode = Mode.Source;
        }

        void UpdateGuideSelectTarget(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            (sender as UICommand).Checked = mode == Mode.Target;
            (sender as UICommand).Enabled = true;
        }

        public void ExecuteGuideSelectTarget(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            mode = Mode.Target;
        }

        void TryGetSource(ICollection<IEvaluation> selection)
        {
            // Only the first evaluation is kept. For a selection of three faces, the first one
            // enumerated becomes the source, and an empty selection leaves source null.
            source = null;
            var overrides = Window.VisualOverrides;
            foreach (var evaluation in selection)
            {
                source = evaluation;
                break;
            }
        }

        internal void TrySetTarget(ICollection<IEvaluation> selection)
        {
            var overrides = Window.VisualOverrides;
            // The overrides are read now, but setting the selection and applying the style are
            // posted to the view with BeginInvoke, so they run after the current selection event
            // has finished.
            Window.ActiveView.BeginInvoke((MethodInvoker)(() => SetTarget(selection, overrides)));
        }

        private void SetTarget(ICollection<IEvaluation> selection, IHasVisualOverride overrides)
        {
			// The selection is assigned inside a SetFlag scope on
			// SetSelectionCommand.SuspendValidation. ApplyStyleCommand then reads the source field
			// as it stands when the posted call runs, not as it was when TrySetTarget was called.
			using (new SetFlag(OblaLio.Commands.SetSelectionCommand.SuspendValidation, true, true))
            {
                this.CurrentContext.Selection = selection;
            }
            OblaLio.Commands.ApplyStyleCommand.Execute(Window, source, overrides);
        }

        public override ToolSectionRequirement SectionRequirement { get { return ToolSectionRequirement.Required; } }

        public override bool AddBodyToHitList
        {
            get
            {
                return true;
            }
        }

        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            // Every candidate passes in Source mode. In Target mode, candidates pass only while
            // the current selection is not empty.
            return mode == Mode.Source || this.CurrentContext.Selection.Count > 0;
        }

        bool ICustomRender.Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            // The base rendering is drawn, and true is always reported.
            base.Render(graphics, pixelSize,highLight);
            return true;
        }

        class StylePainterPickboxPlugin : PickboxPlugin
        {
            public StylePainterPickboxPlugin(StylePainterTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
                : base(tool, pickBoxFilter, showDelegate, true)
            {
                this.tool = tool;
            }

            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                // Pickbox results skip the window's selection path and go straight to TrySetTarget
                // with the merged points, and an empty merge applies nothing.
                var selection = MergeSelection(originalSelection, pickboxSelection);
                if (selection.Count > 0)
                {
                    tool.TrySetTarget(SelectionPoint.Evaluations(selection));
                }
            }

            readonly StylePainterTool tool;
        }

        enum Mode
        {
            Source,
            Target,
        }

        /// <summary>
        /// The mode starts as Source by default, and each enable sets it again.
        /// </summary>
        Mode mode;
        IEvaluation source;
        readonly ICollection<UICommand> toolGuideCommands = new List<UICommand>();
        readonly StylePainterToolHandler handler;
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtons(toolGuideCommands);
        }

        public bool Locked
        {
            get
            {
                return false;
            }
        }

        public event EventHandler Reset;

        public void OnReset()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }

        bool ITreeHandler.TreeClicked(IEvaluation obj)
        {
            // In the tree, only a Control-click with a preselection is claimed: it replaces the
            // selection, takes the source again and returns true. Every other click returns false.
            if (ModifierKeyHelper.IsPressed(Keys.Control) && this.CurrentContext.Preselection != null)
            {
                this.CurrentContext.Selection = new[] { this.CurrentContext.Preselection };
                TryGetSource(this.CurrentContext.Selection);
                return true;
            }
            return false;
        }

        public void MenuOpening(MenuEventArgs e)
        {
            System.Windows.Forms.ToolStripMenuItem menuItem = UICommandHelper.GetSingleComponent("SelectSubmenu") as System.Windows.Forms.ToolStripMenuItem;
            if (menuItem != null)
            {
                // Only a preselected face or edge adds SelectBody at position 0 of the select
                // submenu, followed by a separator at position 1.
                if (this.CurrentContext.Preselection is INominalFace || this.CurrentContext.Preselection is INominalEdge)
                {
                    int i = 0;
                    UICommandHelper.AddMenuItem(menuItem, i++, "SelectBody");
                    UICommandHelper.AddMenuSeparator(menuItem, i);
                }
            }
        }

        string IHasToolHints.Hint
        {
            get
            {
                if(mode == Mode.Target)
                    return OblaLio.Properties.HintResources.StylePainterTarget;
                return OblaLio.Properties.HintResources.StylePainterSource;
            }
        }

        bool IOverrideNoteToolActivation.AllowNoteToolActivation
        {
            get { return false; }
        }

        private bool IsSelectingTarget(bool isSticky)
        {
            // The sticky argument is ignored, and the result depends on the mode alone.
            return mode == Mode.Target;
        }
    }
}
