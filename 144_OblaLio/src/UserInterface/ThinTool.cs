/*
 * An interactive tool that builds a thin (offset) relationship from two picked nominal faces, then
 * lets the user choose which face of each relationship is the baseline. Enabling the tool hooks
 * session and key events, puts the tool on the selection post-filter stack, creates the baseline
 * renderer and acts on any existing selection. Each click is routed by State: face picking fills
 * nomFace1 then nomFace2 and runs SetupThinCommand, which moves the tool to baseline picking.
 * Baseline picking runs ModifyBaselineCommand. The post-filter limits what can be preselected in
 * each state, and it relies on a per-face validity cache that every session update clears.
 */
namespace OblaLio.UserInterface
{
    using Collections;
    using Commands;
    using SessionCore;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;
    using UICommands;

    internal partial class ThinTool : WindowTool, IHasHudViewModelInfo, IHasToolOptions, ICustomRender, ICustomCursor, IToolGuide, IHasToolHints, ISelectionPostFilter
    {
        /// <summary>
        /// Tool guide buttons are looked up by command name, and the same names get their handlers
        /// in SetCommandHandlers.
        /// </summary>
        public ThinTool(IInteractionWindow window) : base(window)
        {
            handler = new ThinToolHandler(window, this);
            toolGuideCommands = new List<UICommand>
            {
                UICommandManager.Instance.GetUICommand("ToolGuideThinPickFacePair"),
                UICommandManager.Instance.GetUICommand("ToolGuideThinPickBaselines")
            };
            validInitialSelectableFaces = new Dictionary<INominalFace, bool>();
        }

        /// <summary>
        /// Created or cleared only by InitializeToolOptions.
        /// </summary>
        private ThinToolOptionsPanel? optionsPanel;
        private readonly ThinToolHandler handler;
        private readonly List<UICommand> toolGuideCommands;
        /// <summary>
        /// Caches, per face, whether some face of the same parent forms a valid thin pair with it;
        /// SessionUpdated clears it because model edits can change the answer.
        /// </summary>
        private readonly IDictionary<INominalFace, bool> validInitialSelectableFaces;
        /// <summary>
        /// Static, so one pair of cursors is shared by every instance; InitializeCursors loads
        /// them.
        /// </summary>
        private static ColorCursor? pickingFacesCursor;
        private static ColorCursor? pickingBaselinesCursor;

        /// <summary>
        /// The pending pair for face picking; PickFace clears both once the setup command has run,
        /// and clicking empty space clears them too.
        /// </summary>
        private INominalFace? nomFace1;
        private INominalFace? nomFace2;

        /// <summary>
        /// Backing field for State; read it through State so the Control-key override applies.
        /// </summary>
        private ToolState state;

        /// <summary>
        /// Toggled by the ThinPropagateAllSameOffset check button and passed into every
        /// SetupThinCommand this tool runs.
        /// </summary>
        private bool propagateAllSameOffset;

        /// <summary>
        /// Exists only while the tool is enabled; the IsEnabled setter creates and disposes it.
        /// </summary>
        private OffsetBaselineRenderer? offsetBaselineRenderer;

        public string CommandName => "ThinTool";

        string IHasHudViewModelInfo.ToolState => string.Empty;

        public IList<UICommand> GestureHints => Collections.EmptyList<UICommand>.Default;

        /// <summary>
        /// Builds one group holding a vertical container with the propagate check button, whose
        /// click and update handlers are wired in SetCommandHandlers.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (!enable)
            {
                return;
            }

            var group = extended.CreateGroup(true);
            var group0 = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            group0.SubItems.Add(group.CreateButton("ThinPropagateAllSameOffset", OptionButtonStyle.CheckButton));
            group.SubItems.Add(group0);
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        // No WinForms panel: the options come through InitializeToolOptions.
        System.Windows.Forms.UserControl IHasToolOptions.OptionsPanel => null;

        string IHasToolOptions.OptionsPanelName => Properties.Resources.ThinToolOptionsTitle;

        public event EventHandler? PanelChanged;

