/*
 * Drives an interactive mesh-reduction tool and a heads-up options group for mesh regularization.
 * MeshReduceHandler keeps two persistent values, a face-count fraction and an error bound, and
 * builds a panel group to edit them. On each enable or disable it moves those values between the
 * persistent store and the group, registers or removes the tool-guide command handlers, and
 * refreshes the tool panel. The completion command runs ExecuteCommand, which reduces the selected
 * meshes and mesh points and replaces the selection with the results. The HUD group copies its
 * inputs into the regularize handler's own options group whenever they change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using OblaLio.UICommands;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
namespace OblaLio.UserInterface
{
    #region Simplify Object Handler

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
    internal class MeshReduceHandler : BaseMeshSelectHandler
    {
        /// <summary>
        /// Panel group holding the two numeric inputs the reduce command reads. The handler is
        /// passed to each input as it is created.
        /// </summary>
        public sealed class MeshReduceOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly INumericInputOption maxFaceCountPercent;
            private readonly INumericInputOption maxError;

            public MeshReduceOptionsGroup(IDynamicToolOptionsPanel panel, MeshReduceHandler handler)
                : base(panel)
            {
                int index = 0;
                // The index++ calls give the face-count input position 0 and the error input
                // position 1. RealNonNegative limits both inputs to non-negative real numbers.
                maxFaceCountPercent = CreateTextInput(SubItems, OptionValueType.RealNonNegative, () => OblaLio.Properties.Resources.AdditiveMfgReduceMaxFaceCountReduction, handler, index++);
                maxFaceCountPercent.Hint = OblaLio.Properties.Resources.AdditiveMfgReduceMaxFaceCountPercentHint;
                maxError = CreateTextInput(SubItems, OptionValueType.RealNonNegative, () => OblaLio.Properties.Resources.AdditiveMfgReduceMaxError, handler, index++);
                maxError.Hint = OblaLio.Properties.Resources.AdditiveMfgReduceMaxErrorHint;
            }

            protected override string HeaderText
            {
                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
                get { return OblaLio.Properties.Resources.MeshReduceOptionsTitle; }
            }

            protected override Image HeaderImage
            {
                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
                get { return OblaLio.Properties.ImageResources.ToolOptionsHeader16; }
            }

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
            public INumericInputOption MaxFaceCountPercent
            {
                get { return this.maxFaceCountPercent; }
            }

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
            public INumericInputOption MaxError
            {
                get { return this.maxError; }
            }
        }

        #region Options Group
        /// <summary>
        /// Null until InitializeToolOptions is called with enable true, and null again after it is
        /// called with false. IsEnabled and ExecuteCommand both read it.
        /// </summary>
        private MeshReduceHandler.MeshReduceOptionsGroup optionsGroup;

        public MeshReduceHandler.MeshReduceOptionsGroup OptionsGroup
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
            get { return optionsGroup; }
        }
        #endregion
        #region Persistent Options

        /// <summary>
        /// Stored as a fraction, not a whole percent. At the default of 0.2, ExecuteCommand passes
        /// 1.0 - 0.2 = 0.8 to the command.
        /// </summary>
        public const double DefaultMaxFaceCountPercent = 0.2;
        private readonly OblaLio.UserInterface.TextInputPersistentToolOption persistentMaxFaceCountPercent;

        /// <summary>
        /// Together with a zero face fraction, a zero error makes ExecuteCommand do nothing.
        /// </summary>
        public const double DefaultMaxError = 0;
        private readonly OblaLio.UserInterface.TextInputPersistentToolOption persistentMaxError;

        public MeshReduceHandler(IInteractionWindow window, MeshReduceTool tool)
            : base(window)
        {
            this.tool = tool;
            // The string keys name where each value persists. The default applies until a value
            // has been stored under that key.
            persistentMaxFaceCountPercent = new TextInputPersistentToolOption("MeshReduceMaxFaceCountPercent", DefaultMaxFaceCountPercent);
            persistentMaxError = new TextInputPersistentToolOption("MeshReduceMaxError", DefaultMaxError);
        }

        /// <summary>
        /// Reads and writes the persistent store, not the panel input. The two are synchronised
        /// only when IsEnabled changes.
        /// </summary>
        public double MaxFaceCountPercent
        {
            get
            {
                return this.persistentMaxFaceCountPercent.CurrentValue;
            }
            set
            {
                this.persistentMaxFaceCountPercent.CurrentValue = value;
            }
        }

        public double MaxError
        {
            get
            {
                return this.persistentMaxError.CurrentValue;
            }
            set
            {
                this.persistentMaxError.CurrentValue = value;
            }
        }
        #endregion

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // Enabling builds a fresh group, sets a floor of 0 on both inputs, and subscribes to
            // its changes. Disabling reverses this only if a group exists, so a repeated disable
            // does nothing.
            if (enable)
            {
                optionsGroup = new MeshReduceHandler.MeshReduceOptionsGroup(optionsPanel, this);
                optionsGroup.MaxFaceCountPercent.MinimumValue = 0.0;
                optionsGroup.MaxError.MinimumValue = 0.0;
                optionsGroup.ValueChanged += new InputValueChangedEventHandler(optionsGroup_ValueChanged);
            }
            else
            {
                if (optionsGroup != null)
                {
                    // A newly built delegate still unsubscribes the earlier one, because delegates
                    // compare equal by target and method.
                    optionsGroup.ValueChanged -= new InputValueChangedEventHandler(optionsGroup_ValueChanged);
                    optionsGroup.Dispose();
                    // Clearing the field makes later IsEnabled transfers receive null instead of a
                    // disposed group.
                    optionsGroup = null;
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            MeshUpdateDisplay();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning early on an unchanged value stops the command handlers from being
                // registered twice and the values from being transferred twice.
                if (value == IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;

                // The new enabled state tells TransferValue which way to copy between the
                // persistent option and the input. If no group exists, null is passed in place of
                // the input.
                this.persistentMaxFaceCountPercent.TransferValue(this, optionsGroup != null ? optionsGroup.MaxFaceCountPercent : null, value);
                this.persistentMaxError.TransferValue(this, optionsGroup != null ? optionsGroup.MaxError : null, value);
                this.SetCommandHandlers(value);
                // This runs after the transfers, so the tool panel is refreshed from the values
                // just moved.
                tool.PanelSetValues();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            base.InitializeToolGuideDialog(dialog);
            // The button's command is bound to this handler's execute and update callbacks in
            // SetCommandHandlers.
            dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand("ToolGuideMeshReduceComplete"));
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            // A mesh point whose code is VertexReduce is accepted however preselection and
            // initializing are set. Every other target goes to the base rule.
            IMeshPoint meshPoint = target as IMeshPoint;
            if (meshPoint != null && meshPoint.Code == MeshPointCode.VertexReduce)
            {
                return true;
            }
            return base.IsValid(target, preselection, initializing);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
        public override string Hint
        {
            get { return Properties.HintResources.MeshReduceSelectMesh; }       
        }
        #region Command Execution
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
        public bool ExecuteCommand()
        {
            // Every path inside the body returns, so the body runs at most once and works as an
            // if. When both inputs read as zero under Accuracy.LengthIsZero, nothing is executed.
            // The loop reads optionsGroup, so it needs the group to have been built by
            // InitializeToolOptions.
            while (!Accuracy.LengthIsZero(this.optionsGroup.MaxFaceCountPercent.Value) || !Accuracy.LengthIsZero(this.optionsGroup.MaxError.Value))
            {
                ICollection<IEvaluation> evalcollection = this.Window.RootContext.Selection;
                // Only meshes and mesh points are passed to the command. Other selected objects
                // are left out here but return in the rebuilt selection through GetAliveObjects.
                List<IEvaluation> IEnumMesh = evalcollection.Where(a => a is IMeshPoint || a is IMesh).ToList<IEvaluation>();

                if (!IEnumMesh.Any())
                {
                    return true;
                }
                // The command receives the fraction of faces to keep. For example, a face fraction
                // of 0.3 and an error of 0.05 produce arguments 0.7 and 0.05.
                MeshReduceCommand command = new MeshReduceCommand(this.Window, IEnumMesh, 1.0 - this.optionsGroup.MaxFaceCountPercent.Value, this.optionsGroup.MaxError.Value);
                Session.Current.ExecuteCommand(command);
                // The selection is replaced when the command produced mesh points or meshes.
                if (command.ResultMeshPointCollection.Any() || command.ResultMeshCollection.Any())
                {
                    List<IEvaluation> selection = new List<IEvaluation>();
                    selection.AddRange(command.ResultMeshPointCollection);
                    selection.AddRange(command.ResultMeshCollection);
                    // The new selection lists the result points and result meshes first. It then
                    // adds whatever GetAliveObjects returns for the selection collection read
                    // before the command ran.
                    selection.AddRange(NominalHelper.GetAliveObjects(evalcollection));
                    this.CurrentContext.Selection = selection;
                }

                return true;
            }

            return true;
        }
        #endregion
        #region Update Methods
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
        private void MeshUpdateDisplay()
        {
            return;
        }
        #endregion
        #region Command Handling
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
        private void SetCommandHandlers(bool add)
        {
            // The add flag decides whether both callbacks are attached to or removed from the
            // tool-guide command. IsEnabled calls this with the new enabled state.
            UICommandHelper.SetCommandHandlers("ToolGuideMeshReduceComplete", ToolGuideMeshReduceComplete_Execute, ToolGuideMeshReduceComplete_Update, add);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
        private void ToolGuideMeshReduceComplete_Execute(object sender, UICommandEventArgs e)
        {
            // The command is shared by name, so this guard keeps an inactive handler from acting
            // on it.
            if (!this.IsActive)
                return;
            ExecuteCommand();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]
        private void ToolGuideMeshReduceComplete_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            // The selection comes from the active window's root context, not from this handler's
            // Window. The button is enabled only while at least one mesh or mesh point is selected
            // there. When the handler is inactive, the state is left as it was.
            ICollection<IEvaluation> selection = InteractionWindow.ActiveWindow.RootContext.Selection;
            ((UICommand)sender).Enabled = selection.Any(eval => eval is IMesh || eval is IMeshPoint);

        }
        #endregion

        private MeshReduceTool tool;
    }
    #endregion

    #region HudMeshRegularize
    /// <summary>
    /// Extended HUD options for mesh regularization. Its inputs stay null until AddInputControls
    /// runs, so DoSetValues and extendedOptions_ValueChanged must be called after it.
    /// </summary>
    internal sealed class HudMeshRegularizeToolExtendedOptionsGroup :
        DynamicToolOptionsPanelGroupBuilder
    {
        private MeshRegularizeHandler handler;
        private INumericInputOption meshRegularizeAngleToleranceInput;
        private IInputOptionWithCheck meshRegularizeMaxEdgeLengthInput;
        private IInputOptionWithCheck meshRegularizeDeviationInput;
        private ICheckBoxOption meshRegularizeCurvatureDependentCheckBox;

        public INumericInputOption MeshRegularizeAngleToleranceInput
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.MaintainabilityRules",
            "CA1506:AvoidExcessiveClassCoupling")]
            get
            {
                return this.meshRegularizeAngleToleranceInput;
            }
            [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.MaintainabilityRules",
            "CA1506:AvoidExcessiveClassCoupling")]
            set
            {
                this.meshRegularizeAngleToleranceInput = value;
            }
        }

        public IInputOptionWithCheck MeshRegularizeMaxEdgeLengthInput
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.MaintainabilityRules",
            "CA1506:AvoidExcessiveClassCoupling")]
            get
            {
                return this.meshRegularizeMaxEdgeLengthInput;
            }
            [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.MaintainabilityRules",
            "CA1506:AvoidExcessiveClassCoupling")]
            set
            {
                this.meshRegularizeMaxEdgeLengthInput = value;
            }
        }

        public IInputOptionWithCheck MeshRegularizeDeviationInput
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.MaintainabilityRules",
            "CA1506:AvoidExcessiveClassCoupling")]
            get
            {
                return this.meshRegularizeDeviationInput;
            }
            [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.MaintainabilityRules",
            "CA1506:AvoidExcessiveClassCoupling")]
            set
            {
                this.meshRegularizeDeviationInput = value;
            }
        }

        protected override string HeaderText
        {
            // An empty header leaves the HUD group without a title.
            get { return string.Empty; }
        }

        private readonly UICommand hudRegularizeMaxEdgeLength;
        private readonly UICommand hudRegularizeDeviation;


        /// <summary>
        /// All optional base arguments are passed as null. Both UI commands are looked up once
        /// here, and their names later tie the radio-button inputs to them.
        /// </summary>
        public HudMeshRegularizeToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshRegularizeHandler handler)
            : base(extendedOptionsPanel, null, null, null, null)
        {
            this.handler = handler;
            hudRegularizeMaxEdgeLength = UICommandManager.Instance.GetUICommand("MeshRegularizeMaxEdgeLength");
            hudRegularizeDeviation = UICommandManager.Instance.GetUICommand("MeshRegularizeMaxDeviation");
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.MaintainabilityRules",
        "CA1506:AvoidExcessiveClassCoupling")]
        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            // A single horizontal container holds the angle input, the two radio-button inputs and
            // the checkbox, in creation order. The container is added to the group only after it
            // is filled.
            IDynamicToolOptionsPanelGroup extendedOptionsGroup = extendedOptionsPanel.CreateGroup(true);
            IOptionGroup distributeTypeGroup = extendedOptionsGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            int index = 0;
            this.meshRegularizeAngleToleranceInput = CreateTextInput(distributeTypeGroup.SubItems, OptionValueType.Angle, () => Properties.Resources.MeshRegularizeAngleThreshold, this.handler, index++, 0, false, false, null, null);
            // Max edge length and deviation use the same mesher length value type. Each is bound
            // to its own UI command by name.
            this.meshRegularizeMaxEdgeLengthInput = CreateSelfContainedRadioButtonTextInput(distributeTypeGroup.SubItems, OptionValueType.MesherMeshGridCharacteristicLength, this.handler, index++, this.hudRegularizeMaxEdgeLength.CommandName, null);
            this.meshRegularizeDeviationInput = CreateSelfContainedRadioButtonTextInput(distributeTypeGroup.SubItems, OptionValueType.MesherMeshGridCharacteristicLength, this.handler, index++, this.hudRegularizeDeviation.CommandName, null);
            this.meshRegularizeCurvatureDependentCheckBox = CreateCheckBox("MeshRegularizeCurvatureDependent", false);
            distributeTypeGroup.SubItems.Add(this.meshRegularizeCurvatureDependentCheckBox);
            extendedOptionsGroup.SubItems.Add(distributeTypeGroup);
        }

        /// <summary>
        /// Pulls the handler's current edge length, angle tolerance and maximum error into the HUD
        /// inputs. This is the reverse of extendedOptions_ValueChanged.
        /// </summary>
        public void DoSetValues()
        {
            this.meshRegularizeMaxEdgeLengthInput.SetValue(this.handler.MeshMaxEdgeLength);
            this.meshRegularizeAngleToleranceInput.SetValue(this.handler.MeshSmoothAngleTolerance);
            this.meshRegularizeDeviationInput.SetValue(this.handler.MeshMaxError);
        }

        /// <summary>
        /// Pushes the three HUD values into the handler's main options group so that both views
        /// show the same numbers. It returns quietly while the handler or its group is missing.
        /// </summary>
        public void extendedOptions_ValueChanged(object sender, EventArgs e)
        {
            if (this.handler == null)
                return;
            if (this.handler.OptionsGroup == null)
                return;
            this.handler.OptionsGroup.MeshSmoothAngleToleranceInput.Value = this.MeshRegularizeAngleToleranceInput.Value;
            this.handler.OptionsGroup.MeshMaxEdgeLengthInput.Value = this.MeshRegularizeMaxEdgeLengthInput.Value;
            this.handler.OptionsGroup.MeshMaxErrorInput.Value = this.MeshRegularizeDeviationInput.Value;
        }
    }
    #endregion
}
