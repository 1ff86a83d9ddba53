/*
 * Connects a meshing tool's on-screen option panels (the HUD) to its handler, keeping the
 * handler's mesh option controls and the HUD controls in step in both directions. Edits made in
 * the HUD are copied by the event handlers into the matching controls of
 * Handler.DirectMeshOptionsGroup. UpdateHudPanel goes the other way: it reads
 * handler.CurrentMeshSettings, writes the values into the HUD and shows or hides controls by
 * decomposition type, defeaturing, Cartesian sizing and size function. The HUD groups exist only
 * after the Initialize*Options methods run with enable set to true, and UpdateHudPanel does
 * nothing until both groups and the handler's settings are present. Pickbox picks and the
 * IAmiBaseMeshTool calls are passed on to the handler and to AmiMeshHelper, and the Blocking
 * meshing mode also changes the pick filter.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using BriveVik;
using OblaLio;
using OblaLio.Geometry;
using DocumentUnsaved = OblaLio.Document;
using OblaLio.BlockModeler;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.UICommands;


namespace OblaLio.UserInterface
{
    /// <summary>
    /// Both the inherited Handler property and the private handler field hold one handler object,
    /// created in the constructor; later code reads either one.
    /// </summary>
    internal class AmiAddMeshToolCombined :
        BaseTool<AmiAddMeshToolHandlerCombined>,
        IHasExpandedHudViewModelInfo,
        IHasHudViewModelInfo,
        IHasMinimalInfo,
        IAmiBaseMeshTool,
        IAddMeshTool,
        IHasToolHints
    {
        #region Hud view model members

        // Hud Command
        string IHasHudViewModelInfo.CommandName
        {
            get { return "Ami.MeshBodiesTool"; }
        }

        //Tool State
        public string ToolState
        {
            // The tool reports no state text: this getter returns an empty string every time.
            get { return string.Empty; }
        }


        //all gestures to which the tool listens to.
        public IList<UICommand> GestureHints { get; private set; }

        /// <summary>
        /// The list is created empty, and nothing in this class adds gestures to it.
        /// </summary>
        void InitGestureHints()
        {
            GestureHints = new List<UICommand>();
        }

        #endregion

        /// <summary>
        /// The handler is made for the window and this tool; picks in the pick box go to it, with
        /// the filter the handler sets at the time of the pick.
        /// </summary>
        public AmiAddMeshToolCombined(IInteractionWindow window)
            : base(window)
        {
            // The handler is given this tool, and the same instance is stored in both the base
            // Handler property and the private field, so the field-based and property-based code
            // paths see one object.
            Handler = handler = new AmiAddMeshToolHandlerCombined(window, this);
            // Bodies | Faces is only the starting filter: UpdatePreview and ApplyPickbox replace
            // it with the handler's current SelectionFilter before each preview or pick.
            RegisterPlugin(new AddMeshToolPickboxPlugin(this, PickBoxFilter.Bodies | PickBoxFilter.Faces, null));
            InitGestureHints();
        }

        /// <summary>
        /// The primary group is null until InitializePrimaryOptions(…, true) runs; UpdateHudPanel
        /// returns early while it is null.
        /// </summary>
        private HudAmiAddMeshToolPrimaryOptionsGroup hudAmiAddMeshToolPrimaryOptionsGroup;
        /// <summary>
        /// The expanded group is null until InitializeExpandedOptions(…, true) runs; UpdateHudPanel
        /// and the Update*HudValue methods write to its controls.
        /// </summary>
        private HudAmiAddMeshToolExpandedOptionsGroup hudAmiAddMeshToolExpandedOptionsGroup;
        private AmiAddMeshToolHandlerCombined handler;


        #region IHasExpandedHudViewModelInfo Members

        public bool IsExpanded { get; set; }
        /// <summary>
        /// Each enable call builds a new expanded group and subscribes to its controls. The disable
        /// branch unsubscribes from whatever group is stored, so a disable call needs an earlier
        /// enable call; with the field still null it would throw a NullReferenceException.
        /// </summary>
        public virtual void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                hudAmiAddMeshToolExpandedOptionsGroup = new HudAmiAddMeshToolExpandedOptionsGroup(expandedOptionsPanel);
                // The controls are built against Handler, so they start from the handler's own
                // option values.
                hudAmiAddMeshToolExpandedOptionsGroup.AddInputControls(expandedOptionsPanel, Handler);

                #region Add event handlers
                hudAmiAddMeshToolExpandedOptionsGroup.ElementSize.ValueChanged += hudElementSize_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.Thickness.ValueChanged += hudThickness_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.DefeatureSizeTextBox.ValueChanged += hudDefeatureSizeTextBox_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.CartesianSizeTextBox.ValueChanged += hudCartesianSizeTextBox_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.ConnectTolerance.ValueChanged += hudConnectTolerance_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.KeyPointTolerance.ValueChanged += hudKeyPointTolerance_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.GrowthRate.ValueChanged += hudGrowthRate_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.GridSpacingCombo.ValueChanged += hudGridSpacingCombo_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.BlockMaterialOptionCombo.ValueChanged += hudBlockMaterialOptionCombo_Changed;
                #endregion
            }
            else
            {
                #region Remove event handlers
                hudAmiAddMeshToolExpandedOptionsGroup.ElementSize.ValueChanged -= hudElementSize_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.Thickness.ValueChanged -= hudThickness_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.DefeatureSizeTextBox.ValueChanged -= hudDefeatureSizeTextBox_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.CartesianSizeTextBox.ValueChanged -= hudCartesianSizeTextBox_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.ConnectTolerance.ValueChanged -= hudConnectTolerance_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.KeyPointTolerance.ValueChanged -= hudKeyPointTolerance_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.GrowthRate.ValueChanged -= hudGrowthRate_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.GridSpacingCombo.ValueChanged -= hudGridSpacingCombo_Changed;
                hudAmiAddMeshToolExpandedOptionsGroup.BlockMaterialOptionCombo.ValueChanged -= hudBlockMaterialOptionCombo_Changed;
                #endregion
            }
        }

        /// <summary>
        /// Holds the extended panel only while it is enabled. This class only clears it, in
        /// UpdateHudPanel, and sets it to null when the panel is disabled.
        /// </summary>
        private IDynamicToolOptionsPanel extendedOptions;
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel panel, bool enable)
        {
            if (enable)
            {
                extendedOptions = panel;
                // Enabling the panel triggers a full refresh, and that refresh first clears the
                // panel just stored.
                UpdateHudPanel();
            }
            else
            {
                extendedOptions = null;
            }
        }

        /// <summary>
        /// As with the expanded options, disabling assumes an earlier enable call. Otherwise the
        /// group is null and the unsubscribe throws.
        /// </summary>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            if (enable)
            {
                // The primary group gets the private handler field, which is the same object as
                // Handler.
                hudAmiAddMeshToolPrimaryOptionsGroup = new HudAmiAddMeshToolPrimaryOptionsGroup(primaryOptionsPanel, handler);
                hudAmiAddMeshToolPrimaryOptionsGroup.AddInputControls(primaryOptionsPanel);
                hudAmiAddMeshToolPrimaryOptionsGroup.hudBlockingDecompositionOverride.ValueChanged += hudBlockingDecompositionInput_Changed;
            }
            else
            {
                hudAmiAddMeshToolPrimaryOptionsGroup.hudBlockingDecompositionOverride.ValueChanged -= hudBlockingDecompositionInput_Changed;
            }
        }

        #endregion

        /// <summary>
        /// Pushes the handler's current settings into the HUD. It is the settings-to-HUD half of
        /// the two-way sync, and the *_Changed handlers below are the HUD-to-handler half. For
        /// example, with BlockingDecomposition Cartesian, the Cartesian container, grid spacing and
        /// key point tolerance are shown, while thickness, the defeature container and connect
        /// tolerance are hidden.
        /// </summary>
        public void UpdateHudPanel()
        {
            // The extended panel is cleared before any of the guards below, so it is emptied even
            // when the rest of the refresh returns early.
            if (extendedOptions != null)
            {
                extendedOptions.Clear();
            }

            if (hudAmiAddMeshToolPrimaryOptionsGroup == null)
                return;

            if (hudAmiAddMeshToolExpandedOptionsGroup == null)
                return;

            if (handler == null || handler.CurrentMeshSettings == null)
                return;

            AnalysisMeshValidationSettings currentSettings = handler.CurrentMeshSettings;
            // The write happens only when the indexes differ. When
            // hudBlockingDecompositionInput_Changed calls this method, the two indexes already
            // match, so the value is not written again.
            if (hudAmiAddMeshToolPrimaryOptionsGroup.hudBlockingDecompositionOverride.SelectedIndex != handler.DirectMeshOptionsGroup.DecompositionCombo.SelectedIndex)
            {
                hudAmiAddMeshToolPrimaryOptionsGroup.hudBlockingDecompositionOverride.SelectedIndex = handler.DirectMeshOptionsGroup.DecompositionCombo.SelectedIndex;
            }

            // The two flags test one value against two different members, so at most one of them
            // is true. A decomposition that is neither hides both the Cartesian and the thin-solid
            // controls.
            bool isCartesian = currentSettings.BlockingDecomposition == BlockingDecompositionType.Cartesian;
            bool isThinsolid = currentSettings.BlockingDecomposition == BlockingDecompositionType.Thinsolid;

            // The chained assignment keeps Visible and Enabled equal, so a hidden control is never
            // left enabled.
            hudAmiAddMeshToolExpandedOptionsGroup.CartesianContainer.Visible = hudAmiAddMeshToolExpandedOptionsGroup.CartesianContainer.Enabled = isCartesian;
            hudAmiAddMeshToolExpandedOptionsGroup.GridSpacingCombo.Visible = hudAmiAddMeshToolExpandedOptionsGroup.GridSpacingCombo.Enabled = isCartesian;
            hudAmiAddMeshToolExpandedOptionsGroup.Thickness.Visible = hudAmiAddMeshToolExpandedOptionsGroup.Thickness.Enabled = isThinsolid;

            updateHudValue(hudAmiAddMeshToolExpandedOptionsGroup.ElementSize, currentSettings.MaximumSize);
            updateHudValue(hudAmiAddMeshToolExpandedOptionsGroup.Thickness, currentSettings.Thickness);

            // A null defeaturing setting is treated like Merge. Both hide the defeature size box.
            bool noDefeaturing = (!currentSettings.MeshBasedDefeaturing.HasValue ||
                currentSettings.MeshBasedDefeaturing.Value == MeshBasedDefeaturingType.Merge);

            hudAmiAddMeshToolExpandedOptionsGroup.DefeatureSizeTextBox.Visible = hudAmiAddMeshToolExpandedOptionsGroup.DefeatureSizeTextBox.Enabled = !noDefeaturing;
            UpdateDefeatureSizeHudValue();
            // The whole defeature container is hidden for Cartesian decomposition, whatever the
            // defeaturing setting says.
            hudAmiAddMeshToolExpandedOptionsGroup.DefeatureContainer.Visible = hudAmiAddMeshToolExpandedOptionsGroup.DefeatureContainer.Enabled = !isCartesian;

            // A null Cartesian size type counts as Automatic. In that case the manual size box is
            // hidden and only its value is refreshed.
            bool autoSize = (!currentSettings.CartesianSizeType.HasValue ||
                currentSettings.CartesianSizeType.Value == CartesianSizeType.Automatic);
            hudAmiAddMeshToolExpandedOptionsGroup.CartesianSizeTextBox.Visible = hudAmiAddMeshToolExpandedOptionsGroup.CartesianSizeTextBox.Enabled = !autoSize;
            UpdateCartesianSizeHudValue();

            updateHudValue(hudAmiAddMeshToolExpandedOptionsGroup.ConnectTolerance, currentSettings.ConnectTolerance);

            // Connect tolerance applies only outside Cartesian decomposition, the opposite of the
            // grid spacing controls above.
            hudAmiAddMeshToolExpandedOptionsGroup.ConnectTolerance.Visible = hudAmiAddMeshToolExpandedOptionsGroup.ConnectTolerance.Enabled = !isCartesian;
            UpdateCartesianGridSpacingComboHudValue();

            // The value must be explicitly set to Variable; null and Fixed both give false. For
            // example, Cartesian with Fixed spacing leaves key point tolerance visible but
            // disabled.
            bool cartesianGridSpacingEnabled = currentSettings.CartesianGridSpacing.HasValue &&
                currentSettings.CartesianGridSpacing.Value == CartesianGridSpacingType.Variable;

            updateHudValue(hudAmiAddMeshToolExpandedOptionsGroup.KeyPointTolerance, currentSettings.KeyPointTolerance);
            hudAmiAddMeshToolExpandedOptionsGroup.KeyPointTolerance.Visible = isCartesian;
            hudAmiAddMeshToolExpandedOptionsGroup.KeyPointTolerance.Enabled = isCartesian && cartesianGridSpacingEnabled;
            UpdateGrowthRateHudValue();

            // CurvatureAndProximity counts for both flags, so it turns on the curvature controls
            // and the proximity container together.
            bool hasCurvature = (currentSettings.SizeFunction == SizeFunctionType.Curvature ||
                currentSettings.SizeFunction == SizeFunctionType.CurvatureAndProximity);

            hudAmiAddMeshToolExpandedOptionsGroup.CurvatureMinimumSize.Visible = hudAmiAddMeshToolExpandedOptionsGroup.CurvatureMinimumSize.Enabled = hasCurvature;
            hudAmiAddMeshToolExpandedOptionsGroup.CurvatureNormalAngle.Visible = hudAmiAddMeshToolExpandedOptionsGroup.CurvatureNormalAngle.Enabled = hasCurvature;

            bool hasProximity = (currentSettings.SizeFunction == SizeFunctionType.Proximity ||
                currentSettings.SizeFunction == SizeFunctionType.CurvatureAndProximity);

            hudAmiAddMeshToolExpandedOptionsGroup.ProximityOptionsContainer.Visible = hudAmiAddMeshToolExpandedOptionsGroup.ProximityOptionsContainer.Enabled = hasProximity;
            UpdateBlockMaterialOptionComboHudValue();

        }

        /// <summary>
        /// Missing or non-positive tolerances are shown as 0. For example, null gives 0, -0.5 gives
        /// 0 and 0.2 gives 0.2.
        /// </summary>
        public void UpdateDefeatureSizeHudValue()
        {
            double value = (handler.CurrentMeshSettings.DefeaturingTolerance.HasValue &&
                handler.CurrentMeshSettings.DefeaturingTolerance.Value > 0) ?
                handler.CurrentMeshSettings.DefeaturingTolerance.Value : 0;

            hudAmiAddMeshToolExpandedOptionsGroup.DefeatureSizeTextBox.SetValue(value);
        }

        /// <summary>
        /// Uses the same rule as the defeature size: null or a value of 0 or less is shown as 0,
        /// and a positive value is shown as it is.
        /// </summary>
        public void UpdateCartesianSizeHudValue()
        {
            double value = (handler.CurrentMeshSettings.CartesianSize.HasValue &&
                handler.CurrentMeshSettings.CartesianSize.Value > 0) ?
                handler.CurrentMeshSettings.CartesianSize.Value : 0;
            hudAmiAddMeshToolExpandedOptionsGroup.CartesianSizeTextBox.SetValue(value);
        }

        public void UpdateGrowthRateHudValue()
        {
            // When the settings hold no growth rate, the box shows the fallback 1.8 instead of an
            // empty or zero value.
            double value = handler.CurrentMeshSettings.GrowthRate.HasValue ? handler.CurrentMeshSettings.GrowthRate.Value : 1.8;
            hudAmiAddMeshToolExpandedOptionsGroup.GrowthRate.SetValue(value);
        }

        public void UpdateCartesianGridSpacingComboHudValue()
        {
            if (handler.CurrentMeshSettings.CartesianGridSpacing.HasValue)
            {
                // Maps Fixed to index 0 and any other spacing type to index 1. A null setting
                // leaves the combo as it is.
                int cartesianGridSpacingMode = (handler.CurrentMeshSettings.CartesianGridSpacing.Value == CartesianGridSpacingType.Fixed) ? 0 : 1;
                if (hudAmiAddMeshToolExpandedOptionsGroup.GridSpacingCombo.SelectedIndex != cartesianGridSpacingMode)
                {
                    hudAmiAddMeshToolExpandedOptionsGroup.GridSpacingCombo.SelectedIndex = cartesianGridSpacingMode;
                }
            }
        }

        public void UpdateBlockMaterialOptionComboHudValue()
        {
            if (handler.CurrentMeshSettings.BlockMaterialOption.HasValue)
            {
                // Exact maps to index 0 and every other option to 1. When the setting is null, the
                // combo is not touched.
                int blockMaterialOptionMode = (handler.CurrentMeshSettings.BlockMaterialOption == BlockMaterialOptionType.Exact) ? 0 : 1;
                if (hudAmiAddMeshToolExpandedOptionsGroup.BlockMaterialOptionCombo.SelectedIndex != blockMaterialOptionMode)
                {
                    hudAmiAddMeshToolExpandedOptionsGroup.BlockMaterialOptionCombo.SelectedIndex = blockMaterialOptionMode;
                }
            }
        }

        /// <summary>
        /// Handles three cases. With a value that differs from the control's, it writes the value
        /// and hides the default watermark. With an equal value, it changes nothing, so the
        /// watermark stays as it was. With null, it writes 0 and shows the default watermark, and
        /// replaces the watermark text only when one is passed in.
        /// </summary>
        private void updateHudValue(INumericInputOption inputOption, double? value, string watermark = null)
        {
            if (value.HasValue && value.HasValue)
            {
                // Writing only on a change leaves the control, and any change events it raises,
                // alone when the value already matches.
                if (inputOption.Value != value.Value)
                {
                    inputOption.Value = value.Value;
                    if (inputOption is INumericInputOptionWithDefault)
                    {
                        (inputOption as INumericInputOptionWithDefault).ShowDefaultWatermark = false;
                    }
                }
            }
            else
            {
                // Need to set first and hide empty value
                inputOption.Value = 0;
                if (inputOption is INumericInputOptionWithDefault)
                {
                    INumericInputOptionWithDefault numericInputOption = inputOption as INumericInputOptionWithDefault;
                    numericInputOption.ShowDefaultWatermark = true;
                    if (watermark != null)
                    {
                        numericInputOption.WatermarkDisplayText = watermark;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the HUD decomposition choice into the handler's combo. It then refreshes, because
        /// the decomposition decides which expanded controls are visible. The index check keeps an
        /// unchanged choice from causing a refresh.
        /// </summary>
        private void hudBlockingDecompositionInput_Changed(object sender, EventArgs e)
        {
            if (Handler.DirectMeshOptionsGroup.DecompositionCombo.SelectedIndex != hudAmiAddMeshToolPrimaryOptionsGroup.hudBlockingDecompositionOverride.SelectedIndex)
            {
                Handler.DirectMeshOptionsGroup.DecompositionCombo.SelectedIndex = hudAmiAddMeshToolPrimaryOptionsGroup.hudBlockingDecompositionOverride.SelectedIndex;
                UpdateHudPanel();
            }
        }

        /// <summary>
        /// This and the similar numeric handlers copy one HUD value into the matching
        /// DirectMeshOptionsGroup control. None of them refresh the HUD, because none of these
        /// values feed the visibility rules in UpdateHudPanel.
        /// </summary>
        private void hudElementSize_Changed(object sender, EventArgs e)
        {
            if (Handler == null) return;
            Handler.DirectMeshOptionsGroup.ElementSize.Value = hudAmiAddMeshToolExpandedOptionsGroup.ElementSize.Value;
        }

        private void hudThickness_Changed(object sender, EventArgs e)
        {
            if (Handler == null) return;
            Handler.DirectMeshOptionsGroup.Thickness.Value = hudAmiAddMeshToolExpandedOptionsGroup.Thickness.Value;
        }

        private void hudDefeatureSizeTextBox_Changed(object sender, EventArgs e)
        {
            if (Handler == null) return;
            Handler.DirectMeshOptionsGroup.DefeatureSize.Value = hudAmiAddMeshToolExpandedOptionsGroup.DefeatureSizeTextBox.Value;
        }

        private void hudCartesianSizeTextBox_Changed(object sender, EventArgs e)
        {
            if (Handler == null) return;
            Handler.DirectMeshOptionsGroup.CartesianSize.Value = hudAmiAddMeshToolExpandedOptionsGroup.CartesianSizeTextBox.Value;
        }

        private void hudConnectTolerance_Changed(object sender, EventArgs e)
        {
            if (Handler == null) return;
            Handler.DirectMeshOptionsGroup.ConnectTolerance.Value = hudAmiAddMeshToolExpandedOptionsGroup.ConnectTolerance.Value;
        }

        private void hudKeyPointTolerance_Changed(object sender, EventArgs e)
        {
            if (Handler == null) return;
            Handler.DirectMeshOptionsGroup.KeyPointTolerance.Value = hudAmiAddMeshToolExpandedOptionsGroup.KeyPointTolerance.Value;
        }

        private void hudGrowthRate_Changed(object sender, EventArgs e)
        {
            if (Handler == null) return;
            Handler.DirectMeshOptionsGroup.GrowthRate.Value = hudAmiAddMeshToolExpandedOptionsGroup.GrowthRate.Value;
        }

        private void hudCurvatureMinimumSize_Changed(object sender, EventArgs e)
        {
            if (Handler == null) return;
            // Follows the same copy pattern for the curvature minimum size.
            Handler.DirectMeshOptionsGroup.CurvatureMinimumSize.Value = hudAmiAddMeshToolExpandedOptionsGroup.CurvatureMinimumSize.Value;
        }

        private void hudCurvatureNormalAngle_Changed(object sender, EventArgs e)
        {
            if (Handler == null) return;
            // Follows the same copy pattern for the curvature normal angle.
            Handler.DirectMeshOptionsGroup.CurvatureNormalAngle.Value = hudAmiAddMeshToolExpandedOptionsGroup.CurvatureNormalAngle.Value;
        }

        /// <summary>
        /// Grid spacing decides whether key point tolerance is enabled. A real change is therefore
        /// followed by a refresh that re-reads the current settings.
        /// </summary>
        private void hudGridSpacingCombo_Changed(object sender, EventArgs e)
        {
            if (Handler == null) return;
            if (Handler.DirectMeshOptionsGroup.GridSpacingCombo.SelectedIndex != hudAmiAddMeshToolExpandedOptionsGroup.GridSpacingCombo.SelectedIndex)
            {
                Handler.DirectMeshOptionsGroup.GridSpacingCombo.SelectedIndex = hudAmiAddMeshToolExpandedOptionsGroup.GridSpacingCombo.SelectedIndex;
                UpdateHudPanel();
            }
        }

        /// <summary>
        /// Unlike grid spacing, this change is not followed by a refresh, because no other HUD
        /// control depends on the block material option.
        /// </summary>
        private void hudBlockMaterialOptionCombo_Changed(object sender, EventArgs e)
        {
            if (Handler == null) return;
            if (Handler.DirectMeshOptionsGroup.BlockMaterialOptionCombo.SelectedIndex != hudAmiAddMeshToolExpandedOptionsGroup.BlockMaterialOptionCombo.SelectedIndex)
            {
                Handler.DirectMeshOptionsGroup.BlockMaterialOptionCombo.SelectedIndex = hudAmiAddMeshToolExpandedOptionsGroup.BlockMaterialOptionCombo.SelectedIndex;
            }
        }

        #region PickBox
        /// <summary>
        /// Turns pickbox input into selections for the tool, taking the filter and smart-selection
        /// override from the handler at the moment of each preview and pick.
        /// </summary>
        private class AddMeshToolPickboxPlugin : PickboxPlugin
        {
            private readonly AmiAddMeshToolCombined addMeshTool;

            public AddMeshToolPickboxPlugin(
                AmiAddMeshToolCombined tool,
                PickBoxFilter pickBoxFilter,
                ShowPickboxDelegate showDelegate)
                : base(tool, pickBoxFilter, showDelegate, true)
            {
                addMeshTool = tool;
            }

            /// <summary>
            /// Only the targets from the pickbox selection are forwarded; originalSelection is not
            /// used here.
            /// </summary>
            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                addMeshTool.OnPickBoxSelect(pickboxSelection.Select(selection => selection.Target).ToList());
            }

            protected override void UpdatePreview(IPickBox pickBox)
            {
                // The filter is read again from the handler on every preview, so a filter change
                // in the handler applies from the next preview. In Blocking mode, TargetBodies is
                // added and whole faces are picked. For example, Faces becomes Faces |
                // TargetBodies.
                Filter = addMeshTool.Handler.SelectionFilter;
                pickBox.OverrideIsSmart = addMeshTool.Handler.OverrideSmartSelection;
                if (addMeshTool.Handler.MeshingType == MeshingType.Blocking)
                {
                    Filter = Filter | PickBoxFilter.TargetBodies;
                    OverrideFaceSelectionMethod = PickboxFaceSelectionMethod.FullFaces;
                }
                base.UpdatePreview(pickBox);
            }

            protected override void ApplyPickbox(IPickBox pickBox)
            {
                // Repeats the preview setup so the applied pick uses the same filter and face
                // method as the preview the user just saw.
                Filter = addMeshTool.Handler.SelectionFilter;
                pickBox.OverrideIsSmart = addMeshTool.Handler.OverrideSmartSelection;
                if (addMeshTool.Handler.MeshingType == MeshingType.Blocking)
                {
                    Filter = Filter | PickBoxFilter.TargetBodies;
                    OverrideFaceSelectionMethod = PickboxFaceSelectionMethod.FullFaces;
                }
                base.ApplyPickbox(pickBox);
            }
        }


        /// <summary>
        /// Called by the pickbox plugin, and hands picks to the same handler method that handles
        /// keyboard selection.
        /// </summary>
        public void OnPickBoxSelect(ICollection<IEvaluation> selection)
        {
            this.Handler.HandlePickboxOrKeyboardSelection(selection);
        }
        #endregion

        #region BaseTool Members

        protected override string CompleteCommandNameInternal
        {
            get
            {
                return "ToolGuideAddMeshComplete";
            }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }

            set
            {
                // An unchanged value returns early, so the handler is not enabled again and the
                // HUD is not refreshed again.
                if (value == IsEnabled)
                    return;
                    base.IsEnabled = value;
                    this.EnableHandler(this.Handler, value);
                if (value)
                {
                    // Only enabling refreshes the HUD, so the panel shows the handler's settings
                    // as they are when the tool turns on.
                    UpdateHudPanel();
                }
            }
        }
        #endregion

        #region IHasIcon Members
        public Image MinimalToolImage
        {
            get
            {
                return UICommandManager.Instance.GetUICommand("Ami.MeshBodiesTool").Image;
            }
        }
        #endregion

        #region IHasMinimalToolInfo Members

        /// <summary>
        /// A new list is built on each read, so callers cannot change a stored list.
        /// </summary>
        public IList<UICommand> MinimalToolGuideCommands
        {
            get
            {
                return new List<UICommand>() { UICommandManager.Instance.GetUICommand("ToolGuideFilterBodies"),
                        UICommandManager.Instance.GetUICommand("ToolGuideFilterFaces") };
            }
        }

        /// <summary>
        /// The list depends on the handler's explode mode at each read. Volumes adds 2 solid-order
        /// commands to the 2 base commands, giving 4. Surfaces adds 5 face commands, giving 7. Any
        /// other mode keeps the 2 base commands.
        /// </summary>
        public IList<UICommand> MinimalToolAuxHudCommands
        {
            get
            {
                List<UICommand> auxHudCommands = new List<UICommand>()
                {
                    UICommandManager.Instance.GetUICommand("Ami.ToolOptionsRecalcDefaults"),
                    UICommandManager.Instance.GetUICommand("Ami.ToolOptionsResetRoot")
                };

                if (Handler.CurrentExplodeMode == BriveVik.MeshModeler.ExplodeType.Volumes)
                {
                    auxHudCommands.AddRange(new List<UICommand>
                    {
                        UICommandManager.Instance.GetUICommand("Ami.SettingOptionsSolidOrderLinear"),
                        UICommandManager.Instance.GetUICommand("Ami.SettingOptionsSolidOrderQuadratic")
                    });
                }

                if (Handler.CurrentExplodeMode == BriveVik.MeshModeler.ExplodeType.Surfaces)
                {
                    auxHudCommands.AddRange(new List<UICommand>
                    {
                        UICommandManager.Instance.GetUICommand("Ami.SettingOptionsFaceShapeQuad"),
                        UICommandManager.Instance.GetUICommand("Ami.SettingOptionsFaceShapeAllQuad"),
                        UICommandManager.Instance.GetUICommand("Ami.SettingOptionsFaceShapeTri"),
                        UICommandManager.Instance.GetUICommand("Ami.SettingOptionsFaceSizingUniform"),
                        UICommandManager.Instance.GetUICommand("Ami.SettingOptionsFaceSizingSizeFunction")
                    });
                }

                return auxHudCommands;
            }
        }
        #endregion

        #region IAmiBaseMeshTool Methods and Properties
        /// <summary>
        /// Forces OnlySpecifiedComponents and Blocking before the helper calls, because both calls
        /// receive Handler.MeshingType. The blocking settings are applied before blocking is
        /// started, and the options panel is flagged last so it sees both results.
        /// </summary>
        public void AddTopologiesToMeshGen(ICollection<IEvaluation> bodiesToMesh, ICollection<IEvaluation> facesToMesh, ICollection<IEvaluation> meshedBodies, ICollection<IEvaluation> sweptFaces)
        {
            Handler.BlockingMeshingType = BlockingMeshingType.OnlySpecifiedComponents;
            Handler.MeshingType = MeshingType.Blocking;

            // Each input keeps only items of the expected type, and items of any other type are
            // dropped without notice.
            List<INominalBody> specifiedBodies = bodiesToMesh.OfType<INominalBody>().ToList();
            List<INominalFace> specifiedFaces = facesToMesh.OfType<INominalFace>().ToList();
            List<IMesh> preMeshedBodies = meshedBodies.OfType<IMesh>().ToList();
            // Swept faces are filtered to INominalFace but stay typed as IEvaluation, which is the
            // type the helper takes for this argument.
            List<IEvaluation> selectedSweptFaces = sweptFaces.Where(eval => eval is INominalFace).ToList();

            // Adjacent sweepable bodies are not passed here (null); AddTopologiesToBlockingMesh is
            // the method that passes them.
            AmiMeshHelper.ApplyBlockingMeshSettings(Window, specifiedBodies, specifiedFaces, preMeshedBodies, selectedSweptFaces, Handler.CurrentMeshSettings, Handler.ModifiedCurrentSettings, Handler.MeshingType, null, false);

            bool isFaceSelection = Handler.IsFaceSelection();
            AmiMeshHelper.ApplyInitBlocking(Window, specifiedBodies, preMeshedBodies, specifiedFaces, Handler.CurrentMeshSettings, Handler.ModifiedCurrentSettings, Handler.MeshingType, isFaceSelection);

            Handler.OptionPanelNeedsUpdate();
        }

        /// <summary>
        /// Non-blocking path: passes the topologies straight to the handler without changing the
        /// meshing type.
        /// </summary>
        public void AddTopologiesToMesh(ICollection<IEvaluation> toposToMesh)
        {
            Handler.AddTopologiesToMesh(toposToMesh);
        }

        /// <summary>
        /// One mixed collection is split by type into bodies, faces and existing meshes, and an
        /// item of none of these types is dropped. Unlike AddTopologiesToMeshGen, the caller picks
        /// the blocking meshing type and can pass adjacent sweepable bodies, while swept faces are
        /// passed as null.
        /// </summary>
        public void AddTopologiesToBlockingMesh(ICollection<IEvaluation> toposToMesh, BlockingMeshingType blockingMeshingType = BlockingMeshingType.OnlySpecifiedComponents, ICollection<IEvaluation> adjacentToSweepableBodies = null)
        {
            Handler.BlockingMeshingType = blockingMeshingType;
            Handler.MeshingType = MeshingType.Blocking;

            List<INominalBody> specifiedBodies = toposToMesh.OfType<INominalBody>().ToList();
            List<INominalFace> specifiedFaces = toposToMesh.OfType<INominalFace>().ToList();
            List<IMesh> preMeshedBodies = toposToMesh.OfType<IMesh>().ToList();

            AmiMeshHelper.ApplyBlockingMeshSettings(Window, specifiedBodies, specifiedFaces, preMeshedBodies, null, Handler.CurrentMeshSettings, Handler.ModifiedCurrentSettings, Handler.MeshingType, adjacentToSweepableBodies, false);

            bool isFaceSelection = Handler.IsFaceSelection();
            {
                AmiMeshHelper.ApplyInitBlocking(Window, specifiedBodies, preMeshedBodies, specifiedFaces, Handler.CurrentMeshSettings, Handler.ModifiedCurrentSettings, Handler.MeshingType, isFaceSelection);
            }

            Handler.OptionPanelNeedsUpdate();
        }
        public void EnableBlockingMesh()
        {
            BlockingMeshSettings.IsMeshingLicensingEnabled = true;
        }

        /// <summary>
        /// A change is recorded in ModifiedCurrentSettings only when the settings object accepts
        /// it. The key is the enum member's name, so a rejected value leaves the map unchanged.
        /// </summary>
        public void UpdateCurrentSettingValue(AnalysisMeshSettingsParameterType propertyName, string propertyValue)
        {
            if (Handler.CurrentMeshSettings.UpdateCurrentSettingValue(propertyName, propertyValue))
            {
                this.Handler.ModifiedCurrentSettings[propertyName.ToString()] = propertyValue;
            }
        }

        public void SelectAll(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> selection)
        {
            AmiToolRibbonHelper.SelectAll(window, context, context.Selection);
        }
        /// <summary>
        /// A null window returns without resetting anything. Otherwise the settings and the
        /// modified-value map are both cleared before the handler's options panel is rebuilt. The
        /// HUD itself is not refreshed here.
        /// </summary>
        public void ResetCurrentSettings(IInteractionWindow window)
        {
            if (window == null)
                return;

            Handler.CurrentMeshSettings.Clear();
            Handler.ModifiedCurrentSettings.Clear();
            Handler.DirectMeshOptionsGroup.UpdateOptionsPanel();
        }

        /// <summary>
        /// Reads the flag from the handler's option group; this tool keeps no copy of its own.
        /// </summary>
        public bool GetEnhancedPropertiesNeedsUpdateStatus()
        {
            return Handler.DirectMeshOptionsGroup.EnhancedPropertiesNeedsUpdate;
        }

        /// <summary>
        /// The argument is stored as given, so passing true marks the enhanced properties as still
        /// needing an update.
        /// </summary>
        public void ResetEnhancedPropertiesNeedsUpdateStatus(bool value)
        {
            Handler.DirectMeshOptionsGroup.EnhancedPropertiesNeedsUpdate = value;
        }

        #endregion

        #region IHasToolHints Members
        string IHasToolHints.Hint
        {
            get
            {
                // The hint is the handler's status text at the time it is read.
                return Handler.GetStatusText;
            }
        }

        #endregion
    }
}
