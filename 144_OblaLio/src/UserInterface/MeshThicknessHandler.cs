/*
 * Runs a thickness analysis on a selected mesh or closed solid body, with an optional straight
 * reference direction. The user picks targets in SelectMesh mode and picks a direction in
 * SelectDirection mode, switching by tool-guide buttons or by holding Alt or Ctrl. ExecuteCommand
 * then rebuilds the tool's analysisData for the alive targets, first subdividing a mesh or
 * tessellating a body to a maximum edge length when that option is on. Thickness limits and edge
 * length live in persistent options, which IsEnabled moves to and from the options panel group.
 * That group's sliders shift a thickness input relative to its value when the drag began. The
 * remaining classes are a HUD group that mirrors the edge-length input and two option groups that
 * each hold one check box tied to a command.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Keeps the interaction mode, the chosen print direction and the option values. Selection
    /// state, AliveTargets, TargetPoints and Window come from the base click handler.
    /// </summary>
    class MeshThicknessHandler : BaseMeshClickHandler
    {
        #region Enums
        /// <summary>
        /// The two picking steps. The Mode property can report a different step than the stored one
        /// while modifier keys are held.
        /// </summary>
        public enum ToolMode
        {
            SelectMesh = 0,
            SelectDirection = 1,
        };
        #endregion

        #region Interance variables
        /// <summary>
        /// Defaults handed to the persistent options built in the constructor; per their comments
        /// 0.002 and 0.02 are 2mm and 20mm.
        /// </summary>
        private const double InitialMinThickness = 0.002; // 2mm
        private const double InitialMaxThickness = 0.02; // 20mm
        private const double InitialMaxEdgeLength = 0.002; // 2mm

        /// <summary>
        /// Null until InitializeToolOptions(true) and again after InitializeToolOptions(false).
        /// Other members test for null before reading its inputs, and optionsGroup_ValueChanged
        /// only runs while subscribed to it.
        /// </summary>
        private MeshThicknessOptionsGroup optionsGroup;
        /// <summary>
        /// Persisted under the keys given in the constructor; IsEnabled copies these values to or
        /// from the panel inputs.
        /// </summary>
        private readonly TextInputPersistentToolOption minThickness;
        private readonly TextInputPersistentToolOption maxThickness;
        private readonly TextInputPersistentToolOption maxEdgeLength;
        private readonly PersistentToolOption<bool> maxEdgeLengthEnabled;
        /// <summary>
        /// Zoom-legend state captured when the tool is enabled, so disabling can put it back.
        /// </summary>
        private bool showZoomLegendBefore = false;
        /// <summary>
        /// Null until a valid direction is picked, and reset to null whenever IsValidDirection
        /// fails, since it is the out argument there; ExecuteCommand passes it to
        /// analysisData.Create.
        /// </summary>
        private Direction? printDir = null;
        /// <summary>
        /// The initializer's result is replaced by the tool passed to the constructor, which runs
        /// after field initializers.
        /// </summary>
        private MeshThicknessTool tool = ToolManager.Instance.GetClientTool<MeshThicknessTool>();
        /// <summary>
        /// Stored mode, written through the Mode setter; read it through Mode so modifier keys are
        /// honoured.
        /// </summary>
        private ToolMode mode = ToolMode.SelectMesh;

        public MeshThicknessHandler(IInteractionWindow window, MeshThicknessTool tool)
            : base(window)
        {
            this.tool = tool;
            minThickness = new TextInputPersistentToolOption("MeshThicknessToolOptionMinThickness", InitialMinThickness);
            maxThickness = new TextInputPersistentToolOption("MeshThicknessToolOptionMaxThickness", InitialMaxThickness);
            maxEdgeLength = new TextInputPersistentToolOption("MeshThicknessMaxEdgeLength", InitialMaxEdgeLength);
            maxEdgeLengthEnabled = new PersistentToolOption<bool>("MeshThicknessEnableMaxEdgeLength", false);
        }
        #endregion

        #region Tool properties
        public MeshThicknessOptionsGroup OptionsGroup
        {
            get { return this.optionsGroup; }
        }

        public double MinThickness
        {
            get { return this.minThickness.CurrentValue; }
            set { this.minThickness.CurrentValue = value; }
        }

        public double MaxThickness
        {
            get { return this.maxThickness.CurrentValue; }
            set { this.maxThickness.CurrentValue = value; }
        }

        public double MaxEdgeLength
        {
            get { return this.maxEdgeLength.CurrentValue; }
            set { this.maxEdgeLength.CurrentValue = value; }
        }

        public bool MaxEdgeLengthEnabled
        {
            get { return this.maxEdgeLengthEnabled.CurrentValue; }
            set { this.maxEdgeLengthEnabled.CurrentValue = value; }
        }
        #endregion

        /// <summary>
        /// With enable true this builds the panel group and listens to its value changes. With
        /// false it unsubscribes, disposes the group and nulls it. Removal works with a fresh
        /// delegate because delegates to the same method on the same instance compare equal. The
        /// false branch expects a group to exist.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.optionsGroup = new MeshThicknessOptionsGroup(optionsPanel, this);
                this.optionsGroup.ValueChanged += new InputValueChangedEventHandler(this.optionsGroup_ValueChanged);
            }
            else
            {
                this.optionsGroup.ValueChanged -= new InputValueChangedEventHandler(this.optionsGroup_ValueChanged);
                this.optionsGroup.Dispose();
                this.optionsGroup = null;
            }
        }

        /// <summary>
        /// Copies each thickness input into its persistent option and redraws only when the value
        /// differs. If both changed, the scenes update twice. Max edge length is not synced here;
        /// ExecuteCommand reads it from the panel directly.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            if (this.MinThickness != this.optionsGroup.MinThicknessInput.Value)
            {
                this.MinThickness = this.optionsGroup.MinThicknessInput.Value;
                this.Window.UpdateScenes();
            }

            if (this.MaxThickness != this.optionsGroup.MaxThicknessInput.Value)
            {
                this.MaxThickness = this.optionsGroup.MaxThicknessInput.Value;
                this.Window.UpdateScenes();
            }
        }

        /// <summary>
        /// These two buttons are the commands whose Execute and Update handlers SetCommandHandlers
        /// hooks up.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMeshThicknessAnalysisSelectMesh"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMeshThicknessAnalysisDirection"));
        }

        /// <summary>
        /// The setter returns early on an unchanged value, which keeps event and command handlers
        /// from being added twice. It then hooks or unhooks commands and transfers the four option
        /// values in the direction given by value. Finally it refreshes the tool panel and handles
        /// preselection and the zoom legend.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if(value == IsEnabled)
                    return;

                base.IsEnabled = value;

                SetCommandHandlers(value);

                // When no options group exists, a null control is passed for the transfer.
                this.minThickness.TransferValue(this, this.optionsGroup != null ? this.optionsGroup.MinThicknessInput : null, value);
                this.maxThickness.TransferValue(this, this.optionsGroup != null ? this.optionsGroup.MaxThicknessInput : null, value);

                this.maxEdgeLength.TransferValue(this, this.optionsGroup != null ? this.optionsGroup.MaxEdgeLength : null, value);
                this.maxEdgeLengthEnabled.TransferValue(this, value);

                this.tool.PanelSetValues();


                if (value)
                {
                    // Example: legend off before enabling, so it is saved as false and switched on
                    // unless special results are active. On disable it is on and differs from
                    // false, so it is turned off again.
                    this.Window.PreselectionHitListChanged += new OnPreselectionHitListChangedEventHandler(PreselectionHitListChanged);
                    showZoomLegendBefore = Window.ShowZoomLegend;
                    if (!GraphicsSceneContext.SpecialResultsActive)
                        Window.SetShowZoomLegend(true, true);
                }
                else
                {
                    this.Window.PreselectionHitListChanged -= new OnPreselectionHitListChangedEventHandler(PreselectionHitListChanged);
                    // The legend is restored only if it is currently on and differs from the saved
                    // state. A legend the user had on before enabling stays on.
                    if (Window.ShowZoomLegend != showZoomLegendBefore && Window.ShowZoomLegend)
                    {
                        Window.SetShowZoomLegend(showZoomLegendBefore, true);
                    }
                }
            }
        }

        /// <summary>
        /// During initialization every target is accepted. Otherwise a null target is rejected. In
        /// mesh mode the target must be an IMesh or a nominal body whose form body is closed. In
        /// direction mode it must yield a direction, which is then discarded.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if (initializing)
                return true;

            if (target == null)
                return false;

            switch (this.Mode)
            {
                case ToolMode.SelectMesh:
                {
                    bool valid = target is IMesh;
                    if (valid == false)
                    {
                        INominalBody targetBody = target as INominalBody;
                        if (targetBody != null && targetBody.Form.Body.IsClosedBody)
                            valid = true;
                    }
                    return valid;
                }

                case ToolMode.SelectDirection:
                {
                    Direction? dir;
                    return this.IsValidDirection(target, out dir);
                }

                default:
                    return false;
            }
        }

        /// <summary>
        /// In mesh mode, clicking empty space clears the targets. Clicking a mesh that has errors
        /// reports them and returns before ExecuteCommand. Any other pick is added as a target. In
        /// direction mode the preselection becomes the secondary selection and printDir is
        /// recomputed from it. Every path that reaches the end runs ExecuteCommand, so the analysis
        /// is rebuilt with the current targets and direction.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            SelectionPoint pick = this.CurrentContext.PreselectionPoint;

            switch (this.Mode)
            {
                case ToolMode.SelectMesh:
                {
                    if (pick.IsEmpty)
                    {
                        this.TargetPoints?.Clear();
                    }
                    else
                    {
                        IMesh mesh = pick.Target as IMesh;
                        if (mesh != null)
                        {
                            if (this.MeshHasErrors(mesh))
                                return;
                        }

                        AddNewMeshBodyTarget(pick);
                    }
                    break;
                }

                case ToolMode.SelectDirection:
                {
                    // Without a preselection there is nothing to read a direction from, so the
                    // click is ignored and no recomputation happens.
                    if (this.CurrentContext.Preselection == null)
                        return;

                    this.CurrentContext.SecondarySelection = ListHelper.List(this.CurrentContext.Preselection);
                    this.Window.NextSelectionAlt = true;

                    // On failure printDir is now null and the root context's secondary selection
                    // is emptied, so the following ExecuteCommand runs without a direction.
                    if (!this.IsValidDirection(this.CurrentContext.SecondarySelection.GetFirstMember(), out this.printDir))
                        (this.Window.RootContext as IHasSelection).SecondarySelection.Clear();
                }
                break;
            }

            this.ExecuteCommand();
        }

        /// <summary>
        /// Clears the secondary selection in direction mode, or when it holds more than one item.
        /// printDir is left unchanged. Always reports the double click as handled.
        /// </summary>
        public override bool DoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            if (this.Mode == ToolMode.SelectDirection || this.CurrentContext.SecondarySelection.Count > 1)
                this.CurrentContext.ClearSecondarySelection();

            return true;
        }

        /// <summary>
        /// In mesh mode, preselection hits on faces are promoted to their bodies, so hovering a
        /// face offers the whole body.
        /// </summary>
        public override void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (this.Mode == ToolMode.SelectMesh)
                ToolHelper.UpselectFacesToBodies(e);
        }

        /// <summary>
        /// analysisData holds one result at a time. Each qualifying target first drops the previous
        /// result and its overlay, then creates a new result and gets a highest-priority overlay.
        /// With several alive targets the last one processed keeps the result. When there are no
        /// targets, any existing result and overlay are cleared. Scenes redraw once at the end, and
        /// true is always returned.
        /// </summary>
        public override bool ExecuteCommand()
        {
            if (this.AliveTargets.Count > 0)
            {
                bool anyAdded = false;

                OverlayAppearance appearance = new OverlayAppearance(OverlayPriority.Highest);

                foreach (IEvaluation eval in this.AliveTargets)
                {
                    IMesh meshTarget = eval as IMesh;
                    INominalBody bodyTarget = eval as INominalBody;

                    if (meshTarget != null || bodyTarget != null)
                    {
                        if (!this.tool.analysisData.IsEmpty)
                        {
                            this.Window.RemoveOverlayAppearance(this.tool.analysisData.MeshOrBody, true);
                            this.tool.analysisData.Reset();
                        }

                        // The live panel value is preferred over the persisted one, so an edit not
                        // yet transferred still takes effect.
                        double maxEdgeLengthValue = this.optionsGroup != null ? this.optionsGroup.MaxEdgeLength.Value : this.MaxEdgeLength;
                        // Example: option enabled but value 0, so it is not above FitTolerance and
                        // no edge-length limit is used.
                        bool useMaxEdgeLength = this.MaxEdgeLengthEnabled && maxEdgeLengthValue > Accuracy.FitTolerance;
                        if (meshTarget != null)
                        {
                            if (useMaxEdgeLength)
                            {
                                // The mesh is subdivided from the display's connected mesh. If the
                                // display has none, no analysis is created for this target, but it
                                // still receives the overlay below.
                                ConnectedMesh mesh = GraphicsSceneContext.GetMeshDisplay(meshTarget).ConnectedMesh;
                                if (mesh != null)
                                {
                                    ConnectedMesh newMesh = mesh.SubDivideTrianglesToEdgeLength(maxEdgeLengthValue, null);
                                    this.tool.analysisData.Create(eval, this.printDir, newMesh);
                                }
                            }
                            else
                            {
                                // Without an edge limit, a null mesh is passed to Create.
                                this.tool.analysisData.Create(eval, this.printDir, null);
                            }
                        }
                        else
                        {
                            // A body is tessellated with the user's deviation, angle and
                            // aspect-ratio settings plus the edge length. useMaxEdgeLength is
                            // passed alongside the TessellationInfo that carries that length.
                            MeshSettings meshSettings = UserSettings.Default.MeshSettings;
                            TessellationInfo tessInfo
                                = new TessellationInfo(meshSettings.Deviation, meshSettings.Angle,
                                    meshSettings.AspectRatio, maxEdgeLengthValue, false);
                            ConnectedMesh mesh = ConnectedMeshHelper.ConvertSolidBody(bodyTarget.GetMaster(), Matrix.Identity, useMaxEdgeLength, null, tessInfo);
                            this.tool.analysisData.Create(eval, this.printDir, mesh);
                        }

                        this.Window.SetOverlayAppearance(eval, appearance, true);
                        anyAdded = true;
                    }
                }

                if (anyAdded)
                    this.Window.UpdateScenes();
            }
            else if (!this.tool.analysisData.IsEmpty)
            {
                this.Window.RemoveOverlayAppearance(this.tool.analysisData.MeshOrBody, true);
                this.tool.analysisData.Reset();
                this.Window.UpdateScenes();
            }

            return true;
        }

        /// <summary>
        /// Follows Mode, so the hint changes while Alt or Ctrl is held.
        /// </summary>
        public override string Hint
        {
            get
            {
                if (this.Mode == ToolMode.SelectDirection)
                    return OblaLio.Properties.HintResources.MeshThicknessAnalysisSelectDir;
                else
                    return OblaLio.Properties.HintResources.MeshThicknessAnalysisSelectMesh;
            }
        }

        /// <summary>
        /// The getter lets keys override the stored mode. Ctrl in direction mode gives SelectMesh,
        /// otherwise Alt gives SelectDirection. Example: stored SelectDirection with Ctrl and Alt
        /// both held gives SelectMesh, because the Ctrl test comes first. The setter stores the
        /// mode and sets NextSelectionAlt to match.
        /// </summary>
        protected ToolMode Mode
        {
            get
            {
                if (this.mode == ToolMode.SelectDirection && ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
                    return ToolMode.SelectMesh;

                if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Alt))
                    return ToolMode.SelectDirection;

                return this.mode;
            }
            set
            {
                this.mode = value;

                switch (value)
                {
                    case ToolMode.SelectMesh:
                        this.Window.NextSelectionAlt = false;
                        break;

                    case ToolMode.SelectDirection:
                        this.Window.NextSelectionAlt = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Tries the target kinds in order: datum line, coordinate-system axis, segment whose
        /// trimmed curve is a line, then nominal edge that is linear. The first match supplies the
        /// direction. Returns false with dir null otherwise.
        /// </summary>
        private Boolean IsValidDirection(IEvaluation eval, out Direction? dir)
        {
            dir = null;

            if (eval is LoopEdgesProxy)
                return false; // even if loop edge might be linear, getting direction won't work as this is not directly possible at IDesignEdge because this implements IVertexReference

            IDatumLine datum = eval as IDatumLine;
            if (datum != null)
            {
                dir = datum.Line.Direction;
                return true;
            }

            ICoordinateSystemAxis axis = eval as ICoordinateSystemAxis;
            if (axis != null)
            {
                dir = axis.Direction;
                return true;
            }

            ISegment seg = eval as ISegment;
            IGeometry geo;
            ILine line;
            if (seg != null && seg.TryGetTrimmedCurve(out ITrimmedCurve trimmedCurve) && (geo = trimmedCurve.Geometry) is ILine)
            {
                line = geo as ILine;
                dir = line.Direction;
                return true;
            }

            INominalEdge edge = eval as INominalEdge;
            if (edge != null && EdgeHelper.IsLinearEdge(edge.ModelerEdge, out line))
            {
                dir = line.Direction;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reports the helper's error text on the status queue, so a rejected mesh shows the user
        /// why.
        /// </summary>
        private Boolean MeshHasErrors(IMesh mesh)
        {
            string error;
            if (MeshBodyHelper.MeshHasErrors(mesh, out error))
            {
                Session.Current.StatusQueue.ReportStatus(error);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Handles a pick from the tree. In mesh mode it accepts an IMesh without errors, any
        /// INominalBody or any IDatum, without the closed-body test IsValid applies. It adds the
        /// object as a target with no point, then highlights and runs the analysis. In direction
        /// mode it replaces the secondary selection and recomputes printDir, returning false when
        /// no direction results. Any other mode falls through and returns true.
        /// </summary>
        public override bool TreeClicked(IEvaluation obj)
        {
            switch (this.Mode)
            {
                case ToolMode.SelectMesh:
                    if (!(obj is IMesh) && !(obj is INominalBody) && !(obj is IDatum))
                        return false;
                    if (obj is IMesh && this.MeshHasErrors(obj as IMesh))
                        return false;

                    this.AddNewMeshBodyTarget(new SelectionPoint(obj, null));
                    this.UpdateHighlighting();
                    this.ExecuteCommand();
                    break;

                case ToolMode.SelectDirection:
                    this.CurrentContext.ClearSecondarySelection();

                    (this.Window.RootContext as IHasSelection).SecondarySelection = ListHelper.List(this.CurrentContext.Preselection);
                    if (!this.IsValidDirection(obj, out this.printDir))
                    {
                        this.CurrentContext.ClearSecondarySelection();
                        return false;
                    }

                    this.UpdateHighlighting();
                    this.ExecuteCommand();
                    break;
            }

            return true;
        }

        #region Setting/responding to command bar commands
        /// <summary>
        /// The add flag both hooks and unhooks, so IsEnabled can call this with its new value in
        /// either direction.
        /// </summary>
        protected void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideMeshThicknessAnalysisSelectMesh", ToolGuideMeshThicknessAnalysisSelectMesh_Execute, ToolGuideMeshThicknessAnalysisSelectMesh_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideMeshThicknessAnalysisDirection", ToolGuideMeshThicknessAnalysisDirection_Execute, ToolGuideMeshThicknessAnalysisDirection_Update, add);
            UICommandHelper.SetCommandHandlers("MeshThicknessEnableMaxEdgeLength", MeshThicknessEnableMaxEdgeLength_Execute, MeshThicknessEnableMaxEdgeLength_Update, add);
        }

        /// <summary>
        /// Ignored while the tool is inactive. Setting Mode already updates NextSelectionAlt, so
        /// the following line repeats that setting.
        /// </summary>
        private void ToolGuideMeshThicknessAnalysisSelectMesh_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.Mode = ToolMode.SelectMesh;
            this.Window.NextSelectionAlt = false;
        }

        /// <summary>
        /// Checked comes from Mode, so the button also shows the step that a held modifier key
        /// selects.
        /// </summary>
        private void ToolGuideMeshThicknessAnalysisSelectMesh_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            (sender as UICommand).Checked = this.Mode == ToolMode.SelectMesh;
        }

        private void ToolGuideMeshThicknessAnalysisDirection_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.Mode = ToolMode.SelectDirection;
            this.Window.NextSelectionAlt = true;
        }

        private void ToolGuideMeshThicknessAnalysisDirection_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            (sender as UICommand).Checked = this.Mode == ToolMode.SelectDirection;
        }

        /// <summary>
        /// Flips the persisted flag that ExecuteCommand checks before applying the edge length.
        /// </summary>
        private void MeshThicknessEnableMaxEdgeLength_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.MaxEdgeLengthEnabled = !this.MaxEdgeLengthEnabled;
        }

        private void MeshThicknessEnableMaxEdgeLength_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            (sender as UICommand).Checked = this.MaxEdgeLengthEnabled;
        }
        #endregion

        /// <summary>
        /// Panel group with the two thickness inputs, each followed by a slider button, and the
        /// edge-length input with its check box. The running index gives the items positions 0
        /// through 4.
        /// </summary>
        public sealed class MeshThicknessOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            #region Instance variables
            protected override string HeaderText
            {
                get { return OblaLio.Properties.Resources.MeshThicknessOptionsTitle; }
            }

            protected override System.Drawing.Image HeaderImage
            {
                get { return OblaLio.Properties.ImageResources.ToolOptionsHeader16; }
            }

            readonly INumericInputOption minThicknessInput;
            public INumericInputOption MinThicknessInput { get { return this.minThicknessInput; } }
            readonly INumericInputOption maxThicknessInput;
            public INumericInputOption MaxThicknessInput { get { return this.maxThicknessInput; } }

            readonly ISliderOption<int> sliderDropDownMinThickness;
            readonly ISliderOption<int> sliderDropDownMaxThickness;

            readonly IInputOptionWithCheck maxEdgeLength;
            public INumericInputOption MaxEdgeLength { get { return this.maxEdgeLength; } }

            /// <summary>
            /// Baseline value captured when a slider drag starts and cleared when it ends.
            /// UpdateValue reads .Value, which throws on null, so a change event must follow
            /// ValueBeforeChange.
            /// </summary>
            private double? initialValue = null;
            #endregion

            /// <summary>
            /// The minimum and maximum thickness inputs, each with a slider that offsets it while
            /// dragged, and the max edge length input with its check box.
            /// </summary>
            public MeshThicknessOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
                : base(panel)
            {
                int index = 0;
                this.minThicknessInput = this.CreateTextInput(this.SubItems, OptionValueType.Length, () => OblaLio.Properties.Resources.MeshThicknessToolOptionMinThickness, handler, index++);
                this.sliderDropDownMinThickness = this.CreateSliderDropdownButton(handler, index++);
                this.sliderDropDownMinThickness.ValueBeforeChange += this.MinThicknessSliderDropDown_MouseDown;
                this.sliderDropDownMinThickness.ValueChanging += this.MinThicknessSliderDropDown_OnValueChanging;
                this.sliderDropDownMinThickness.ValueChanged += this.MinThicknessSliderDropDown_OnValueChanged;
                this.SubItems.Add(this.sliderDropDownMinThickness);

                this.maxThicknessInput = this.CreateTextInput(this.SubItems, OptionValueType.Length, () => OblaLio.Properties.Resources.MeshThicknessToolOptionMaxThickness, handler, index++);
                this.sliderDropDownMaxThickness = this.CreateSliderDropdownButton(handler, index++);
                this.sliderDropDownMaxThickness.ValueBeforeChange += this.MaxThicknessSliderDropDown_MouseDown;
                this.sliderDropDownMaxThickness.ValueChanging += this.MaxThicknessSliderDropDown_OnValueChanging;
                this.sliderDropDownMaxThickness.ValueChanged += this.MaxThicknessSliderDropDown_OnValueChanged;
                this.SubItems.Add(this.sliderDropDownMaxThickness);

                // The check box is bound to the same command name that
                // MeshThicknessEnableMaxEdgeLength_Execute toggles.
                this.maxEdgeLength = this.CreateSelfContainedCheckBoxTextInput(this.SubItems, OptionValueType.Length, handler, index++, "MeshThicknessEnableMaxEdgeLength");
            }

            /// <summary>
            /// Offsets the baseline by 0.0001 per slider step. Example: baseline 0.002 and slider 5
            /// give 0.0025, while slider -10 gives 0.001.
            /// </summary>
            private void UpdateValue(int sliderValue, INumericInputOption inputControl)
            {
                double newValue = 0.0001*sliderValue + this.initialValue.Value;
                inputControl.SetValue(newValue);
            }

            /// <summary>
            /// Writes the final value, then drops the baseline so the next drag captures a new one.
            /// </summary>
            private void MinThicknessSliderDropDown_OnValueChanged(object sender, EventArgs e)
            {
                ISliderOption<int> slider = (ISliderOption<int>) sender;
                this.UpdateValue(slider.Value, this.minThicknessInput);
                this.initialValue = null;
            }

            /// <summary>
            /// Writes the value on every step and raises ValueChanged, so the handler stores it and
            /// redraws during the drag.
            /// </summary>
            private void MinThicknessSliderDropDown_OnValueChanging(object sender, EventArgs e)
            {
                ISliderOption<int> slider = (ISliderOption<int>) sender;
                this.UpdateValue(slider.Value, this.minThicknessInput);
                this.OnValueChanged(slider); // notify for thickness view refresh
            }

            /// <summary>
            /// ValueBeforeChange fires before the slider moves, so the baseline is the input's
            /// value at the start of the drag.
            /// </summary>
            private void MinThicknessSliderDropDown_MouseDown(object sender, EventArgs e)
            {
                this.initialValue = this.minThicknessInput.Value;
            }

            private void MaxThicknessSliderDropDown_OnValueChanged(object sender, EventArgs e)
            {
                ISliderOption<int> slider = (ISliderOption<int>) sender;
                this.UpdateValue(slider.Value, this.maxThicknessInput);
                this.initialValue = null;
            }

            private void MaxThicknessSliderDropDown_OnValueChanging(object sender, EventArgs e)
            {
                ISliderOption<int> slider = (ISliderOption<int>) sender;
                this.UpdateValue(slider.Value, this.maxThicknessInput);
                this.OnValueChanged(slider); // notify for thickness view refresh
            }

            private void MaxThicknessSliderDropDown_MouseDown(object sender, EventArgs e)
            {
                this.initialValue = this.maxThicknessInput.Value;
            }
        }
    }
    #region Common classes
    /// <summary>
    /// HUD group holding one check-box input for the edge length, bound to the same command as the
    /// main panel's edge-length option.
    /// </summary>
    sealed class HudMeshThicknessToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private MeshThicknessHandler handler;
        public IInputOptionWithCheck sampleSpacingInput;

        public HudMeshThicknessToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshThicknessHandler handler)
            : base(extendedOptionsPanel)
        {
            this.handler = handler;
        }

        protected override string HeaderText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Creates sampleSpacingInput, which stays null until this runs, so call it before
        /// DoSetValues.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            IDynamicToolOptionsPanelGroup group = extendedOptionsPanel.CreateGroup();
            IOptionGroup horStack = group.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            int i = 0;
            this.sampleSpacingInput = CreateSelfContainedCheckBoxTextInput(horStack.SubItems, OptionValueType.Length, this.handler, i++, "MeshThicknessEnableMaxEdgeLength");
            this.sampleSpacingInput.OverlayHelpId = "MeshThicknessEnableMaxEdgeLength";
            group.SubItems.Add(horStack);
        }

        /// <summary>
        /// Shows the persisted edge length in the HUD input.
        /// </summary>
        public void DoSetValues()
        {
            this.sampleSpacingInput.SetValue(handler.MaxEdgeLength);
        }

        /// <summary>
        /// Copies the HUD value into the main panel's edge-length input, which ExecuteCommand
        /// prefers. Does nothing when there is no handler or no panel group.
        /// </summary>
        public void SpaceSamplingInput_ValueChanged(object sender, EventArgs e)
        {
            if (this.handler == null || this.handler.OptionsGroup == null)
                return;

            this.handler.OptionsGroup.MaxEdgeLength.Value = this.sampleSpacingInput.Value;
        }
    }


    /// <summary>
    /// Option group whose header text and image come from resources; its only item is a
    /// command-bound check box.
    /// </summary>
    class DatumFeatureSymbolOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region Instance variables
        protected override string HeaderText
        {
            get { return OblaLio.Properties.Resources.DatumFeatureSymbol; }
        }

        protected override System.Drawing.Image HeaderImage
        {
            get { return OblaLio.Properties.ImageResources.DatumSymbol; }
        }

        readonly ICheckBoxOption placeOnLeaderLine;
        #endregion

        /// <summary>
        /// One check box, bound to the tool's command that turns on "place the symbol on the leader line" (PlaceDatumFeatureSymbolOnLeader).
        /// </summary>
        public DatumFeatureSymbolOptionsPanelGroup(IDynamicToolOptionsPanel panel, bool isGroup)
            : base(panel)
        {
            placeOnLeaderLine = CreateCheckBox("PlaceDatumFeatureSymbolOnLeader", isGroup);
            SubItems.Add(placeOnLeaderLine);
        }

        void SetUICommand(string commandName, string text, UICommandEventHandler execute, EventHandler update, BaseItem item)
        {
            object commandId = 0;
            UICommand command;
            if (UICommandManager.Instance.UICommands.UICommandNameToCommands.TryGetValue(commandName, out command) == false)
            {
                command = new UICommand();
                command.CommandName = commandName;
                command.Image = null;
                command.Text = text;
                command.Hint = text;
                command.Tag = commandId;
                command.Execute += execute;
                command.Update += update;
                UICommandManager.Instance.UICommands.Add(command);
            }

            UICommandManager.Instance.SetUICommand(item, command);
            command.Visible = true;
            item.Visible = true;
        }
    }

    /// <summary>
    /// Option group for datum features of a pattern, with a header from resources and a single
    /// command-bound check box.
    /// </summary>
    class DatumFeatureOfPatternOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region Instance variables
        protected override string HeaderText
        {
            get { return OblaLio.Properties.Resources.DatumFeatureOfPattern; }
        }

        protected override System.Drawing.Image HeaderImage
        {
            get { return OblaLio.Properties.ImageResources.PatternFill; }
        }

        readonly ICheckBoxOption patternMemberOnly;
        #endregion

        /// <summary>
        /// One check box, bound to the tool's command that turns on "make the datum feature from one pattern member" (MakeDatumFeatureFromOnePatternMember).
        /// </summary>
        public DatumFeatureOfPatternOptionsPanelGroup(IDynamicToolOptionsPanel panel, bool isGroup)
            : base(panel)
        {
            patternMemberOnly = CreateCheckBox("MakeDatumFeatureFromOnePatternMember", isGroup);
            SubItems.Add(patternMemberOnly);
        }

        void SetUICommand(string commandName, string text, UICommandEventHandler execute, EventHandler update, BaseItem item)
        {
            object commandId = 0;
            UICommand command;
            if (UICommandManager.Instance.UICommands.UICommandNameToCommands.TryGetValue(commandName, out command) == false)
            {
                command = new UICommand();
                command.CommandName = commandName;
                command.Image = null;
                command.Text = text;
                command.Hint = text;
                command.Tag = commandId;
                command.Execute += execute;
                command.Update += update;
                UICommandManager.Instance.UICommands.Add(command);
            }

            UICommandManager.Instance.SetUICommand(item, command);
            command.Visible = true;
            item.Visible = true;
        }
    }
    #endregion
}
