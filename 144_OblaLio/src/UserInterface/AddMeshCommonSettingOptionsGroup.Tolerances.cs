using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    internal partial class AddMeshCommonSettingOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Updates the cartesian size values.
        /// </summary>
        protected virtual void UpdateCartesianSizeValues()
        {
            if (!IsCartesianSizeInitialized) return;

            CartesianSize.WatermarkDisplayText =
                Handler.CurrentMeshSettings?.CartesianSizeType == CartesianSizeType.Off
                    ? Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextOff
                    : Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextAuto;

            var isCartesianSizeAuto = (Handler.CurrentMeshSettings?.CartesianSizeType == CartesianSizeType.Auto);

            CartesianSizeContainer.Visible = true;
            // Default Options
            CartesianSize.HasConflicts = false;
            CartesianSize.ShowDefaultWatermark = false;
            CartesianSize.IsUserModified = false;
            CartesianSize.Visible = false;
            CartesianSize.Enabled = false;

            // If Cartesian Grid, show this option and make it editable
            if (ActiveBlockingDecomposition.HasValue && ActiveBlockingDecomposition == BlockingDecompositionType.Cartesian)
            {
                CartesianSize.Visible = true;
                CartesianSize.Enabled = true;
            }

            double? cartesianSize = null;
            bool hasConflicts = false;

            if (Handler.CurrentMeshSettings != null)
            {
                hasConflicts =
                    Handler.CurrentMeshSettings.TryGetValue(
                        AnalysisMeshValidationSettings.GetPropertyName(() => Handler.CurrentMeshSettings.CartesianSize),
                        Handler.CurrentMeshSettings.CartesianSize, out cartesianSize);
            }

            // Implement MCM-197702 Change to have CartesianSize default be Default body size
            if (Handler.IsValidMeshingSelection && !cartesianSize.HasValue && CartesianSize.DefaultValue > 0)
            {
                CartesianSize.IsUserModified = true;
            }
            else
            {
                // MCM-199297 force clear any previous conflict value so that our default value will
                // be populated correctly.
                CartesianSize.ClearValue();

                if (hasConflicts)
                {
                    CartesianSize.HasConflicts = true;
                    CartesianSize.ConflictHint = Resources.CartesianSizeConflict;

                    // While hovering over a conflicting selection, the hovered object's value is
                    // shown as the default.
                    if (IsHoverOverSelection() && cartesianSize.HasValue)
                    {
                        CartesianSize.DefaultValue = cartesianSize.Value;
                    }
                }
                else if (cartesianSize.HasValue && cartesianSize.Value > 0)
                {
                    CartesianSize.DefaultValue = cartesianSize.Value;
                    // Only a positive value that differs from Auto can count as user-modified, so
                    // an Auto cartesian size keeps its watermark. The modified status is read
                    // under the cartesian size property name.
                    CartesianSize.IsUserModified = !isCartesianSizeAuto && GetUserModifiedStatus(
                        AnalysisMeshValidationSettings.GetPropertyName(
                            () => Handler.CurrentMeshSettings.CartesianSize));

                    // MCM-75320: For SAT models, 'Cartesian Size' is populated with a negative value when the Blocking Type is Non-Conforming
                    if (Handler.MeshingType == MeshingType.Structured && isCartesianSizeAuto)
                    {
                        CartesianSize.ShowDefaultWatermark = true;
                    }
                }
                //MCM-199297 - handle the case where the CartesianSize doesn't get populated, set watermark
                // to be -3 so that the FA code knows to not populate.
                else if (cartesianSize.HasValue && cartesianSize.Value < 0)
                {
                    CartesianSize.DefaultValue = cartesianSize.Value;
                    CartesianSize.ShowDefaultWatermark = true;
                }
                else
                {
                    CartesianSize.ShowDefaultWatermark = true;
                }
            }

            // MCM-75651: Validation loses focus when we update our option in certain scenarios.  
            if (CartesianSize.Value > 0d && !CartesianSize.HasConflicts)
            {
                UpdateTempMinSizeValue();
                if (_proximityMinimumSize.Enabled)
                {
                    if (_proximityMinimumSize.Value > 0d && !_proximityMinimumSize.Validate())
                    {
                        this.Handler.IsSettingValid = false;
                    }
                }

                if (_curvatureMinimumSize.Enabled)
                {
                    if (_curvatureMinimumSize.Value > 0d && !_curvatureMinimumSize.Validate())
                    {
                        this.Handler.IsSettingValid = false;
                    }
                }
            }

            // Only a positive, user-modified size switches the type to User. Zero or negative
            // sizes leave the type as it is, for example Auto.
            if (CartesianSize.Value > 0d)
            {
                // We need to set the cartesian size type to process the custom cartesian size.
                // Only handle this for positive values since negative ones mean they are defaulted to Auto
                // and we shouldn't change that.
                if (CartesianSize.IsUserModified && Handler.CurrentMeshSettings != null)
                {
                    // Handler.CurrentMeshSettings may be null above, so it is checked before it
                    // is dereferenced here.
                    Handler.CurrentMeshSettings.CartesianSizeType = CartesianSizeType.User;
                }
            }
            AdjustCartesianSizeSetting();
        }

        private void AdjustCartesianSizeSetting()
        {
            // The loop body always returns on its first pass, so it runs at most once.
            while (true)
            {
                if ( Window == null || Window.RootContext == null ) return;

                ICollection<IEvaluation> selMarks = Window.RootContext.Selection;

                // Any blocking in the selection disables the size input and skips the beam checks
                // below.
                if ( selMarks.OfType<IBlocking>().Any() )
                {
                    // MCM-97145 - should not be editable with 3D Blockings
                    CartesianSize.Enabled = false;
                    return;
                }

                // MCM-88524: Should not be editable with beams
                // MCM-89352: update to only check beams for design points
                if (!AmiMeshSettingsHelper.CheckModelHasBeamBodies(Window))
                {
                    return; // No change from base class
                }

                if (AmiMeshSettingsHelper.IsBeamOnlyModel(Window))
                {
                    CartesianSizeContainer.Visible = false;
                }
                // The input is editable unless the selection holds only beams. A beam-only model
                // also hides the whole container.
                CartesianSize.Enabled = !(AmiMeshSettingsHelper.isBeamSelectOnly(selMarks));
                return;
            }
        }

        #region Connect Tolerance

        /// <summary>
        /// Gets a value indicating whether the Connect Tolerance option is initialized.
        /// </summary>
        protected bool IsConnectToleranceInitialized
        {
            get;
            set;
        }

        /// <summary>
        /// This method initializes the Connect Tolerance option, handles hints/tooltips and watermarks.
        /// </summary>
        /// <param name="add">Indicates whether to add or remove the option</param>
        protected void InitializeConnectToleranceModule(bool add)
        {
            // Removing only clears the flag. The controls and the handlers registered earlier are
            // not detached here.
            if (!add && IsConnectToleranceInitialized)
            {
                // Removes the control.
                IsConnectToleranceInitialized = false;
                return;
            }

            // already initialized or should be removed but not initialized.
            if (IsConnectToleranceInitialized || !add)
            {
                return;
            }

            ConnectToleranceContainer = CreateItemContainer();
            ConnectTolerance = CreateTextInputWithDefault(ConnectToleranceContainer.SubItems,
                OptionValueType.Double, () => Properties.Resources.ConnectToleranceLabel, Handler,
                ConnectToleranceId);

            ConnectTolerance.ShowDefaultWatermark = true;
            ConnectTolerance.Hint = Properties.Resources.ConnectToleranceHint;
            ConnectTolerance.DecimalPlaces = 6;
            ConnectTolerance.DefaultValue = 0.0;
            ConnectTolerance.MinimumValue = 0.0;
            ConnectTolerance.MaximumValue = 1.0;
            ConnectTolerance.WatermarkDisplayText = Properties.Resources.ConnectToleranceWaterMarkText;

            // ADDING SLIDER CONTROLLER FOR VALUE UPDATE
            ConnectToleranceSliderDropDown = CreateSliderDropdownButton(Handler, 0, null);
            ConnectToleranceSliderDropDown.Minimum = 0;
            ConnectToleranceSliderDropDown.Maximum = 1000;

            // pointing to the before value changed passing event for updating the initialConnectToleranceValue
            ConnectToleranceSliderDropDown.ValueBeforeChange += ConnectToleranceSliderDropDown_MouseDown;
            ConnectToleranceSliderDropDown.ValueChanging += ConnectToleranceSliderDropDown_OnValueChanging;

            ConnectToleranceSliderDropDown.ValueChanged += ConnectToleranceSliderDropDown_OnValueChanged;

            ConnectToleranceContainer.SubItems.Add(ConnectToleranceSliderDropDown);

            // Add control.
            SubItems.Add(ConnectToleranceContainer);
            // AddUnique keeps a single handler per control, so if initialization runs again it
            // does not double-register.
            ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(ConnectTolerance, HandleConnectToleranceValueChanged));
            ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(ConnectToleranceSliderDropDown, HandleConnectToleranceValueChanged));

            ModuleUpdateHandlers.AddUnique(UpdateConnectToleranceValue);

            IsConnectToleranceInitialized = true;
        }

        /// <summary>
        /// A common function for updating the connect tolerance value
        /// </summary>
        /// <param name="sliderValue">Slider value.</param>
        /// <param name="inputControl">Input Control.</param>
        private void UpdateValue(int sliderValue, INumericInputOption inputControl)
        {
            var linearTransform = sliderValue * 0.001;

            // A slider drag adds position × 0.001 to the value captured when the drag began. For
            // example, a start of 0.02 and slider position 150 give 0.02 + 0.15 = 0.17. The full
            // 0..1000 range spans exactly 1.0, matching the input's maximum.
            // initialConnectToleranceValue must be set by ValueBeforeChange before any
            // ValueChanging or ValueChanged event, or .Value throws on null.
            var currentValue = linearTransform + initialConnectToleranceValue.Value;
            inputControl.SetValue(currentValue);
        }

        /// <summary>
        /// This method handles the event on value changed for the connect tolerance.
        /// </summary>
        /// <param name="sender">Connect ToleranceSliderDropDown</param>
        /// <param name="e">Event args.</param>
        private void ConnectToleranceSliderDropDown_OnValueChanged(object sender, EventArgs e)
        {
            var slider = (ISliderOption<int>)sender;
            this.UpdateValue(slider.Value, this.ConnectTolerance);
            // Clearing the captured start value ends the drag. The next drag must capture a new
            // start through ValueBeforeChange before UpdateValue can run again.
            this.initialConnectToleranceValue = null;
        }

        /// <summary>
        /// This method handles the event on value changing for the connect tolerance
        /// </summary>
        /// <param name="sender">Connect ToleranceSliderDropDown</param>
        /// <param name="e"> Event args.</param>
        private void ConnectToleranceSliderDropDown_OnValueChanging(object sender, EventArgs e)
        {
            var slider = (ISliderOption<int>)sender;
            this.UpdateValue(slider.Value, this.ConnectTolerance);
        }

        private void ConnectToleranceSliderDropDown_MouseDown(object sender, EventArgs e)
        {
            this.initialConnectToleranceValue = (double?)ConnectTolerance.Value;
        }

        private void HandleConnectToleranceValueChanged()
        {
            AmiMeshInputsValidationHelper.ValidatePropertyValueChange(
                AnalysisMeshSettingsParameterType.ConnectTolerance,
                this.GetCurrentValuesForValidation(AnalysisMeshSettingsParameterType.ConnectTolerance),
                ConnectTolerance.Value);

            double? inputConnectTolerance = null;
            var conflicted = false;
            if (Handler.CurrentMeshSettings != null)
            {
                conflicted = Handler.CurrentMeshSettings.TryGetValue(
                    AnalysisMeshValidationSettings.GetPropertyName(
                        () => Handler.CurrentMeshSettings.ConnectTolerance),
                    Handler.CurrentMeshSettings.ConnectTolerance,
                    out inputConnectTolerance);
            }

            // Also want to be SMART and only PUSH to FA when actually changing the value.  This helps to reduce
            // some initial creation times and slow down since our code to update the dialog controls will also tr
            // to make this push.
            if (!inputConnectTolerance.HasValue || conflicted ||
                !Accuracy.EqualDoubles(ConnectTolerance.Value, inputConnectTolerance.Value))
            {
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.ConnectTolerance,
                    Convert.ToString(ConnectTolerance.Value), ResolveSelectionForSettingsChange());

                // MCM-65353
                if (conflicted)
                {
                    // Once the value has been applied to the whole selection, the conflict entry
                    // is stale. It is removed so the refresh below does not show the conflict
                    // again.
                    Handler.CurrentMeshSettings.Conflicts.Remove(AnalysisMeshValidationSettings.GetPropertyName(
                        () => Handler.CurrentMeshSettings.ConnectTolerance));
                }
            }

            // We need to explicitly update the control in case there is currently a conflict message
            // with the content being disabled - the control will have a 'no conflict' message and also be
            // disabled - so no one is really coming along and explicitly trying to update the value for these
            // update handler calls.  This MIGHT also not be the correct fix once MCM-65671 is also addressed.
            UpdateConnectToleranceValue();
        }

        private void UpdateConnectToleranceValue()
        {
            if (!IsConnectToleranceInitialized) return;

            //MCM-124388 block model also need this
            if (Window.RootContext.Selection.OfType<IBlocking>().Any())
            {
                ConnectTolerance.Enabled = false;
                return;
            }

            ConnectTolerance.HasConflicts = false;
            ConnectTolerance.ShowDefaultWatermark = false;
            ConnectTolerance.IsUserModified = false;

            // Connect Tolerance
            //MCM-90775 - change from ANALYSIS_MESH_CONTROL: Tolerance - to ANALYSIS_MESH_CONTROL: Connect Tolerance
            //MCM-3761 - use the 'default' label of the Tolerance setting throughout this API since we are not
            // using the correct param (X) with the	'Set' command
            ConnectTolerance.Visible = false;

            // In case we want additional guidance on the control - always shows [Default] with no value.
            ConnectTolerance.WatermarkDisplayText = Resources.TextInputDefaultWatermark;

            ConnectToleranceSliderDropDown.Visible = false;

            // This key comes from the enum name, while the handler builds its key from the
            // property expression. The two must match for the conflict lookup and removal to
            // agree.
            var propertyName = AnalysisMeshSettingsParameterType.ConnectTolerance.ToString();
            double? connectTolerance = null;
            bool conflicted = false; //MCM-65353

            if (Handler.CurrentMeshSettings != null)
            {
                conflicted = Handler.CurrentMeshSettings.TryGetValue(propertyName,
                    Handler.CurrentMeshSettings.ConnectTolerance, out connectTolerance);
            }

            ConnectTolerance.Enabled = false;
            ConnectToleranceSliderDropDown.Enabled = false;

            // The input and slider are shown and enabled only for the listed decomposition types.
            // None, Cartesian and any others leave them hidden and disabled.
            if (ActiveBlockingDecomposition.HasValue)
            {
                switch (ActiveBlockingDecomposition.Value)
                {
                    case BlockingDecompositionType.None:
                        // Don't continue in this case.
                        break;
                    case BlockingDecompositionType.Standard:
                    case BlockingDecompositionType.NonConforming:
                    case BlockingDecompositionType.MappedFace:
                    case BlockingDecompositionType.HybridAutoBlock:
                    case BlockingDecompositionType.HybridHierarchicalBlock:
                    case BlockingDecompositionType.ShrinkwrapEntireRegion:
                        ConnectTolerance.Visible = true;
                        ConnectTolerance.Enabled = true;

                        ConnectToleranceSliderDropDown.Visible = true;
                        ConnectToleranceSliderDropDown.Enabled = true;
                        break;
                    default:
                        break;
                }
            }

            if (Handler.IsValidMeshingSelection && !connectTolerance.HasValue)
            {
                // A positive default with no stored value stays as the user's value. The early
                // return skips the reset to 0.02 below.
                if (ConnectTolerance.DefaultValue > 0d)
                {
                    ConnectTolerance.IsUserModified = true;

                    return;
                }
            }

            // MCM-199297 force clear any previous conflict value so that our default value will
            // be populated correctly.
            ConnectTolerance.ClearValue();

            // MCM-196705 - keep fine tuned updates within this method
            ConnectTolerance.DefaultValue = 0.02;

            if (conflicted)
            {
                ConnectTolerance.HasConflicts = true;
                ConnectTolerance.ConflictHint = Resources.ConnectToleranceConflictHint;
                // During hover on a conflicted selection, the hovered object's value is displayed.
                if (IsHoverOverSelection() && connectTolerance.HasValue)
                {
                    ConnectTolerance.DefaultValue = connectTolerance.Value;
                }
            }
            else if (connectTolerance.HasValue)
            {
                ConnectTolerance.DefaultValue = (double)connectTolerance.Value;
                ConnectTolerance.IsUserModified = GetUserModifiedStatus(propertyName);

                // A stored zero is shown as the tolerance watermark text rather than as a number.
                if (connectTolerance.Value == 0d)
                {
                    ConnectTolerance.ShowDefaultWatermark = true;
                    ConnectTolerance.WatermarkDisplayText = Resources.ConnectToleranceWaterMarkText;
                }
            }
            else
            {
                // MCM-171766 - update to use Settings.yaml
                ConnectTolerance.ShowDefaultWatermark = true;
                // When there is no stored value, the watermark text comes from the settings'
                // watermark defaults if they contain this property. Otherwise the generic default
                // text set above stays.
                if (Handler.CurrentMeshSettings?.WatermarkDefaults != null &&
    Handler.CurrentMeshSettings.WatermarkDefaults.ContainsKey(propertyName))
                {
					ConnectTolerance.WatermarkDisplayText = Handler.CurrentMeshSettings.WatermarkDefaults[propertyName];
                }
            }
        }
        #endregion

        #region Key Point Tolerance

        /// <summary>
        /// Gets a value indicating whether the Key Point Tolerance option is initialized.
        /// </summary>
        protected bool IsKeyPointToleranceInitialized
        {
            get;
            set;
        }

        /// <summary>
        /// This method initializes the Key Point Tolerance option, handles hints/tooltips and watermarks.
        /// </summary>
        /// <param name="add">Indicates whether to add or remove the option</param>
        protected void InitializeKeyPointToleranceModule(bool add)
        {
            if (!add && IsKeyPointToleranceInitialized)
            {
                // Removes the control.
                IsKeyPointToleranceInitialized = false;
                return;
            }

            // already initialized or should be removed but not initialized.
            if (IsKeyPointToleranceInitialized || !add)
            {
                return;
            }

            this.KeyPointToleranceContainer = CreateItemContainer();
            this.KeyPointTolerance = this
                .CreateTextInputWithDefault(KeyPointToleranceContainer.SubItems, OptionValueType.DecimalTolerance,
                    () => Resources.KeyPointTolerance, Handler, KeyPointToleranceId);

            this.KeyPointTolerance.ShowDefaultWatermark = true;
            this.KeyPointTolerance.Hint = Properties.Resources.KeyPointToleranceHint;
            this.KeyPointTolerance.DecimalPlaces = 6;
            this.KeyPointTolerance.DefaultValue = 0.0;
            this.KeyPointTolerance.MinimumValue = 0.0;
            this.KeyPointTolerance.MaximumValue = 1.0;
            this.KeyPointTolerance.WatermarkDisplayText = Resources.KeyPointToleranceWaterMarkText;

            // ADDING SLIDER CONTROLLER FOR VALUE UPDATE
            KeyPointToleranceSliderDropDown = CreateSliderDropdownButton(Handler, 1, null);
            KeyPointToleranceSliderDropDown.Minimum = 0;
            KeyPointToleranceSliderDropDown.Maximum = 1000;

            // pointing to the before value changed passing event for updating the initialKeyPointToleranceValue
            KeyPointToleranceSliderDropDown.ValueBeforeChange += KeyPointToleranceSliderDropDown_MouseDown;
            KeyPointToleranceSliderDropDown.ValueChanging += KeyPointToleranceSliderDropDown_OnValueChanging;
            KeyPointToleranceSliderDropDown.ValueChanged += KeyPointToleranceSliderDropDown_OnValueChanged;

            KeyPointToleranceContainer.SubItems.Add(KeyPointToleranceSliderDropDown);

            // Add control.
            SubItems.Add(KeyPointToleranceContainer);
            ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(KeyPointTolerance, HandleKeyPointToleranceValueChanged));
            ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(KeyPointToleranceSliderDropDown, HandleKeyPointToleranceValueChanged));

            ModuleUpdateHandlers.AddUnique(UpdateKeyPointToleranceValue);

            IsKeyPointToleranceInitialized = true;
        }

        /// <summary>
        /// A common function for updating the key point tolerance value
        /// </summary>
        /// <param name="sliderValue">Slider value.</param>
        /// <param name="inputControl">Input Control.</param>
        private void UpdateKeyPointTolValue(int sliderValue, INumericInputOption inputControl)
        {
            var linearTransform = sliderValue * 0.001;
            // This uses the same mapping as the connect tolerance: start value + position × 0.001.
            // For example, 0.05 + 20 × 0.001 = 0.07. initialKeyPointToleranceValue must already be
            // captured by ValueBeforeChange, or .Value throws on null.
            var currentValue = linearTransform + initialKeyPointToleranceValue.Value;
            inputControl.SetValue(currentValue);
        }

        /// <summary>
        /// This method handles the event on value changed for the key point tolerance.
        /// </summary>
        /// <param name="sender">Key Point Tolerance Slider Drop Down</param>
        /// <param name="e">Event args.</param>
        private void KeyPointToleranceSliderDropDown_OnValueChanged(object sender, EventArgs e)
        {
            var slider = (ISliderOption<int>)sender;
            this.UpdateKeyPointTolValue(slider.Value, this.KeyPointTolerance);
            // The drag is finished, so the start value is dropped and the next drag re-captures
            // it.
            this.initialKeyPointToleranceValue = null;
        }

        /// <summary>
        /// This method handles the event on value changing for the key point tolerance
        /// </summary>
        /// <param name="sender">Key Point Tolerance Slider Drop Down</param>
        /// <param name="e"> Event args.</param>
        private void KeyPointToleranceSliderDropDown_OnValueChanging(object sender, EventArgs e)
        {
            var slider = (ISliderOption<int>)sender;
            this.UpdateKeyPointTolValue(slider.Value, this.KeyPointTolerance);
        }

        private void KeyPointToleranceSliderDropDown_MouseDown(object sender, EventArgs e)
        {
            this.initialKeyPointToleranceValue = (double?)KeyPointTolerance.Value;
        }

        private void HandleKeyPointToleranceValueChanged()
        {
            AmiMeshInputsValidationHelper.ValidatePropertyValueChange(
                AnalysisMeshSettingsParameterType.KeyPointTolerance,
                this.GetCurrentValuesForValidation(AnalysisMeshSettingsParameterType.KeyPointTolerance),
                KeyPointTolerance.Value);

            double? inputKeyPointTolerance = null;
            var conflicted = false;
            if (Handler.CurrentMeshSettings != null)
            {
                conflicted = Handler.CurrentMeshSettings.TryGetValue(
                    AnalysisMeshValidationSettings.GetPropertyName(
                        () => Handler.CurrentMeshSettings.KeyPointTolerance),
                    Handler.CurrentMeshSettings.KeyPointTolerance,
                    out inputKeyPointTolerance);
            }

            // Also want to be SMART and only PUSH to FA when actually changing the value.  This helps to reduce
            // some initial creation times and slow down since our code to update the dialog controls will also tr
            // to make this push.
            if (!inputKeyPointTolerance.HasValue || conflicted ||
                !Accuracy.EqualDoubles(KeyPointTolerance.Value, inputKeyPointTolerance.Value))
            {
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.KeyPointTolerance,
                    Convert.ToString(KeyPointTolerance.Value), ResolveSelectionForSettingsChange());

                // MCM-65353
                if (conflicted)
                {
                    // After the value is applied to the whole selection, the stale conflict entry
                    // for key point tolerance is dropped.
                    Handler.CurrentMeshSettings.Conflicts.Remove(AnalysisMeshValidationSettings.GetPropertyName(
                        () => Handler.CurrentMeshSettings.KeyPointTolerance));
                }
            }
            // We need to explicitly update the control in case there is currently a conflict message
            // with the content being disabled - the control will have a 'no conflict' message and also be
            // disabled - so no one is really coming along and explicitly trying to update the value for these
            // update handler calls.  This MIGHT also not be the correct fix once MCM-65671 is also addressed.
            UpdateKeyPointToleranceValue();
        }

        private void UpdateKeyPointToleranceValue()
        {
            if (!IsKeyPointToleranceInitialized) return;

            //MCM-124388 block model also need this
            if (Window.RootContext.Selection.OfType<IBlocking>().Any())
            {
                KeyPointTolerance.Enabled = false;
                return;
            }

            KeyPointTolerance.HasConflicts = false;
            KeyPointTolerance.ShowDefaultWatermark = false;
            KeyPointTolerance.IsUserModified = false;

            // key point Tolerance
            KeyPointTolerance.Visible = false;
            KeyPointTolerance.Enabled = false;

            KeyPointToleranceSliderDropDown.Visible = false;
            KeyPointToleranceSliderDropDown.Enabled = false;

            // In case we want additional guidance on the control - always shows [Default] with no value.
            KeyPointTolerance.WatermarkDisplayText = Resources.TextInputDefaultWatermark;

            double? keyPointTolerance = null;
            var conflicted = false;
            var isCartesianKeyPoint = false;
            if (Handler.CurrentMeshSettings != null)
            {
                conflicted = Handler.CurrentMeshSettings.TryGetValue(
                    AnalysisMeshValidationSettings.GetPropertyName(
                        () => Handler.CurrentMeshSettings.KeyPointTolerance), Handler.CurrentMeshSettings.KeyPointTolerance,
                    out keyPointTolerance);
                isCartesianKeyPoint =
                    (Handler.CurrentMeshSettings.CartesianGridSpacing == CartesianGridSpacingType.KeyPoint);
            }

            // Key point tolerance shows only for Cartesian decomposition, and it is editable only
            // when grid spacing is KeyPoint.
            if (ActiveBlockingDecomposition.HasValue &&
                ActiveBlockingDecomposition == BlockingDecompositionType.Cartesian)
            {
                KeyPointTolerance.Visible = true;
                KeyPointTolerance.Enabled = isCartesianKeyPoint;

                KeyPointToleranceSliderDropDown.Visible = true;

                KeyPointToleranceSliderDropDown.Enabled = isCartesianKeyPoint;
            }

            if (Handler.IsValidMeshingSelection && !keyPointTolerance.HasValue)
            {
                // The positive default is kept here as well, but unlike connect tolerance it is
                // not marked user-modified.
                if (KeyPointTolerance.DefaultValue > 0d)
                {
                    return;
                }
            }

            // MCM-199297 force clear any previous conflict value so that our default value will
            // be populated correctly.
            KeyPointTolerance.ClearValue();

            // MCM-196705 - keep fine tuned updates within this method
            KeyPointTolerance.DefaultValue = 0.02;

            if (conflicted)
            {
                KeyPointTolerance.HasConflicts = true;
                KeyPointTolerance.ConflictHint = Resources.KeyPointToleranceConflict;

                if (IsHoverOverSelection() && keyPointTolerance.HasValue)
                {
                    KeyPointTolerance.DefaultValue = keyPointTolerance.Value;
                }
            }
            else if (keyPointTolerance.HasValue)
            {
                KeyPointTolerance.DefaultValue = (double)keyPointTolerance.Value;

                KeyPointTolerance.IsUserModified = GetUserModifiedStatus(
                    AnalysisMeshValidationSettings.GetPropertyName(
                        () => Handler.CurrentMeshSettings.KeyPointTolerance));

                if (keyPointTolerance.Value == 0d)
                {
                    KeyPointTolerance.ShowDefaultWatermark = true;
                    KeyPointTolerance.WatermarkDisplayText = Resources.KeyPointToleranceWaterMarkText;
                }
            }
            else
            {
                KeyPointTolerance.ShowDefaultWatermark = true;
            }
        }
        #endregion

        #region Element GrowthRate

        /// <summary>
        /// Element Growth Rate setting options.
        /// </summary>
        public INumericInputOptionWithDefault GrowthRate
        {
            get { return _growthRate; }
        }

        /// <summary>
        /// Gets a value indicating whether the GrowthRate option is initialized.
        /// </summary>
        protected bool IsGrowthRateInitialized
        {
            get;
            set;
        }

        /// <summary>
        /// This method initializes the GrowthRate option, handles hints/tooltips and watermarks.
        /// </summary>
        /// <param name="add">Indicates whether to add or remove the option</param>
        protected void InitializeGrowthRateModule(bool add)
        {
            if (!add && IsGrowthRateInitialized)
            {
                // Removes the control.
                IsGrowthRateInitialized = false;
                return;
            }

            // already initialized or should be removed but not initialized.
            if (IsGrowthRateInitialized || !add)
            {
                return;
            }

            _growthRateContainer = CreateItemContainer(OptionGroupOrientation.Horizontal);
            _growthRate = this.CreateTextInputWithDefault(_growthRateContainer.SubItems, OptionValueType.DecimalTolerance,
                () => Resources.AmiCommonSettingsGrowthRateOptionLabel, Handler, GrowthRateId);

            _growthRate.ShowDefaultWatermark = true;
            _growthRate.Hint = Properties.Resources.ElementGrowthRateHint;
            // Growth rate is limited to the range 1.0 to 5.0. No decimal places or default value
            // are set here.
            _growthRate.MaximumValue = 5.0;
            _growthRate.MinimumValue = 1.0;

            // Add control.
            SubItems.Add(_growthRateContainer);
            ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(_growthRate, HandleGrowthRateValueChanged));

            ModuleUpdateHandlers.AddUnique(UpdateGrowthRateValue);

            IsGrowthRateInitialized = true;
        }
        #endregion
    }
}
