/*
 * Provides an interactive split-face tool that hands most work to one of two interaction handlers:
 * a section handler for 1D and 2D section modes and a 3D handler for 3D mode. Setting IsEnabled
 * selects the handler and adds command, session, section, selection and selection-filter hooks;
 * disabling removes them the same way. The 3D handler's State decides whether the pickbox shows,
 * which tree clicks are consumed, and the make-curves command state; while it is enabled it also
 * supplies the cursor. A nested pickbox plugin first offers pickbox results to
 * ProcessPixboxSelection and uses default selection only when that declines them.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Drawing;
    using OblaLio.Geometry;
    using OblaLio.SessionCore;
    using OblaLio.UICommands;

    #region SplitFaceTool

    internal class SplitFaceTool : WindowTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, ITreeHandler, IHasToolHints, IToolGuide, IHasToolOptions, ICustomSelection, ISelectionPostFilter, ICustomCursor, IHasCommandInitializerData
    {
        /// <summary>
        /// EnableHandler turns one of these two handlers on according to the window's section mode
        /// and installs it as the InteractionHandler.
        /// </summary>
        readonly SplitFaceSectionHandler handlerSection;
        readonly SplitFace3DHandler handler3D;
        /// <summary>
        /// While raised, ISelectionPostFilter.IsValid accepts every target; it is set only around
        /// pushing and popping this tool as a post-filter.
        /// </summary>
        readonly Flag suspendSelectionFilter = new Flag();

        SplitFaceToolOptionsPanel optionsPanel;
        /// <summary>
        /// Toggled by the SplitFaceToolMakeCurves command and read through MakeCurves.
        /// </summary>
        private bool makeCurves = false;
        private bool splitEdgesSameCount = false;

        public SplitFaceTool(IInteractionWindow window)
            : base(window)
        {
            handlerSection = new SplitFaceSectionHandler(this, window);
            handler3D = new SplitFace3DHandler(this, window);
            // The pickbox covers faces and edges; ShowPickbox decides when it appears, and the
            // nested plugin intercepts its selections.
            RegisterPlugin(new SplitFacePickboxPlugin(this, PickBoxFilter.Faces | PickBoxFilter.Edges, ShowPickbox));
        }

        string IHasHudViewModelInfo.CommandName
        {
            get { return "SplitFace"; }
        }

        string IHasHudViewModelInfo.ToolState { get; }

        public IList<UICommand> GestureHints
        {
            // Each read returns a new empty list, and the private setter discards any value.
            get { return new List<UICommand>(); }
            private set { }
        }

        public bool IsExpanded { get; set; }

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        /// <summary>
        /// Initializes the tools Expanded options
        /// </summary>
        /// <param name="expandedOptionsPanel">A setter for the options</param>
        /// <param name="enable">Specified whether the options should be enabled</param>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                // Adds one checkbox bound by name to the SplitFaceToolMakeCurves command, whose
                // Execute and Update handlers SetCommandHandlers registers.
                var group = expandedOptionsPanel.CreateGroup(true);
                group.SubItems.Add(group.CreateButton("SplitFaceToolMakeCurves", OptionButtonStyle.Checkbox, null));
            }
        }

        /// <summary>
        /// Returns true only when it consumes the pickbox result, which happens while the 3D
        /// handler is enabled and is either selecting a tool-type splitter or an edge splitter. In
        /// any other state it returns false, and the plugin falls back to default selection.
        /// </summary>
        public bool ProcessPixboxSelection(ICollection<SelectionPoint> pickboxSelection)
        {
            if (!handler3D.IsEnabled)
                return false;

            var isTool = handler3D.State == SplitFace3DHandler.ToolState.SelectSplitter
              && (handler3D.SplitterType == SplitterType.Tool);
            isTool = isTool || handler3D.State == SplitFace3DHandler.ToolState.SelectEdgeSplitter;

            if (isTool)
            {
                Set<IEvaluation> faces = new Set<IEvaluation>();
                foreach (var selection in pickboxSelection)
                {
                    if (!selection.IsEmpty)
                    {
                        // Empty selection points are skipped. An occurrence whose root instance is
                        // a drawing view is converted to model space before the body check.
                        IEvaluation target = selection.Target;

                        var o = target as IOccurrence;
                        if (o != null)
                        {
                            if (o.RootInstance is IDrawingView)
                                target = DrawingViewHelper.ConvertToModelSpace(target);
                        }

                        // Bodies are expanded into their faces, so picking one body with six faces
                        // passes those six faces to SplitTargetsByTools. Any other target is
                        // passed as it is.
                        var body = target as INominalBody;
                        if (body != null)
                            faces.AddRange(body.Faces);
                        else
                            faces.Add(target);
                    }
                }
                handler3D.SplitTargetsByTools(faces);
                return true;
            }

            return false;
        }

        public bool MakeCurves => makeCurves;

        public bool SplitEdgesSameCount => splitEdgesSameCount;

        /// <inheritdoc />
        public object GetData()
        {
            // Exposes the 3D handler's dimension info as the Info property of a dynamic object.
            dynamic data = new System.Dynamic.ExpandoObject();
            data.Info = this.handler3D.DimensionScheme.DimensionInfo;
            return data;
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // The early return on an unchanged value stops the event subscriptions below from
                // being added twice when the tool is enabled repeatedly.
                if (value == this.IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;

                IInteractionWindow window = base.Window;
                // Also sets base.IsEnabled and registers or removes the command handlers before
                // events are wired.
                this.EnableHandler(value);
                if (value)
                {
                    window.Session.Updated += this.SessionUpdated;
                }
                else
                {
                    window.Session.Updated -= this.SessionUpdated;
                }

                if (value)
                {
                    window.ShowSectionChanged += this.ShowSectionChanged;
                }
                else
                {
                    window.ShowSectionChanged -= this.ShowSectionChanged;
                }

                if (value)
                {
                    window.SelectionChanged += this.Window_SelectionChanged;
                }
                else
                {
                    window.SelectionChanged -= this.Window_SelectionChanged;
                }

                // Any IsValid call made while this filter is pushed or popped accepts every
                // target.
                using (new SetFlag(this.suspendSelectionFilter, true, true))
                {
                    if (value)
                    {
                        window.PushSelectionPostFilter(this, true);
                    }
                    else
                    {
                        window.PopSelectionPostFilter(this, true);
                    }
                }
            }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get
            {
                return ToolSectionRequirement.ShowNeverShow;
            }
        }

        public override SectionMode SupportedModes
        {
            get
            {
                return SectionMode.Section2D | SectionMode.Section3D;
            }
        }

        public override bool CancelInteraction()
        {
            // Only the 3D handler's interaction can be cancelled here; with the section handler
            // active this returns false.
            return handler3D.IsEnabled && handler3D.CancelInteraction();
        }

        /// <summary>
        /// Shared by IsEnabled and ShowSectionChanged. In a section mode outside the switch, the
        /// handler assignment is left unchanged. ResetToolGuide always fires Reset at the end so
        /// listeners pick up the current handler.
        /// </summary>
        private void EnableHandler(bool enable)
        {
            base.IsEnabled = enable;
            this.SetCommandHandlers(enable);
            if (enable)
            {
                switch (base.Window.SectionMode)
                {
                    case SectionMode.Section1D:
                    case SectionMode.Section2D:
                        base.InteractionHandler = this.handlerSection;
                        this.handlerSection.IsEnabled = true;
                        this.handler3D.IsEnabled = false;
                        break;
                    case SectionMode.Section3D:
                        base.InteractionHandler = this.handler3D;
                        this.handlerSection.IsEnabled = false;
                        this.handler3D.IsEnabled = true;
                        // The 3D handler is refreshed immediately after being enabled;
                        // SessionUpdated repeats this on every session update.
                        this.handler3D.Update();
                        break;
                }
            }
            else
            {
                base.InteractionHandler = null;
                this.handlerSection.IsEnabled = false;
                this.handler3D.IsEnabled = false;
            }
            this.ResetToolGuide();
        }

        private void SessionUpdated(object sender, EventArgs e)
        {
            if (this.handler3D.IsEnabled)
                this.handler3D.Update();
        }

        /// <summary>
        /// Slot for callback to be notified of a change in the show section state.
        /// Make sure our display is up to date with the results of the change.
        /// </summary>
        private void ShowSectionChanged(object sender, EventArgs e)
        {
            // Subscribed only while the tool is enabled, so a change in section state re-runs
            // handler selection and can switch between the section and 3D handlers.
            this.EnableHandler(true);
        }

        string IHasToolHints.Hint
        {
            get { return this.handler3D.Hint; }
        }

        bool ISelectionPostFilter.IsValid(IEvaluation target, bool preselection)
        {
            // Order of checks: suspended filter, dynamic-plane mode, then the current handler if
            // it is itself a post-filter; otherwise every target is rejected.
            if (suspendSelectionFilter)
                return true;

            if (DynamicPlaneMode)
                return DynamicPlanePlugin.IsValid(target);

            if (this.InteractionHandler is ISelectionPostFilter postFilter)
                return postFilter.IsValid(target, preselection);
            else
                return false;
        }

        bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType selectionType)
        {
            if (DynamicPlaneMode)
                return DynamicPlanePlugin.IsSelectionAllowed(selectionType);

            // Null leaves the decision to the default selection rules outside dynamic-plane mode.
            return null;
        }

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // The dialog is filled only when the active handler supports IToolGuide; otherwise it
            // is left untouched.
            if (this.InteractionHandler is IToolGuide guide)
                guide.InitializeToolGuideDialog(dialog);
        }

        bool IToolGuide.Locked
        {
            get { return false; }
        }

        public event EventHandler Reset;

        public void ResetToolGuide()
        {
            if (this.Reset != null)
                this.Reset(this, EventArgs.Empty);
        }

        public Cursor Cursor
        {
            get
            {
                if (this.handler3D.IsEnabled)
                    return this.handler3D.Cursor;
                else
                    return Cursors.Default;
            }
        }

        public override void StartDynamicPlaneHunting(bool explicitSectionSite)
        {
            // With an explicit section site no hunting starts; otherwise it starts only when a
            // dynamic-plane plugin exists.
            if (explicitSectionSite)
                return;

            if (DynamicPlanePlugin != null)
                DynamicPlanePlugin.StartDynamicPlaneHunting();
        }

        UserControl IHasToolOptions.OptionsPanel
        {
            // No fixed options panel; options are built through the dynamic options panel methods
            // instead.
            get { return null; }
        }

        string IHasToolOptions.OptionsPanelName
        {
            get { return Properties.Resources.SplitToolOptionsTitle; }
        }

        public event EventHandler PanelChanged;

        void OnPanelChanged(EventArgs e)
        {
            if (this.PanelChanged != null)
                this.PanelChanged(this, e);
        }

        private void SetCommandHandlers(bool add)
        {
            // The same call registers or removes both handlers, depending on add.
            UICommandHelper.SetCommandHandlers("SplitFaceToolMakeCurves", this.SplitFaceToolMakeCurves_Execute, this.SplitFaceToolMakeCurves_Update, add);
        }

        private void SplitFaceToolMakeCurves_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            // Each execution flips the flag; it is ignored while the tool is not active.
            this.makeCurves = !this.makeCurves;
        }

        private void SplitFaceToolMakeCurves_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            UICommand command = (UICommand)sender;
            // In either edge state the command is disabled and shown unchecked, but makeCurves
            // keeps its value, so the check mark returns after leaving those states.
            var onEdgeState = this.handler3D.State == SplitFace3DHandler.ToolState.SelectTargetEdge || this.handler3D.State == SplitFace3DHandler.ToolState.SelectEdgeSplitter;
            command.Checked = this.makeCurves && !onEdgeState;
            command.Enabled = !onEdgeState;
        }

        bool ITreeHandler.TreeClicked(IEvaluation obj)
        {
            if (this.handler3D.State == SplitFace3DHandler.ToolState.SelectSplitter)
            {
                // While selecting a splitter, the clicked object is passed as a pattern; an object
                // that is not one is passed as null.
                this.handler3D.StartClick(obj as IEvaluationPattern);
                return true;
            }

            // Clicks in the results state are consumed without action; every other state leaves
            // the click unhandled.
            if (this.handler3D.State == SplitFace3DHandler.ToolState.SelectResults)
            {
                return true;
            }
            return false;
        }

        protected virtual void Window_SelectionChanged(object sender, SelectionEventArgs eventArgs)
        {
            // Selection changes during an undo roll or during the handler's own manual selection
            // change are ignored, so the handler is not re-initialised from its own changes.
            if (UndoManagerBase.Instance.IsRolling)
                return;
            if (handler3D.InManualChangeSelection)
                return;

            using (new SetFlag(handler3D.InHandlingSelectionChanged, true, true))
            {
                // The flag stays raised while the handler re-reads the selection; the second
                // argument is true only for user-originated changes.
                handler3D.InitFromSelection(CurrentContext.Selection, eventArgs.Originator == SelectionAction.User);
            }
        }

        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // Holds a panel only while enabled; disabling releases it by setting null.
            if (enable)
                this.optionsPanel = new SplitFaceToolOptionsPanel(optionsPanel);
            else
                this.optionsPanel = null;
        }

        /// <summary>
        /// The pickbox shows only while the 3D handler is enabled: in the target, target-edge and
        /// edge-splitter states, or when selecting a tool-type splitter. These are the same states
        /// in which ProcessPixboxSelection can consume results, plus the two target states.
        /// </summary>
        private bool ShowPickbox(bool enabled)
        {
            if (!handler3D.IsEnabled)
                return false;

            switch (handler3D.State)
            {
                case SplitFace3DHandler.ToolState.SelectTarget:
                case SplitFace3DHandler.ToolState.SelectTargetEdge:
                case SplitFace3DHandler.ToolState.SelectEdgeSplitter:
                    return true;
                case SplitFace3DHandler.ToolState.SelectSplitter:
                    return handler3D.SplitterType == SplitterType.Tool;
                case SplitFace3DHandler.ToolState.None:
                case SplitFace3DHandler.ToolState.SelectResults:
                    return false;
                default:
                    return false;
            }
        }


        #region SplitFacePickboxPlugin

        /// <summary>
        /// Intercepts pickbox selections so the tool can turn picked bodies into faces before the
        /// default selection runs.
        /// </summary>
        class SplitFacePickboxPlugin : PickboxPlugin
        {
            private readonly SplitFaceTool tool;

            public SplitFacePickboxPlugin(SplitFaceTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
                :
                base(tool, pickBoxFilter, showDelegate, true)
            {
                this.tool = tool;
            }

            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection,
                ICollection<SelectionPoint> pickboxSelection)
            {
                // Does nothing when no pickbox exists, not even the default selection.
                if (PickBox == null)
                    return;

                if (tool.ProcessPixboxSelection(pickboxSelection))
                    return;

                base.Select(pickBox, originalSelection, pickboxSelection);
            }
        }

        #endregion
    }

    #endregion
}
