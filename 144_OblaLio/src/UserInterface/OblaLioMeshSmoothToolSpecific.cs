/*
 * Builds the on-screen panels for mesh smoothing and mesh splitting, and holds the smoothing
 * handler that runs the smooth. The handler keeps four persistent tool options: an angle tolerance
 * and three method flags, of which the named UI commands always leave exactly one set. Enabling
 * the handler registers those command handlers, transfers the persisted values and refreshes the
 * tool panel. The tool guide's complete command then builds a MeshSmoothCommand from the current
 * selection, executes it through the session and replaces the selection with the results. The
 * extended groups look up the same named commands and show them in combo lists, while the primary
 * group mirrors the angle into the handler's options group.
 */
namespace OblaLio.UserInterface
{
    using Commands;
    using Properties;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using UICommands;

    /// <summary>
    /// Primary options for the MeshSmoothCommand
    /// </summary>
    internal sealed class HudMeshSmoothToolPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Supplies the angle for DoSetValues and owns the options group that edits are copied
        /// into.
        /// </summary>
        private MeshSmoothHandler handler;
        private INumericInputOption angleThresholdInput;

        public HudMeshSmoothToolPrimaryOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshSmoothHandler handler)
            : base(extendedOptionsPanel, null, null, null, null)
        {
            this.handler = handler;
        }

        protected override string HeaderText => string.Empty;

        public INumericInputOption AngleThresholdInput { get => angleThresholdInput; set => angleThresholdInput = value; }

        /// <summary>
        /// Creates the angle-threshold text input at grid index 0 inside a horizontal container and
        /// raises its minimum to 0, so the panel does not accept negative angles.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel primaryOptionsPanel)
        {
            IDynamicToolOptionsPanelGroup mainGroup = primaryOptionsPanel.CreateGroup(true);
            IOptionGroup gr = mainGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            int gridIndex = 0;

            // Params for first tab option
            string OptionName() => Resources.MeshSmoothAngleThreshold;
            angleThresholdInput = mainGroup.CreateTextInput(gr.SubItems, OptionValueType.Angle, OptionName,
                handler, gridIndex++, 0,
                false, false
                );
            angleThresholdInput.MinimumValue = 0;
            angleThresholdInput.OverlayHelpId = "MeshSmoothAngleThreshold";

            mainGroup.SubItems.Add(gr);
        }

        /// <summary>
        /// There is no null check here, so AddInputControls must have run first or
        /// angleThresholdInput is still null.
        /// </summary>
        public void DoSetValues()
        {
            angleThresholdInput.SetValue(handler.MeshSmoothAngleTolerance);
        }

        /// <summary>
        /// Copies the edited angle into the handler's options group input. The two guards drop the
        /// edit while the handler or its options group is gone.
        /// </summary>
        public void AngleThresholdInput_ValueChanged(object sender, EventArgs e)
        {
            // guard against when there is a context switch
            if (handler == null) return;
            if (handler.OptionsGroup == null) return;
            handler.OptionsGroup.MeshSmoothAngleToleranceInput.Value = angleThresholdInput.Value;
        }
    }

    internal partial class MeshSmoothHandler : BaseMeshSelectHandler
    {
        /// <summary>
        /// Static seed for the options group's angle input: π/3, that is 60 degrees.
        /// InitializeToolOptions writes it into the input each time it enables the panel. The
        /// persistent angle option is initialised separately from DefaultAngleTolerence, which
        /// holds the same value.
        /// </summary>
        public static double persistentAngleTolerence = Math.PI / 3;

        private const double DefaultAngleTolerence = Math.PI / 3;

        /// <summary>
        /// Set only between InitializeToolOptions(true) and InitializeToolOptions(false) and null
        /// otherwise, which is why IsEnabled reaches it through a null-conditional.
        /// </summary>
        private MeshSmoothOptionsGroup optionsGroup;

        // Options Persistent variables
        private readonly TextInputPersistentToolOption meshSmoothAngleTolerance;
        /// <summary>
        /// The three method flags act as one choice: each Execute handler below sets exactly one of
        /// them to true and clears the other two.
        /// </summary>
        private readonly PersistentToolOption<bool> meshSmoothApproximate;
        private readonly PersistentToolOption<bool> meshSmoothLocal;
        private readonly PersistentToolOption<bool> meshSmoothBilateral;

        protected MeshSmoothTool tool;

        public MeshSmoothHandler(IInteractionWindow window, MeshSmoothTool tool)
            : base(window)
        {
            this.tool = tool;
            meshSmoothAngleTolerance = new TextInputPersistentToolOption("MeshSmoothAngleThreshold", DefaultAngleTolerence);
            // Local is the method chosen at the start, as the extended options show it.
            meshSmoothApproximate = new PersistentToolOption<bool>("MeshSmoothApproximate", false);
            meshSmoothLocal = new PersistentToolOption<bool>("MeshSmoothLocal", true);
            meshSmoothBilateral = new PersistentToolOption<bool>("MeshSmoothBilateral", false);
        }


        #region OPTIONS

        public MeshSmoothOptionsGroup OptionsGroup => optionsGroup;

        /// <summary>
        /// Angle tolerance in the same unit as the π/3 default, so radians; DoSmooth hands it
        /// unchanged to MeshSmoothCommand.
        /// </summary>
        public double MeshSmoothAngleTolerance
        {
            get { return meshSmoothAngleTolerance.CurrentValue; }
            set { meshSmoothAngleTolerance.CurrentValue = value; }
        }
        private bool MeshSmoothApproximate
        {
            get { return meshSmoothApproximate.CurrentValue; }
            set { meshSmoothApproximate.CurrentValue = value; }
        }

        private bool MeshSmoothLocal
        {
            get { return meshSmoothLocal.CurrentValue; }
            set { meshSmoothLocal.CurrentValue = value; }
        }

        private bool MeshSmoothBilateral
        {
            get { return meshSmoothBilateral.CurrentValue; }
            set { meshSmoothBilateral.CurrentValue = value; }
        }

        /// <summary>
        /// Enabling creates a fresh options group, seeds its angle from the static value, floors it
        /// at 0 and subscribes to its changes. Disabling unsubscribes before disposing, so no
        /// change event reaches a disposed group, then clears the field. A second disable call does
        /// nothing because of the null check.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new MeshSmoothOptionsGroup(optionsPanel, this);
                optionsGroup.MeshSmoothAngleToleranceInput.SetValue(persistentAngleTolerence);
                optionsGroup.MeshSmoothAngleToleranceInput.MinimumValue = 0;
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else
            {
                if (optionsGroup != null)
                {
                    optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                    optionsGroup.Dispose();
                    optionsGroup = null;
                }
            }
        }

        /// <summary>
        /// Copies the panel's edited angle into the persistent option that DoSmooth reads.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            MeshSmoothAngleTolerance = optionsGroup.MeshSmoothAngleToleranceInput.Value;
        }
        #endregion

        #region IToolWindow Interface
        /// <summary>
        /// The order matters. The base flag is set first, then the command handlers are added or
        /// removed. Next each persistent option's TransferValue is told whether the handler is
        /// being enabled; the angle one also gets the options group input when that exists. Last,
        /// tool.PanelSetValues refreshes the panels with the values just transferred.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                base.IsEnabled = value;

                SetCommandHandlers(value);

                meshSmoothAngleTolerance.TransferValue(this, optionsGroup?.MeshSmoothAngleToleranceInput, value);
                meshSmoothApproximate.TransferValue(this, value);
                meshSmoothLocal.TransferValue(this, value);
                meshSmoothBilateral.TransferValue(this, value);

                tool.PanelSetValues();
            }
        }

        public override string Hint => HintResources.MeshSmoothSelectMesh;

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMeshSmoothComplete"));
        }

        #endregion

        #region Command Implementation
        /// <summary>
        /// Adds or removes the Execute and Update pairs for the three method commands and the tool
        /// guide's complete command. These are the same names the extended options group looks up,
        /// so its combo entries run these handlers.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers(
                    "MeshSmoothLocal",
                    MeshSmoothLocal_Execute,
                    MeshSmoothLocal_Update,
                    add);
            UICommandHelper.SetCommandHandlers(
                    "MeshSmoothApproximate",
                    MeshSmoothApproximate_Execute,
                    MeshSmoothApproximate_Update,
                    add);
            UICommandHelper.SetCommandHandlers(
                    "MeshSmoothBilateral",
                    MeshSmoothBilateral_Execute,
                    MeshSmoothBilateral_Update,
                    add);
            UICommandHelper.SetCommandHandlers(
                    "ToolGuideMeshSmoothComplete",
                    ToolGuideMeshSmoothComplete_Execute,
                    ToolGuideMeshSmoothComplete_Update,
                    add);
        }

        /// <summary>
        /// The Execute handlers ignore the command while the handler is inactive; otherwise they
        /// select one method. For example, choosing Approximate after Local leaves Approximate
        /// true, Local false and Bilateral false.
        /// </summary>
        private void MeshSmoothApproximate_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            MeshSmoothApproximate = true;
            MeshSmoothLocal = false;
            MeshSmoothBilateral = false;
        }

        /// <summary>
        /// The Update handlers tick the command that matches its flag, so only the selected method
        /// shows as checked.
        /// </summary>
        private void MeshSmoothApproximate_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            ((UICommand)sender).Checked = MeshSmoothApproximate;
        }

        private void MeshSmoothLocal_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            MeshSmoothApproximate = false;
            MeshSmoothLocal = true;
            MeshSmoothBilateral = false;
        }

        private void MeshSmoothLocal_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = MeshSmoothLocal;
        }

        private void MeshSmoothBilateral_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            MeshSmoothApproximate = false;
            MeshSmoothLocal = false;
            MeshSmoothBilateral = true;
        }

        private void MeshSmoothBilateral_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = MeshSmoothBilateral;
        }

        #endregion

        #region ToolGuide Implementation
        private void ToolGuideMeshSmoothComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            DoSmooth();
        }

        /// <summary>
        /// The complete button is enabled only when the selection holds at least one mesh or mesh
        /// point, the same test DoSmooth uses to return early.
        /// </summary>
        private void ToolGuideMeshSmoothComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand cmd = (UICommand)sender;
            var selection = Window.RootContext.Selection;
            cmd.Enabled = selection.OfType<IMesh>().Any()
                || selection.OfType<IMeshPoint>().Any();
        }

        /// <summary>
        /// Reads the selection once, smooths it with the current method and angle, and then makes
        /// the command's results the new selection; an empty mesh or mesh-point selection does
        /// nothing.
        /// </summary>
        private void DoSmooth()
        {
            var selection = Window.RootContext.Selection;
            var selectedMeshes = selection.OfType<IMesh>().ToList();
            var selectedMeshPoins = selection.OfType<IMeshPoint>().ToList();
            if (!selectedMeshes.Any() && !selectedMeshPoins.Any())
            {
                return;
            }

            double angleTolerance = MeshSmoothAngleTolerance;

            // If no flag were set, smoothMethod would keep the enum's default value. The check
            // order gives Approximate priority over Local, and Local over Bilateral.
            Commands.MeshSmoothCommand.SmoothType smoothMethod = default(Commands.MeshSmoothCommand.SmoothType);
            if (MeshSmoothApproximate)
            {
                smoothMethod = Commands.MeshSmoothCommand.SmoothType.Approximate;
            }
            else if (MeshSmoothLocal)
            {
                smoothMethod = Commands.MeshSmoothCommand.SmoothType.Local;
            }
            else if (MeshSmoothBilateral)
            {
                smoothMethod = Commands.MeshSmoothCommand.SmoothType.Bilateral;
            }

            // Mesh points take precedence: when both points and meshes are selected, only the
            // points are smoothed and the selected meshes are not passed on.
            var cmd = selectedMeshPoins.Count > 0
                ? new Commands.MeshSmoothCommand(Window, selectedMeshPoins, smoothMethod, angleTolerance)
                : new Commands.MeshSmoothCommand(Window, selectedMeshes, smoothMethod, angleTolerance);
            Session.Current.ExecuteCommand(cmd);

            List<IEvaluation> newSelection = null;

            // The new selection holds the result points, or the result meshes when whole meshes
            // were smoothed, plus the old selection items that are still alive.
            if (cmd.ResultMeshPointCollection.Count > 0 || cmd.ResultMeshCollection.Count > 0)
            {
                newSelection = new List<IEvaluation>();
                if (cmd.ResultMeshPointCollection.Count > 0)
                    newSelection.AddRange(cmd.ResultMeshPointCollection);
                else
                    newSelection.AddRange(cmd.ResultMeshCollection);
                newSelection.AddRange(NominalHelper.GetAliveObjects(selection).ToList());
            }

            // When the command produced neither result points nor result meshes, the selection is
            // left as it was.
            if (newSelection != null)
            {
                CurrentContext.Selection = newSelection;
            }
        }
        #endregion

        public sealed partial class MeshSmoothOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            /// <summary>
            /// Grid position of the angle input, the only input in this group.
            /// </summary>
            private const int tabAngleToleranceIndex = 0;

            private readonly INumericInputOption meshSmoothAngleToleranceInput;

            public INumericInputOption MeshSmoothAngleToleranceInput => meshSmoothAngleToleranceInput;

            public MeshSmoothOptionsGroup(IDynamicToolOptionsPanel panel, MeshSmoothHandler handler)
                : base(panel)
            {
                // The label is read through the lambda each time it is needed rather than fixed at
                // construction.
                meshSmoothAngleToleranceInput = CreateTextInput(SubItems, OptionValueType.Angle, () => Resources.MeshSmoothAngleThreshold, handler, tabAngleToleranceIndex);
            }

            protected override string HeaderText => Resources.MeshSmoothOptionsTitle;

            protected override System.Drawing.Image HeaderImage => ImageResources.ToolOptionsHeader16;
        }
    }

    /// <summary>
    /// Extended options for the MeshSmoothCommand.
    /// </summary>
    internal sealed class HudMeshSmoothToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private MeshSmoothHandler handler;
        /// <summary>
        /// Shared by name with the handler, so picking a combo entry runs the handler's Execute
        /// handler for that method.
        /// </summary>
        private readonly UICommand smoothApproximateCommand;
        private readonly UICommand smoothLocalCommand;
        private readonly UICommand smoothBilateralCommand;

        /// <summary>
        /// The smoothing method commands the handler serves, looked up by name (made and registered
        /// when the handler has not hung its handlers on them yet).
        /// </summary>
        public HudMeshSmoothToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshSmoothHandler handler)
            : base(extendedOptionsPanel)
        {
            this.handler = handler;
            smoothLocalCommand = UICommandManager.Instance.GetUICommand("MeshSmoothLocal") ?? UICommandHelper.AddCommand("MeshSmoothLocal");
            smoothApproximateCommand = UICommandManager.Instance.GetUICommand("MeshSmoothApproximate") ?? UICommandHelper.AddCommand("MeshSmoothApproximate");
            smoothBilateralCommand = UICommandManager.Instance.GetUICommand("MeshSmoothBilateral") ?? UICommandHelper.AddCommand("MeshSmoothBilateral");
        }

        protected override string HeaderText => string.Empty;

        /// <summary>
        /// Builds a command combo with an empty label whose items run Local, Approximate,
        /// Bilateral. The initial index is Local's position, 0, which matches the handler's
        /// starting flags, where only Local is true.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            IDynamicToolOptionsPanelGroup group = extendedOptionsPanel.CreateGroup(true);

            // Params for specialized types
            var commandExtendedOptionCollection = new Collection<UICommand>
            {
                smoothLocalCommand,
                smoothApproximateCommand,
                smoothBilateralCommand
            };

            IComboExtendedOption<UICommand> combo = group.CreateCommandListInput(
                group.SubItems,
                delegate { return ""; },
                commandExtendedOptionCollection, handler);

            combo.UpdateItems(commandExtendedOptionCollection);
            combo.UpdateIndex(commandExtendedOptionCollection.IndexOf(smoothLocalCommand));
        }
    }

    /// <summary>
    /// Extended options for the MeshSplitCommand.
    /// </summary>
    internal sealed class HudMeshSplitToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Passed to the combo list as its owner; the cap commands it lists are looked up by name
        /// in the constructor.
        /// </summary>
        private MeshSplitHandler handler;
        private readonly UICommand splitDontCapCommand;
        private readonly UICommand splitCapCommand;
        private readonly UICommand splitCapInternalCommand;

        /// <summary>
        /// The cap commands the handler serves (no cap, cap, cap with interior points), looked up
        /// by name (made and registered when the handler has not hung its handlers on them yet).
        /// </summary>
        public HudMeshSplitToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshSplitHandler handler)
            : base(extendedOptionsPanel)
        {
            this.handler = handler;
            splitDontCapCommand = UICommandManager.Instance.GetUICommand("SplitMeshNoCap") ?? UICommandHelper.AddCommand("SplitMeshNoCap");
            splitCapCommand = UICommandManager.Instance.GetUICommand("SplitMeshCap") ?? UICommandHelper.AddCommand("SplitMeshCap");
            splitCapInternalCommand = UICommandManager.Instance.GetUICommand("SplitMeshCapWithInteriorPoints") ?? UICommandHelper.AddCommand("SplitMeshCapWithInteriorPoints");
        }

        protected override string HeaderText => string.Empty;

        /// <summary>
        /// Builds a command combo with an empty label whose items run no cap, cap, cap with
        /// interior points. The initial index is set to the no-cap command, position 0.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            IDynamicToolOptionsPanelGroup group = extendedOptionsPanel.CreateGroup(true);

            // Params for select type
            var commandExtendedOptionCollection = new Collection<UICommand>
            {
                splitDontCapCommand,
                splitCapCommand,
                splitCapInternalCommand
            };

            IComboExtendedOption<UICommand> combo = group.CreateCommandListInput(
                group.SubItems,
                delegate { return ""; },
                commandExtendedOptionCollection, handler);

            combo.UpdateItems(commandExtendedOptionCollection);
            combo.UpdateIndex(commandExtendedOptionCollection.IndexOf(splitDontCapCommand));
        }
    }
}
