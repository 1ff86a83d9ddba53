/*
 * Runs an interactive mesh overhang analysis. The user picks mesh or nominal bodies and can switch
 * to an alternate selection mode to choose the analysis direction from a coordinate axis, a datum
 * axis, a straight segment or a mesh point. Every change to a panel value, the direction or a
 * tool-guide button builds a MeshOverhangCommand from the angle, the direction, the small-area
 * threshold and three one-shot flags, and passes it tempMeshes, which Render draws as the preview.
 * The direction comes from the secondary selection, the flip handle or +Z, and the reverseDir flag
 * tracks flips. The IsEnabled setter moves the persistent angle and small-area settings to and
 * from the panel. InitializeToolOptions(enable: true) must create optionsGroup before
 * ExecuteCommand or IsEnabled touch it.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    internal partial class MeshOverhangHandler : BaseMeshClickHandler
    {
        #region private variables
        public sealed partial class MeshOverhangOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly INumericInputOption angle;
            private readonly IInputOptionWithCheck ignoreSmallArea;

            /// <summary>
            /// The shared index places the angle input at item 0 and the small-area check input at
            /// item 1. Both are bound to the owning handler.
            /// </summary>
            public MeshOverhangOptionsGroup(IDynamicToolOptionsPanel panel, MeshOverhangHandler handler)
                : base(panel)
            {
                int index = 0;
                angle = CreateTextInput(SubItems, OptionValueType.Angle, () => Properties.Resources.AdditiveMfgOverhangAngle, handler, index++);
                ignoreSmallArea = CreateSelfContainedCheckBoxTextInput(SubItems, OptionValueType.Real, handler, index++, "MeshOverhangIgnoreSmallArea");
            }

            protected override string HeaderText => Properties.Resources.MeshOverhangOptionsTitle;
            protected override Image HeaderImage => Properties.ImageResources.ToolOptionsHeader16;
            public INumericInputOption Angle => angle;
            public INumericInputOption IgnoreSmallAreaInput => ignoreSmallArea;
        }
        /// <summary>
        /// Stays null until InitializeToolOptions is called with enable set to true.
        /// </summary>
        private MeshOverhangHandler.MeshOverhangOptionsGroup optionsGroup;
        /// <summary>
        /// These three flags are each set to true only around a single ExecuteCommand call from a
        /// tool-guide button and are then reset, so they affect exactly one command.
        /// </summary>
        private bool createSelectionEnabled = false;
        private bool minimizeOverhangs = false;
        private bool createSupports = false;

        private TextInputPersistentToolOption persistentOverhangAngle;
        private TextInputPersistentToolOption persistentMaxSmallAreaToIgnore;
        private PersistentToolOption<bool> persistentIgnoreSmallAreaEnabled;
        private const bool convertOptionsPanelEnable = true;

        /// <summary>
        /// Cleared before each analysis run and handed to the command. Render draws whatever it
        /// holds, and the convert-to-selection button is enabled only while it is non-empty.
        /// </summary>
        private readonly List<Pair<BodyDisplay, Color>> tempMeshes = new List<Pair<BodyDisplay, Color>>();
        /// <summary>
        /// With no direction source and no flip, the analysis uses +Z.
        /// </summary>
        private readonly Direction defaultDirection = new Direction(0, 0, 1);
        private readonly Point3D defaultHandleLocation = new Point3D(0, 0, 0);

        private readonly MeshOverhangTool tool;

        public MeshOverhangHandler(IInteractionWindow window, MeshOverhangTool tool)
            : base(window)
        {
            this.tool = tool;
            // The default angle is π/4, which is 45 degrees. The small-area threshold defaults to
            // 0, and the small-area option starts switched off.
            persistentOverhangAngle = new TextInputPersistentToolOption("AdditiveMfgOverhangAngle", Math.PI / 4);
            persistentMaxSmallAreaToIgnore = new TextInputPersistentToolOption("MeshOverhangIgnoreSmallAreaValue", 0.0);
            persistentIgnoreSmallAreaEnabled = new PersistentToolOption<bool>("MeshOverhangIgnoreSmallArea", false);
        }
        #endregion
        #region constructor / accessors
        public MeshOverhangOptionsGroup OptionsGroup => optionsGroup;
        /// <summary>
        /// Reads and writes the persisted value, not the panel input. ExecuteCommand takes the
        /// angle from the panel.
        /// </summary>
        public double OverhangAngle
        {
            get => persistentOverhangAngle.CurrentValue;
            set => persistentOverhangAngle.CurrentValue = value;
        }
        private bool IgnoreSmallAreaEnabled
        {
            get => persistentIgnoreSmallAreaEnabled.CurrentValue;
            set => persistentIgnoreSmallAreaEnabled.CurrentValue = value;
        }
        #endregion
        #region interface options
        /// <summary>
        /// Enabling creates a new options group, subscribes to its changes and limits the angle to
        /// the range from 0 to π/2 (0 to 90 degrees). Disabling only unsubscribes. The group stays
        /// referenced, and the IsEnabled setter disposes it.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            _ = UserSettings.Default.MeshSettings;
            if (enable)
            {
                this.optionsGroup = new MeshOverhangHandler.MeshOverhangOptionsGroup(optionsPanel, this);
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
                this.optionsGroup.Angle.MinimumValue = 0;
                this.optionsGroup.Angle.MaximumValue = 1.5707963267948966;
            }
            else
            {
                if (this.optionsGroup != null)
                {
                    optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                }
            }
        }

        /// <summary>
        /// Any panel edit, angle or small-area value, re-runs the analysis immediately.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            ExecuteCommand();
        }

        /// <summary>
        /// Toggled by each flip and reset to false whenever a new direction is chosen in
        /// StartClick.
        /// </summary>
        private bool reverseDir;
        /// <summary>
        /// Uses the secondary selection first when it is a valid direction source. Otherwise it
        /// uses the flip handle, and if there is no handle it falls back to +Z. For example, with
        /// no selection, no handle and reverseDir set to true, the result is (0, 0, -1). A
        /// secondary selection that is not a valid direction source also falls back to +Z.
        /// </summary>
        private Direction AnalysisDirection
        {
            get
            {
                Direction direction = defaultDirection;
                var sel = CurrentContext.SecondarySelection.FirstOrDefault();
                if (sel != null)
                {
                    if (IsValidDirectionEval(sel, out var dirFromEval, out _))
                        direction = dirFromEval;
                }
                else if (dirHandle != null)
                {
                    // Returns the handle's direction without applying reverseDir. FlipDirection
                    // already negates the handle, so negating again would cancel the flip.
                    return dirHandle.Direction;
                }

                if (reverseDir)
                    direction = -direction;

                return direction;
            }
        }
        /// <summary>
        /// Callback from the direction handle. It toggles the flag and negates the handle together,
        /// so both the selection-based path and the handle-based path in AnalysisDirection see the
        /// flip. Then it re-runs the analysis.
        /// </summary>
        private void FlipDirection()
        {
            reverseDir = !reverseDir;
            dirHandle.Direction = -dirHandle.Direction;
            ExecuteCommand();
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtonGroup(
                new UICommand[] {
                    UICommandManager.Instance.GetUICommand("ToolGuideFacetsOverHangSelectBody"),
                    UICommandManager.Instance.GetUICommand("ToolGuideFacetsConvertToSelection")},
                ButtonGroupAlignment.Left);

            dialog.AddButtonGroup(
                new UICommand[]
                {
                    UICommandManager.Instance.GetUICommand("ToolGuideFacetsOverHangDirection"),
                    UICommandManager.Instance.GetUICommand("ToolGuideFacetsMinimizeOverHang"),
                    UICommandManager.Instance.GetUICommand("ToolGuideFacetsOverHangAddSupport")
                }, ButtonGroupAlignment.Right);
        }
        /// <summary>
        /// While the direction handle is selected, all hits are dropped so that dragging it
        /// preselects nothing else. In body mode, faces are raised to their bodies. In direction
        /// mode the raw hits are kept so that axes, segments and points can be picked.
        /// </summary>
        public override void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (dirHandle != null && tool.SelectedHandle == dirHandle)
            {
                e.Hitlist.Clear();
                return;
            }
            if (!Window.NextSelectionAlt)
                ToolHelper.UpselectFacesToBodies(e);
        }
        #endregion

        /// <summary>
        /// In direction mode only direction sources are accepted. In body mode only meshes and
        /// nominal bodies are accepted.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if (Window.NextSelectionAlt)
                return IsValidDirectionEval(target, out _, out _);

            return target is IMesh || target is INominalBody;
        }

        /// <summary>
        /// Tests the target types in order and takes the first that matches. A coordinate axis
        /// gives its own origin. A datum axis and a straight segment give the midpoint of their
        /// trimmed line. A mesh point gives its hit point. When the result is false, the out values
        /// are +Z and a new Point3D.
        /// </summary>
        private bool IsValidDirectionEval(IEvaluation target, out Direction directionOut, out Point3D originOut)
        {
            directionOut = defaultDirection;
            originOut = new Point3D();
            if (target is ICoordinateSystemAxis coordSystest)
            {
                directionOut = coordSystest.Direction;
                originOut = coordSystest.Origin;
                return true;
            }
            if (target is IDatumAxis datumAxis)
            {
                directionOut = datumAxis.Line.Direction;
                originOut = datumAxis.TrimmedLine.MidPoint;
                return true;
            }
            if (target is ISegment seg && seg.TryGetTrimmedCurve(out var trimmedCurve))
            {
                if (trimmedCurve.Curve is ILine line)
                {
                    directionOut = line.Direction;
                    originOut = trimmedCurve.MidPoint;
                    return true;
                }
                // A segment whose curve is not a line returns false at once, without trying the
                // remaining types.
                return false;
            }
            if (target is IMeshPoint point)
            {
                // The code picks the edge. Original runs from P0 to P1, Modified from P1 to P2,
                // and Reference from P2 to P0. Any other code is not a direction source.
                if (point.Code == MeshPointCode.Original || point.Code == MeshPointCode.Modified || point.Code == MeshPointCode.Reference)
                {
                    var p0 = point.Code == MeshPointCode.Original ? point.P0 : point.Code == MeshPointCode.Modified ? point.P1 : point.P2;
                    var p1 = point.Code == MeshPointCode.Original ? point.P1 : point.Code == MeshPointCode.Modified ? point.P2 : point.P0;
                    directionOut = new Direction(p0, p1);
                    originOut = point.HitPoint;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// In direction mode the old handle is removed first. Because ExecuteCommand runs before
        /// SetupHandle, AnalysisDirection cannot read a stale handle and uses the new selection or
        /// +Z instead. A preselection that is not a valid direction source leaves the tool in
        /// direction mode with no handle, and no analysis runs.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            if (dirHandle != null && tool.SelectedHandle == dirHandle)
            {
                return; // DirectionFlipHandle handles its own flipping
            }
            if (Window.NextSelectionAlt)
            {
                //we are setting the direction
                ClearHandle();
                var p = CurrentContext.Preselection;
                CurrentContext.ClearSecondarySelection();
                if (p != null)
                {
                    if (IsValidDirectionEval(p, out Direction direction, out Point3D origin))
                    {
                        Window.HandleSelection(CurrentContext, false, false);
                        reverseDir = false;
                        Window.NextSelectionAlt = false;
                        ExecuteCommand();
                        SetupHandle(origin, direction);
                    }
                }
                else
                {
                    reverseDir = false;
                    Window.NextSelectionAlt = false;
                    ExecuteCommand();
                    SetupHandle(defaultHandleLocation, defaultDirection);
                }
            }
            else
            {
                // In body mode the handle is created at the default only when none exists, so a
                // chosen direction survives picking more bodies.
                if (dirHandle == null)
                    SetupHandle(defaultHandleLocation, defaultDirection);
                base.StartClick(cursorRay);
            }
        }

        DirectionFlipHandle dirHandle = null;
        private void SetupHandle(Point3D origin, Direction direction)
        {
            // Registers FlipDirection as the handle's flip callback, so dirHandle is never null
            // when FlipDirection runs from the handle.
            dirHandle = DirectionFlipHandle.Create(Window, origin, direction, FlipDirection, true, false);
            tool.AddHandle(dirHandle);
        }

        /// <summary>
        /// Removes the handle from both the tool and the window's UI tree. It does nothing when
        /// there is no handle, so repeated calls are harmless.
        /// </summary>
        private void ClearHandle()
        {
            if (dirHandle != null)
            {
                tool.RemoveHandle(dirHandle);
                Window.RootUIObject.Remove(dirHandle);
                dirHandle = null;
            }
        }
        public override bool DoubleClick(MouseEventArgs e)
        {
            return true;
        }
        #region tool specific hooks
        /// <summary>
        /// With no alive targets it clears the preview, re-renders and stops there. Otherwise
        /// optionsGroup must exist. The small-area threshold is passed only while the option is
        /// switched on, and is 0 otherwise. The method returns true in both cases.
        /// </summary>
        public override bool ExecuteCommand()
        {
            if (this.AliveTargets.Count <= 0)
            {
                tempMeshes.Clear();
                InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Render);
                return true;
            }
            double value = optionsGroup.Angle.Value;
            tempMeshes.Clear();

            double value2 = IgnoreSmallAreaEnabled ? optionsGroup.IgnoreSmallAreaInput.Value : 0;
            OblaLio.Commands.MeshOverhangCommand meshOverhangCommand = new OblaLio.Commands.MeshOverhangCommand(Window, AliveTargets, value, AnalysisDirection, value2, createSelectionEnabled, minimizeOverhangs, createSupports, tempMeshes);

            Session.Current.ExecuteCommand(meshOverhangCommand);
            return true;
        }

        public override string Hint => Window.NextSelectionAlt ? Properties.HintResources.MeshOverhangSelectDirection : Properties.HintResources.MeshOverhangSelectBody;
        public override bool IsEnabled
        {
            get => base.IsEnabled;
            // Unchanged values return early, so handlers and persisted settings are transferred
            // only once per actual switch.
            set
            {
                if (value == base.IsEnabled)
                    return;
                base.IsEnabled = value;
                SetCommandHandlers(value);

                // Each persisted setting is transferred with the new enabled state before
                // PanelSetValues refreshes the extended panel.
                persistentOverhangAngle.TransferValue(this, optionsGroup.Angle, value);
                persistentMaxSmallAreaToIgnore.TransferValue(this, optionsGroup.IgnoreSmallAreaInput, value);
                persistentIgnoreSmallAreaEnabled.TransferValue(this, value);
                tool.PanelSetValues();

                // Nothing is picked up while undo or redo is rolling. The current selection is
                // captured now and processed later on the view's thread, where the valid points
                // become targets and the analysis runs once.
                if (value && !UndoManagerBase.Instance.IsRolling)
                {
                    var selection = CurrentContext.SelectionPoints;
                    Window.ActiveView.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                        foreach (SelectionPoint point in selection)
                        {
                            if (this.IsValid(point.Target, true, true))
                                this.TargetPoints.Add(point);
                        }
                        if (AliveTargets.Count > 0)
                            this.ExecuteCommand();

                        // Clear selection otherwise subsequent continuous flip would unexpectedly fail when manipulating target
                        CurrentContext.ClearSelection();
                    }));
                }
                if (!value && Window.NextSelectionAlt)
                    Window.NextSelectionAlt = false;
                // Disabling removes the handle and disposes the options group. A later enable
                // relies on InitializeToolOptions creating a new one.
                if (!value)
                {
                    ClearHandle();
                    optionsGroup.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws the preview only when the last command left meshes in tempMeshes.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            if (tempMeshes.Count > 0)
            {
                (graphics.OriginalScene as GraphicsScene).DrawMeshIntersections(tempMeshes);
            }
            return true;
        }

        /// <summary>
        /// Passing true attaches all six command handlers and passing false detaches them. The
        /// IsEnabled setter calls it on each switch.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideFacetsOverHangSelectBody", ToolGuideFacetsOverHangSelectBody_Execute, ToolGuideFacetsOverHangSelectBody_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideFacetsOverHangDirection", ToolGuideFacetsOverHangDirection_Execute, ToolGuideFacetsOverHangDirection_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideFacetsConvertToSelection", ToolGuideFacetsConvertToSelection_Execute, ToolGuideFacetsConvertToSelection_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideFacetsMinimizeOverHang", ToolGuideFacetsMinimizeOverHang_Execute, ToolGuideFacetsMinimizeOverHang_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideFacetsOverHangAddSupport", ToolGuideFacetsOverHangAddSupport_Execute, ToolGuideFacetsOverHangAddSupport_Update, add);
            UICommandHelper.SetCommandHandlers("MeshOverhangIgnoreSmallArea", MeshOverhangIgnoreSmallArea_Execute, MeshOverhangIgnoreSmallArea_Update, add);
        }

        private void ToolGuideFacetsOverHangSelectBody_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;
            Window.NextSelectionAlt = false;
        }

        /// <summary>
        /// The button is enabled whenever the document has geometry and is checked while the tool
        /// is in body mode. The direction button below mirrors this.
        /// </summary>
        private void ToolGuideFacetsOverHangSelectBody_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;
            UICommand uICommand = (UICommand)sender;
            uICommand.Enabled = !CoreCommandContainer.Instance.UpdateInfo.IsGeometryEmpty;
            uICommand.Checked = !Window.NextSelectionAlt;
        }

        private void ToolGuideFacetsOverHangDirection_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;
            Window.NextSelectionAlt = true;
        }

        private void ToolGuideFacetsOverHangDirection_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;
            UICommand uICommand = (UICommand)sender;
            uICommand.Enabled = !CoreCommandContainer.Instance.UpdateInfo.IsGeometryEmpty;
            uICommand.Checked = Window.NextSelectionAlt;
        }

        /// <summary>
        /// Turns on selection creation for exactly one run, then turns it off so that later panel
        /// edits only preview.
        /// </summary>
        private void ToolGuideFacetsConvertToSelection_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            this.createSelectionEnabled = true;
            this.ExecuteCommand();
            this.createSelectionEnabled = false;
        }
        /// <summary>
        /// Enabled only when every alive target is a mesh and a preview exists.
        /// </summary>
        private void ToolGuideFacetsConvertToSelection_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            ((UICommand)sender).Enabled = this.AliveTargets.All(t => t is IMesh) && tempMeshes.Count > 0;
        }
        /// <summary>
        /// Toggles the persisted switch and re-runs the analysis. The threshold value in the panel
        /// is kept, but ExecuteCommand ignores it while the switch is off.
        /// </summary>
        private void MeshOverhangIgnoreSmallArea_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            IgnoreSmallAreaEnabled = !IgnoreSmallAreaEnabled;
            this.ExecuteCommand();
        }

        /// <summary>
        /// Requests minimization for one run only, and the same one-shot pattern is used for
        /// supports below.
        /// </summary>
        private void ToolGuideFacetsMinimizeOverHang_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            this.minimizeOverhangs = true;
            this.ExecuteCommand();
            this.minimizeOverhangs = false;
        }

        private void ToolGuideFacetsMinimizeOverHang_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            UICommand uICommand = (UICommand)sender;
            uICommand.Enabled = this.AliveTargets.Any();
        }

        /// <summary>
        /// Also does nothing unless the CreateSupports option is on, matching the button's
        /// visibility.
        /// </summary>
        private void ToolGuideFacetsOverHangAddSupport_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive || !IncubatorOptions.CreateSupports)
            {
                return;
            }
            this.createSupports = true;
            this.ExecuteCommand();
            this.createSupports = false;
        }

        /// <summary>
        /// Unlike the other update handlers, this one runs even when the tool is inactive.
        /// Visibility follows the CreateSupports option, and the button is enabled only when it is
        /// visible and there is at least one target.
        /// </summary>
        private void ToolGuideFacetsOverHangAddSupport_Update(object sender, EventArgs e)
        {
            UICommand uICommand = (UICommand)sender;
            uICommand.Visible = IncubatorOptions.CreateSupports;
            uICommand.Enabled = uICommand.Visible && this.AliveTargets.Any();
        }

        /// <summary>
        /// The check mark mirrors the persisted switch, which MeshOverhangIgnoreSmallArea_Execute
        /// toggles.
        /// </summary>
        private void MeshOverhangIgnoreSmallArea_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = IgnoreSmallAreaEnabled;
        }
        #endregion
    }
}
