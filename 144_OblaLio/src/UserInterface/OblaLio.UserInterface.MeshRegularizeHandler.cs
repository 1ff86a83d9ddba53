/*
 * Handles a mesh-selection tool that regularizes the selected meshes or mesh points by smoothing
 * or remeshing them. Three numeric settings and a curvature flag live in persistent tool options.
 * A nested options group shows an angle input and two radio-style inputs that choose between a
 * maximum-edge-length mode and a maximum-deviation mode. Setting IsEnabled registers or removes
 * the command handlers, moves values between the persistent options and the panel, and switches
 * the zoom legend. A click on a mesh seeds the edge length from the mesh's bounding box. The
 * complete command runs DoSmooth or DoRemesh and then reselects the results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal partial class MeshRegularizeHandler : BaseMeshSelectHandler
    {
        #region Inputs
        /// <summary>
        /// These properties read and write the persistent options, not the panel inputs;
        /// optionsGroup_ValueChanged copies panel edits into them.
        /// </summary>
        public double MeshSmoothAngleTolerance
        {
            get { return meshSmoothAngleTolerance.CurrentValue; }
            set { meshSmoothAngleTolerance.CurrentValue = value; }
        }

        public double MeshMaxEdgeLength
        {
            get { return meshMaxEdgeLength.CurrentValue; }
            set { meshMaxEdgeLength.CurrentValue = value; }
        }

        /// <summary>
        /// Toggled only by the MeshRegularizeCurvatureDependent command and passed only to the
        /// remesh command; DoSmooth does not use it.
        /// </summary>
        private bool CurvatureDependentSmoothing
        {
            get { return curvatureDependentSmoothing.CurrentValue; }
            set { curvatureDependentSmoothing.CurrentValue = value; }
        }

        public double MeshMaxError
        {
            get { return meshMaxError.CurrentValue; }
            set { meshMaxError.CurrentValue = value; }
        }

        #endregion Inputs

        #region ToolOptions

        public MeshSmoothOptionsGroup OptionsGroup
        {
            get { return optionsGroup; }
        }

        /// <summary>
        /// RegularizeMode decides which of the two length inputs DoRemesh sends; the input for the
        /// other mode is passed as 0.
        /// </summary>
        public enum MeshRegularizeMode
        {
            Undefined = -1,
            Deviation = 0,
            MaxEdgeLength = 1,
        }

        public sealed partial class MeshSmoothOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly INumericInputOption meshRegularizeAngleToleranceInput;

            private readonly IInputOptionWithCheck meshRegularizeMaxEdgeLengthInput;
            private readonly IInputOptionWithCheck meshRegularizeMaxErrorInput;
            public MeshRegularizeMode RegularizeMode { get; set; }

            /// <summary>
            /// The index counter gives the three inputs positions 0, 1 and 2 in SubItems. The two
            /// radio inputs take the same names as the commands registered in SetCommandHandlers.
            /// </summary>
            public MeshSmoothOptionsGroup(IDynamicToolOptionsPanel panel, MeshRegularizeHandler handler)
                : base(panel)
            {
                int index = 0;
                meshRegularizeAngleToleranceInput = CreateTextInput(SubItems, OptionValueType.Angle, () => OblaLio.Properties.Resources.MeshRegularizeAngleThreshold, handler, index++);
                meshRegularizeMaxEdgeLengthInput = CreateSelfContainedRadioButtonTextInput(SubItems, OptionValueType.MesherMeshGridCharacteristicLength, handler, index++, "MeshRegularizeMaxEdgeLength");
                meshRegularizeMaxErrorInput = CreateSelfContainedRadioButtonTextInput(SubItems, OptionValueType.MesherMeshGridCharacteristicLength, handler, index++, "MeshRegularizeMaxDeviation");
            }

            public INumericInputOption MeshSmoothAngleToleranceInput
            {
                get { return meshRegularizeAngleToleranceInput; }
            }

            public IInputOptionWithCheck MeshMaxEdgeLengthInput
            {
                get { return meshRegularizeMaxEdgeLengthInput; }
            }

            public IInputOptionWithCheck MeshMaxErrorInput
            {
                get { return meshRegularizeMaxErrorInput; }
            }

            protected override string HeaderText
            {
                get { return OblaLio.Properties.Resources.MeshRegularizeOptionsTitle; }
            }

            protected override Image HeaderImage
            {
                get { return OblaLio.Properties.ImageResources.ToolOptionsHeader16; }
            }
        }

        /// <summary>
        /// Null whenever the tool options are not initialized, which is why the Update handlers use
        /// a null-conditional read.
        /// </summary>
        private MeshSmoothOptionsGroup optionsGroup;

        /// <summary>
        /// Enabling builds a fresh group and seeds the angle from the static
        /// persistentAngleTolerance. It sets the minimums and starts in max-edge-length mode.
        /// Disabling unsubscribes, disposes the group and clears the field, so a later IsEnabled
        /// call passes null inputs.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new MeshSmoothOptionsGroup(optionsPanel, this);

                optionsGroup.MeshSmoothAngleToleranceInput.SetValue(persistentAngleTolerance);
                optionsGroup.MeshSmoothAngleToleranceInput.MinimumValue = 0.0;

                // The edge length is kept above zero, while a maximum error of 0 is allowed.
                optionsGroup.MeshMaxEdgeLengthInput.MinimumValue = 0.0001;
                optionsGroup.MeshMaxErrorInput.MinimumValue = 0.0;

                // The check state and RegularizeMode are set together so the radio button and the
                // mode start in agreement.
                optionsGroup.MeshMaxEdgeLengthInput.Checked = true;
                optionsGroup.RegularizeMode = MeshRegularizeMode.MaxEdgeLength;

                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else if (optionsGroup!= null)
            {
                optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }

        /// <summary>
        /// Any change in the group copies all three panel values back into the persistent options,
        /// not just the one that changed.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            MeshSmoothAngleTolerance = (optionsGroup.MeshSmoothAngleToleranceInput).Value;
            MeshMaxEdgeLength = (optionsGroup.MeshMaxEdgeLengthInput).Value;
            MeshMaxError = (optionsGroup.MeshMaxErrorInput).Value;
        }

        #endregion ToolOptions

        #region Fields

        /// <summary>
        /// Math.PI / 3 is about 1.047, which is 60 degrees when read as radians.
        /// </summary>
        private const double DefaultAngleTolerance = Math.PI / 3;

        private const double DefaultMaxEdgeLength = 0.01;
        private const double DefaultMaxError = 0.001;

        private MeshRegularizeTool tool;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Of these statics, only persistentAngleTolerance is read, when the options group is
        /// built.
        /// </summary>
        private static double persistentAngleTolerance = DefaultAngleTolerance;
        private static double persistentMaxEdgeLength = DefaultMaxEdgeLength;
        private static double peristentMaxError = DefaultMaxError;

        private readonly TextInputPersistentToolOption meshSmoothAngleTolerance;
        private readonly TextInputPersistentToolOption meshMaxEdgeLength;
        private readonly TextInputPersistentToolOption meshMaxError;
        private readonly PersistentToolOption<bool> curvatureDependentSmoothing;

        /// <summary>
        /// Each persistent option is keyed by its string name and falls back to the matching
        /// default constant.
        /// </summary>
        public MeshRegularizeHandler(IInteractionWindow window, MeshRegularizeTool tool)
            : base(window)
        {
            this.tool = tool;
            meshSmoothAngleTolerance = new TextInputPersistentToolOption("MeshRegularizeAngleThreshold", DefaultAngleTolerance);
            meshMaxEdgeLength = new TextInputPersistentToolOption("MeshRegularizeMaxEdgeLength", DefaultMaxEdgeLength);
            meshMaxError = new TextInputPersistentToolOption("MeshRegularizeMaxError", DefaultMaxError);
            curvatureDependentSmoothing = new PersistentToolOption<bool>("MeshRegularizeCurvatureDependent", false);
        }

        private bool showZoomLegendBefore;


        /// <summary>
        /// In the setter, base.IsEnabled is updated first, then the zoom legend, then the command
        /// handlers and value transfers. tool.PanelSetValues runs last, after the transfers.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
                if (value)
                {
                    // The legend state is saved before it is forced on, so disabling can restore
                    // it.
                    showZoomLegendBefore = Window.ShowZoomLegend;
                    // While special results are active, the legend is left as it is.
                    if (!GraphicsSceneContext.SpecialResultsActive)
                    {
                        Window.SetShowZoomLegend(true, true);
                    }
                }
                else
                {
                    // The saved state is restored only if the legend is on now and differs from
                    // the saved state. If the user turned it off in the meantime, it stays off.
                    if (Window.ShowZoomLegend != showZoomLegendBefore && Window.ShowZoomLegend)
                    {
                        Window.SetShowZoomLegend(showZoomLegendBefore, true);
                    }
                }

                SetCommandHandlers(value);
                // Without an options group, TransferValue receives a null input.
                meshSmoothAngleTolerance.TransferValue(this, optionsGroup != null ? optionsGroup.MeshSmoothAngleToleranceInput : null, value);
                meshMaxEdgeLength.TransferValue(this, optionsGroup != null ? optionsGroup.MeshMaxEdgeLengthInput : null, value);
                meshMaxError.TransferValue(this, optionsGroup != null ? optionsGroup.MeshMaxErrorInput : null, value);
                curvatureDependentSmoothing.TransferValue(this, value);

                tool.PanelSetValues();
            }
        }
        #endregion Constructor

        #region User interface
        public override string Hint
        {
            get
            {
                return OblaLio.Properties.HintResources.MeshRegularizeSelectMesh;
            }
        }
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMeshRegularizeComplete"));
        }

        /// <summary>
        /// The same call registers or removes all four command pairs depending on add, which keeps
        /// enabling and disabling symmetric.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideMeshRegularizeComplete", ToolGuideMeshRegularizeComplete_Execute, ToolGuideMeshRegularizeComplete_Update, add);

            UICommandHelper.SetCommandHandlers("MeshRegularizeCurvatureDependent", MeshRegularizeCurvatureDependent_Execute, MeshRegularizeCurvatureDependent_Update, add);
            UICommandHelper.SetCommandHandlers("MeshRegularizeMaxEdgeLength", MeshRegularizeMaxEdgeLength_Execute, MeshRegularizeMaxEdgeLength_Update, add);
            UICommandHelper.SetCommandHandlers("MeshRegularizeMaxDeviation", MeshRegularizeMaxDeviation_Execute, MeshRegularizeMaxDeviation_Update, add);
        }

        private void ToolGuideMeshRegularizeComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            // The incubator flag picks smoothing over remeshing; the inputs are the same selection
            // in both cases.
            if (IncubatorOptions.UseRegularizeInsteadOfRemesh)
            {
                DoSmooth();
            }
            else
            {
                DoRemesh();
            }
        }

        private void ToolGuideMeshRegularizeComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            ICollection<IEvaluation> selection = Window.RootContext.Selection;
            // The command is enabled only while the selection holds at least one mesh or mesh
            // point.
            command.Enabled = selection.OfType<IMesh>().Any() || selection.OfType<IMeshPoint>().Any();
        }
        private void MeshRegularizeCurvatureDependent_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            // Flipping the property writes straight to the persistent option, so the new state is
            // kept.
            CurvatureDependentSmoothing = !CurvatureDependentSmoothing;
        }

        private void MeshRegularizeCurvatureDependent_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            ICollection<IEvaluation> selection = Window.RootContext.Selection;
            command.Checked = CurvatureDependentSmoothing;
        }

        private void MeshRegularizeMaxEdgeLength_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            // This only changes the mode; the Update handlers below turn it into the checked state
            // of each radio command.
            optionsGroup.RegularizeMode = MeshRegularizeMode.MaxEdgeLength;
        }
        private void MeshRegularizeMaxEdgeLength_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            // With no options group, the null-conditional yields null, the comparison is false and
            // the command shows unchecked.
            command.Checked = optionsGroup?.RegularizeMode == MeshRegularizeMode.MaxEdgeLength;
        }

        private void MeshRegularizeMaxDeviation_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            optionsGroup.RegularizeMode = MeshRegularizeMode.Deviation;
        }
        private void MeshRegularizeMaxDeviation_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            command.Checked = optionsGroup?.RegularizeMode == MeshRegularizeMode.Deviation;
        }

        #endregion User interface

        #region Mouse input
        /// <summary>
        /// Seeds the max edge length as the bounding-box diameter divided by 10√3. For example, a
        /// diameter of 17.32 gives 17.32 / 17.32 = 1.0.
        /// </summary>
        private void SetDefaultValues(IEvaluation eval)
        {
            IMesh mesh = eval as IMesh;
            if (mesh == null)
                return;

            double? size = null;
            double? value = null;

            if (mesh != null)
            {
                var box = GraphicsSceneContext.GetMeshDisplay(mesh).GetBoundingBox(Matrix.Identity);
                // An empty or non-sane box leaves size null, so the input keeps its current value.
                if (!box.IsEmpty &&box.IsSane)
                {
                    size = box.Diameter;
                }
            }

            if (size.HasValue)
            {
                value = size / (10 * Math.Sqrt(3));
            }

            if (value.HasValue)
            {
                // The value goes into the panel input directly and then the tool panel is
                // refreshed; this dereferences optionsGroup.
                optionsGroup.MeshMaxEdgeLengthInput.Value = value.Value;
                tool.PanelSetValues();
            }
        }

        public override void StartClick(ILine cursorRay)
        {
            // The selection is handled first, then the current preselection, if any, seeds the
            // defaults.
            Window.HandleSelection();
            if (this.CurrentContext.Preselection != null)
            {
                StartClickInternal(this.CurrentContext.Preselection);
            }
        }

        /// <summary>
        /// Accepts a mesh directly or a mesh point through its Parent mesh; any other evaluation
        /// and null are ignored.
        /// </summary>
        public void StartClickInternal(IEvaluation eval)
        {
            if (eval != null)
            {
                IMesh mesh = eval as IMesh;
                if (mesh == null)
                {
                    IMeshPoint point = eval as IMeshPoint;
                    if (point != null)
                        mesh = point.Parent;
                }
                if (mesh != null)
                    SetDefaultValues(mesh);
            }
        }
        #endregion events

        #region Actions

        private void DoRemesh()
        {
            ICollection<IEvaluation> selection = Window.RootContext.Selection;
            // Only mesh points and meshes are kept; an empty result ends the method without
            // running a command.
            List<IEvaluation> selectionClone = selection.Where(a => (a is IMeshPoint || a is IMesh)).ToList();
            if (!selectionClone.Any())
            {
                return;
            }

            //remesh command
            double tolerance = this.MeshSmoothAngleTolerance;
            // For example, in MaxEdgeLength mode with an input of 0.05, the command gets
            // maxEdgeLength 0.05 and maxError 0.
            double maxEdgeLength = (optionsGroup.RegularizeMode == MeshRegularizeMode.MaxEdgeLength) ? (optionsGroup.MeshMaxEdgeLengthInput.Value) : 0;
            double maxError = (optionsGroup.RegularizeMode == MeshRegularizeMode.Deviation) ? (optionsGroup.MeshMaxErrorInput.Value) : 0;
            MeshRemeshCommand command = new MeshRemeshCommand(Window, selectionClone, tolerance, maxError, maxEdgeLength, -1, CurvatureDependentSmoothing);
            Session.Current.ExecuteCommand(command);

            // The result is selected when mesh points or meshes come back.
            if (command.ResultMeshPointCollection.Any() || command.ResultMeshCollection.Any())
            {
                // Select the result
                List<IEvaluation> meshAndMeshPointClone = new List<IEvaluation>();
                meshAndMeshPointClone.AddRange(command.ResultMeshPointCollection);
                meshAndMeshPointClone.AddRange(command.ResultMeshCollection);

                // Objects from the old selection that GetAliveObjects returns are added after the
                // results, so they stay selected together with the results.
                meshAndMeshPointClone.AddRange(NominalHelper.GetAliveObjects(selection));

                // The selection is replaced only when the command returned results; otherwise it
                // is left unchanged.
                this.CurrentContext.Selection = meshAndMeshPointClone;
            }
        }

        private void DoSmooth()
        {
            ICollection<IEvaluation> selection = Window.RootContext.Selection;
            List<IMesh> selectionCloneMesh = selection.OfType<IMesh>().ToList();
            List<IMeshPoint> selectionCloneMeshPoint = selection.OfType<IMeshPoint>().ToList();
            if (!selectionCloneMesh.Any() && !selectionCloneMeshPoint.Any())
            {
                return;
            }

            // Smoothing uses only the angle tolerance; the length inputs, the mode and the
            // curvature flag play no part here.
            double angleTolerance = this.MeshSmoothAngleTolerance;
            //smooth command
            MeshSmoothCommand command = (selectionCloneMeshPoint.Count > 0) ?
                 new MeshSmoothCommand(Window, selectionCloneMeshPoint, MeshSmoothCommand.SmoothType.Regularize, angleTolerance)
                :
                new MeshSmoothCommand(Window, selectionCloneMesh, MeshSmoothCommand.SmoothType.Regularize, angleTolerance);
            Session.Current.ExecuteCommand(command);

            // As with remesh, either kind of result is enough to reselect here.
            if (command.ResultMeshPointCollection.Any() || command.ResultMeshCollection.Any())
            {
                // Select the result
                List<IEvaluation> meshAndMeshPointClone = new List<IEvaluation>();
                meshAndMeshPointClone.AddRange(command.ResultMeshPointCollection);
                meshAndMeshPointClone.AddRange(command.ResultMeshCollection);

                meshAndMeshPointClone.AddRange(NominalHelper.GetAliveObjects(selection));


                this.CurrentContext.Selection = meshAndMeshPointClone;
            }
        }
        #endregion Actions
    }
}