        protected virtual void OnPanelChanged(EventArgs e)
        {
            // Copying the delegate to a local keeps a handler that unsubscribes between the null
            // check and the call from causing a null invocation.
            EventHandler? panelChanged = this.PanelChanged;
            if (panelChanged is not null)
            {
                panelChanged(this, e);
            }
        }

        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.optionsPanel = new ThinToolOptionsPanel(optionsPanel);
            }
            else
            {
                this.optionsPanel = null;
            }
        }

        /// <summary>
        /// With one selected face that has no relationship yet, the face becomes the first pick.
        /// With two faces that form a valid pair, the setup runs at once and the tool moves to
        /// baseline picking. Any other count is ignored, and the selection is cleared in every
        /// case.
        /// </summary>
        private void ProcessInitialSelection()
        {
            var nomFaces = CurrentContext.FilterSelection<INominalFace>();
            if (nomFaces.Count == 1)
            {
                var nomFace = nomFaces.GetFirstMember();
                // A null result means the face is not yet part of any offset relationship.
                if (OffsetRelationshipHelper.FindRelationship(nomFace, null) is null)
                {
                    this.nomFace1 = nomFace;
                }
            }
            else if (nomFaces.Count == 2)
            {
                var nomFace1 = nomFaces.GetFirstMember();
                var nomFace2 = nomFaces.GetLastMember();
                if (SetupThinCommand.ValidArguments(nomFace1, nomFace2))
                {
                    Window.Session!.ExecuteCommand(new SetupThinCommand(nomFace1, nomFace2, true, propagateAllSameOffset));
                    State = ToolState.PickingBaselines;
                }
            }
            // clear selection possibly made by the manipulator
            CurrentContext.ClearSelection();
        }

        /// <summary>
        /// Routes a click by State, which reports PickingFaces whenever Control is held, and then
        /// clears the selection so picks do not pile up as an ordinary selection.
        /// </summary>
        public void Click()
        {
            switch (State)
            {
                case ToolState.PickingFaces:
                    PickFace();
                    break;
                case ToolState.PickingBaselines:
                    PickBaseline();
                    break;
            }

            CurrentContext.ClearSelection();
        }

        /// <summary>
        /// Example: clicking face A sets nomFace1 = A, and Render highlights it. Clicking face B
        /// then sets nomFace2 = B. If the pair passes ValidArguments, the setup command runs, the
        /// state becomes PickingBaselines and both fields reset.
        /// </summary>
        private void PickFace()
        {
            // This could technically be null, as highlighting and clicking are different events.
            if (CurrentContext.Preselection is null)
            {
                // Clicking where nothing is preselected discards the pending pair, and the redraw
                // removes the highlight of the first face.
                nomFace1 = null;
                nomFace2 = null;
                Window.UpdateScenes();
                return;
            }

            // The post-filter admits only INominalFace targets, so a preselection here is expected
            // to be one.
            var nomFace = (CurrentContext.Preselection as INominalFace)!;
            if (nomFace1 is null && nomFace2 is null)
            {
                nomFace1 = nomFace;
            }
            else if (nomFace1 is not null && nomFace2 is null)
            {
                nomFace2 = nomFace;
                if (!SetupThinCommand.ValidArguments(nomFace1, nomFace2))
                {
                    return;
                }

                Window.Session!.ExecuteCommand(new SetupThinCommand(nomFace1, nomFace2, true, propagateAllSameOffset));
                State = ToolState.PickingBaselines;

                nomFace1 = null;
                nomFace2 = null;
            }
        }

        /// <summary>
        /// Each click flips the baseline of the clicked face's relationship. With baseline A and
        /// partner B, clicking A picks B, and clicking B also picks B. The second case holds
        /// because B differs from the current baseline, so the clicked face is used as it is.
        /// </summary>
        private void PickBaseline()
        {
            if (CurrentContext.Preselection is null)
            {
                return;
            }

            var nomFace = (CurrentContext.Preselection as INominalFace)!;
            var relationship = OffsetRelationshipHelper.FindRelationship(nomFace, null)!;
            // The face is replaced by its master before the comparison, because the baseline is
            // compared against that face.
            nomFace = nomFace.GetMaster()!;
            var baseline = relationship.BaselineFace!;
            var newBaseline = nomFace == baseline ? relationship.GetOtherFace(baseline)! : nomFace;

            Window.Session!.ExecuteCommand(new ModifyBaselineCommand(relationship, newBaseline));
        }

        /// <summary>
        /// Registers the handlers when enabled is true and removes them when it is false, so the
        /// calls must stay paired with the enable state.
        /// </summary>
        private void SetCommandHandlers(bool enabled)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideThinPickFacePair", new UICommandEventHandler(ExecuteToolGuidePickPair), new EventHandler(UpdateToolGuidePickPair), enabled);
            UICommandHelper.SetCommandHandlers("ToolGuideThinPickBaselines", new UICommandEventHandler(ExecuteToolGuidePickBaselines), new EventHandler(UpdateToolGuidePickBaselines), enabled);
            UICommandHelper.SetCommandHandlers("ThinPropagateAllSameOffset", new UICommandEventHandler(ExecutePropagateAllSameOffset), new EventHandler(UpdatePropagateAllSameOffset), enabled);
        }

        private static void InitializeCursors()
        {
            // Loads the cursors only if either one is missing, so later calls reuse the loaded
            // cursors.
            if (pickingFacesCursor is not null && pickingBaselinesCursor is not null)
            {
                return;
            }

            var executingAssembly = Assembly.GetExecutingAssembly();
            // The cursors come from resources embedded in the executing assembly.
            pickingFacesCursor = new ColorCursor(executingAssembly, "OblaLio.Resources.ThinToolPickFaces.cur");
            pickingBaselinesCursor = new ColorCursor(executingAssembly, "OblaLio.Resources.ThinToolPickBaselines.cur");
        }

        #region ThinTool members

        private enum ToolState
        {
            PickingFaces,
            PickingBaselines,
        }

        /// <summary>
        /// Gets or sets the current picking state
        /// </summary>
        private ToolState State
        {
            // Holding Control temporarily forces face picking without changing the stored state,
            // so releasing the key restores the earlier mode.
            get
            {
                if (ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    return ToolState.PickingFaces;
                }

                return state;
            }

            set => state = value;
        }

        #endregion

        #region WindowTool members

        public override bool IsEnabled
        {
            get => base.IsEnabled;

            // The early return on an unchanged value keeps the event handlers from being added
            // twice or removed when they were never added. Every step below is mirrored for enable
            // and disable.
            set
            {
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                EnableHandler(handler, value);
                SetCommandHandlers(value);
                IInteractionWindow window = this.Window;
                if (value)
                    window.Session!.Updated += SessionUpdated;
                else
                    window.Session!.Updated -= SessionUpdated;
                if (value)
                    window.KeyDown += KeyDown;
                else
                    window.KeyDown -= KeyDown;
                if (value)
                    window.KeyUp += KeyUp;
                else
                    window.KeyUp -= KeyUp;
                if (value)
                {
                    offsetBaselineRenderer = new OffsetBaselineRenderer(Window);
                    offsetBaselineRenderer.ShowAll = true;
                }
                else
                {
                    // Safe to dereference because the unchanged-value check means a disable always
                    // follows an enable that created the renderer.
                    offsetBaselineRenderer!.Dispose();
                    offsetBaselineRenderer = null;
                }
                // On disable, the filter is popped only while this tool is still on top of the
                // post-filter stack.
                if (value)
                    window.PushSelectionPostFilter(this, true);
                else if (window.CurrentSelectionPostFilter == this)
                    window.PopSelectionPostFilter(this, true);

                // The initial selection is not processed while the undo manager is rolling, so
                // undo or redo does not run a new setup command.
                if (value && !UndoManagerBase.Instance!.IsRolling)
                {
                    ProcessInitialSelection();
                }
            }
        }

        public override ToolSectionRequirement SectionRequirement => ToolSectionRequirement.Content;
        public override SectionMode SupportedModes => SectionMode.Slice | SectionMode.Enclosure;

        protected virtual void SessionUpdated(object sender, EventArgs eventArgs)
        {
            // Any session change may change which faces can pair, so the cached answers are
            // dropped.
            validInitialSelectableFaces.Clear();
        }

        private void KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing or releasing Control changes what State reports, so the scene is redrawn to
            // match.
            if (e.KeyValue == (int)Keys.ControlKey)
            {
                Window.UpdateScenes();
            }
        }

        private void KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.ControlKey)
            {
                Window.UpdateScenes();
            }
        }

        #endregion

        #region ToolGuide implementation

        public void ExecuteToolGuidePickPair(object sender, UICommandEventArgs e)
        {
            // Each tool guide handler does nothing while the tool is inactive.
            if (!IsActive)
            {
                return;
            }

            State = ToolState.PickingFaces;
        }

        private void UpdateToolGuidePickPair(object? sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender!).Checked = State == ToolState.PickingFaces;
        }

        public void ExecuteToolGuidePickBaselines(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            State = ToolState.PickingBaselines;
        }

        private void UpdateToolGuidePickBaselines(object? sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender!).Checked = State == ToolState.PickingBaselines;
            ((UICommand)sender).Enabled = this.offsetBaselineRenderer!.NumRenderedFaces > 0;
        }

        public void ExecutePropagateAllSameOffset(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            // Each execution flips the flag, so the check button works as a toggle.
            this.propagateAllSameOffset = !propagateAllSameOffset;
        }

        private void UpdatePropagateAllSameOffset(object? sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender!).Checked = this.propagateAllSameOffset;
        }

        #endregion

        /// <summary>
        /// Draws every relationship's baseline, and while face picking it also highlights the
        /// pending first face. It always returns true.
        /// </summary>
        bool ICustomRender.Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (offsetBaselineRenderer is not null)
            {
                this.offsetBaselineRenderer!.Render(render, pixelSize, highLight);
            }

            if (State == ToolState.PickingFaces && this.nomFace1 is not null)
            {
                render.DrawFace(nomFace1!, SelectionStyle.Primary, false, true);
            }

            return true;
        }

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtons(toolGuideCommands);
        }

        bool IToolGuide.Locked => false;

        public event EventHandler? Reset;

        public void ResetToolGuide()
        {
            EventHandler? reset = this.Reset;
            if (reset is not null)
            {
                reset(this, EventArgs.Empty);
            }
        }

        Cursor ICustomCursor.Cursor
        {
            get
            {
                // Picks the cursor that matches the effective state, so holding Control also
                // switches the cursor to the face-picking one.
                switch (State)
                {
                    case ToolState.PickingFaces:
                        return pickingFacesCursor!.Cursor;
                    case ToolState.PickingBaselines:
                        return pickingBaselinesCursor!.Cursor;
                    default:
                        return Cursors.Default;
                }
            }
        }

        /// <summary>
        /// While face picking with no first face, a face is accepted only if it has no relationship
        /// and has at least one valid partner in its parent. Once a first face is set, a face is
        /// accepted only if it forms a valid pair with it. During baseline picking, only faces that
        /// already belong to a relationship are accepted.
        /// </summary>
        bool ISelectionPostFilter.IsValid(IEvaluation target, bool preselection)
        {
            if (target is not INominalFace nomFace)
            {
                return false;
            }

            switch (State)
            {
                case ToolState.PickingFaces:
                    if (nomFace1 is null)
                    {
                        if (OffsetRelationshipHelper.FindRelationship(nomFace, null) is not null)
                        {
                            return false;
                        }

                        return IsValidInitialSelectableFace(nomFace);
                    }

                    return nomFace1 is not null && nomFace2 is null && SetupThinCommand.ValidArguments(nomFace1, nomFace);

                case ToolState.PickingBaselines:
                    return OffsetRelationshipHelper.FindRelationship(nomFace, null) is not null;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A cached answer is returned directly. Otherwise the method scans the faces of the same
        /// parent under a wait cursor and stops at the first valid partner. The result is cached
        /// either way, and the earlier TryGetValue keeps Add from meeting a duplicate key.
        /// </summary>
        private bool IsValidInitialSelectableFace(INominalFace nomFace)
        {
            if (validInitialSelectableFaces.TryGetValue(nomFace, out var isValid))
            {
                return isValid;
            }

            using (var ctx = new SetWaitCursor(false))
            {
                foreach (INominalFace face in nomFace.Parent!.Faces)
                {
                    if (SetupThinCommand.ValidArguments(nomFace, face))
                    {
                        validInitialSelectableFaces.Add(nomFace, true);
                        return true;
                    }
                }
            }

            validInitialSelectableFaces.Add(nomFace, false);
            return false;
        }

        string IHasToolHints.Hint
        {
            get
            {
                // During face picking the hint stays empty once both faces are set, until PickFace
                // resets them.
                string hint = "";
                switch (State)
                {
                    case ToolState.PickingFaces:
                        if (nomFace1 is null)
                        {
                            hint = Properties.Resources.ToolHintClickFirstThinFace;
                        }
                        else if (nomFace2 is null)
                        {
                            hint = Properties.Resources.ToolHintClickSecondThinFace;
                        }
                        break;
                    case ToolState.PickingBaselines:
                        hint = Properties.Resources.ToolHintToggleBaselineFace;
                        break;
                }

                return hint;
            }
        }
    }
}
