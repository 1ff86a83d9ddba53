/*
 * Builds and refreshes the mesh-setting inputs for growth rate, the curvature size function and
 * the proximity size function within one option group. Each Initialize*Module(add) call creates
 * its controls once, appends them to SubItems and registers value-changed and update handlers in
 * ModuleValueChangedHandlers and ModuleUpdateHandlers. Each value-changed handler follows one
 * pattern: it validates the input, reads the stored value and its conflict flag from
 * Handler.CurrentMeshSettings, applies a change only if the value is absent, conflicting or
 * different, drops the conflict entry, and then calls the matching Update* method. The Update*
 * methods reset a control's flags and choose among a user-typed value, a conflict display, a
 * stored default or a watermark. Shared state includes Handler.CurrentMeshSettings,
 * ActiveSizeFunction and the Is*Initialized flags, which make the Update* methods return early
 * until their controls exist.
 */
#region Using directives

using System;
using System.Collections.Generic;


using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Collections;


using System.ComponentModel;

#endregion

namespace OblaLio.UserInterface
{
    internal partial class AddMeshCommonSettingOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region Global Settings
        #region Growth Rate

        /// <summary>
        /// Handles an edit to the growth rate input. A change is applied only when the stored value
        /// is absent, in conflict, or unequal under Accuracy.EqualDoubles. For example, with 1.2
        /// stored and 1.2 typed, nothing is applied, but the refresh at the end still runs.
        /// </summary>
        private void HandleGrowthRateValueChanged()
        {
            // Validation runs before the stored value is read or any change is applied.
            AmiMeshInputsValidationHelper.ValidatePropertyValueChange(AnalysisMeshSettingsParameterType.GrowthRate, this.GetCurrentValuesForValidation(AnalysisMeshSettingsParameterType.GrowthRate), _growthRate.Value);

            // When no settings object exists, currentValue stays null and hasConflicts stays
            // false, so the change path below is always taken.
            double? currentValue = null;
            bool hasConflicts = false;
            if (Handler.CurrentMeshSettings != null)
            {
                // The bool returned by TryGetValue is kept as the conflict flag. The property name
                // comes from an expression, so it tracks the GrowthRate property itself.
                hasConflicts = Handler.CurrentMeshSettings.TryGetValue(
                    AnalysisMeshValidationSettings.GetPropertyName<double?>(() => Handler.CurrentMeshSettings.GrowthRate),
                    Handler.CurrentMeshSettings.GrowthRate, out currentValue);
            }
            // Operand order matters: the (double) cast runs only when currentValue has a value,
            // because the earlier operands short-circuit on null.
            if ((currentValue.HasValue == false) || hasConflicts || 
                !Accuracy.EqualDoubles(_growthRate.Value, (double)currentValue))
            {
                // The value is passed as text using Convert.ToString, which formats with the
                // current culture.
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.GrowthRate, Convert.ToString(_growthRate.Value),
                                        ResolveSelectionForSettingsChange());

                // There are no longer any conflicts - clean up the conflicting value.
                if (hasConflicts)
                {
                    // hasConflicts can only be true when CurrentMeshSettings was non-null above,
                    // so this dereference follows from that. The removal comes after the change,
                    // so the refresh below no longer sees the conflict.
                    Handler.CurrentMeshSettings.Conflicts.Remove(
                        AnalysisMeshValidationSettings.GetPropertyName<double?>(() =>
                            Handler.CurrentMeshSettings.GrowthRate));
                }
            }

            // Runs on every path, so the control is refreshed even when no change was applied.
            UpdateGrowthRateValue();
        }

        /// <summary>
        /// Resets the growth rate control and then puts it in one of four states: kept user entry,
        /// conflict, stored default, or watermark.
        /// </summary>
        private void UpdateGrowthRateValue()
        {
            // Returns before touching any control field until the growth-rate module has been
            // initialized.
            if (!IsGrowthRateInitialized)
            {
                return;
            }

            string settingName = AnalysisMeshSettingsParameterType.GrowthRate.ToString();

            // The flags are reset first so that a conflict, watermark or modified state from an
            // earlier refresh does not carry over into a branch that doesn't set it.
            _growthRate.HasConflicts = false;
            _growthRate.ShowDefaultWatermark = false;
            _growthRate.IsUserModified = false;
            // Under structural physics the input is hidden; otherwise it is shown.
            _growthRate.Visible = AmiMeshHelper.GetPhysicsType() == PhysicsType.Structural ? false : true;
            _growthRate.WatermarkDisplayText = Resources.TextInputDefaultWatermark;

            // Check if we have a value
            double ? value = null;
            bool hasConflicts = false;
            if (Handler.CurrentMeshSettings != null)
            {
                hasConflicts = Handler.CurrentMeshSettings.TryGetValue(settingName,
                                                                       Handler.CurrentMeshSettings.GrowthRate,
                                                                       out value);
            }

            // Enabled is reset here because the beam handling at the end may turn it off.
            _growthRate.Enabled = true;
            // With a valid selection, no stored value and a positive default, the typed entry is
            // kept and marked user-modified. For example, with default 1.5 and value null,
            // ClearValue is skipped and IsUserModified becomes true.
            if (Handler.IsValidMeshingSelection && (value == null) && (_growthRate.DefaultValue > 0))
            {
                _growthRate.IsUserModified = true;
            }
            else
            {
                // In every other case the typed entry is cleared, so the display comes only from
                // the settings.
                _growthRate.ClearValue();

                if (hasConflicts)
                {
                    _growthRate.HasConflicts = true;
                    _growthRate.ConflictHint = Resources.GrowthRateConflictHint;

                    // In conflict, the default is replaced only while hovering over the selection
                    // and only when TryGetValue still produced a value.
                    if (IsHoverOverSelection() && value != null)
                    {
                        _growthRate.DefaultValue = (double)value;
                    }
                }
                else
                {
                    if (value != null)
                    {
                        _growthRate.DefaultValue = (double)value;
                        // The user-modified flag is looked up by the setting's name string.
                        _growthRate.IsUserModified = GetUserModifiedStatus(settingName);
                    }
                    else
                    {
                        _growthRate.ShowDefaultWatermark = true;
                        // A per-setting watermark text replaces the generic one only when
                        // WatermarkDefaults has an entry for this name. Otherwise the text set at
                        // the top stays.
                        if (Handler.CurrentMeshSettings?.WatermarkDefaults != null &&
                            Handler.CurrentMeshSettings.WatermarkDefaults.ContainsKey(settingName))
                        {
                            _growthRate.WatermarkDisplayText = Handler.CurrentMeshSettings.WatermarkDefaults[settingName];
                        }
                    }
                }
            }

            // Container visibility follows the sizing behavior only once that module has been
            // built.
            if (IsSizingBehaviorInitialized)
            {
                _growthRateContainer.Visible = IsSizeFunctionBehaviorActive();
            }

            // Beam handling runs last so that it can override the visibility and enabled state set
            // above.
            if (AmiMeshSettingsHelper.CheckModelHasBeamBodies(Window))
            {
                SetVisibilityForGrowthRate();
            }
        }

        /// <summary>
        /// On a beam-only model, the whole growth rate container is hidden and the enabled state is
        /// left untouched. Otherwise, the input is disabled when the current selection contains
        /// only beams.
        /// </summary>
        private void SetVisibilityForGrowthRate()
        {
            if (AmiMeshSettingsHelper.IsBeamOnlyModel(Window))
            {
                _growthRateContainer.Visible = false;
                return;
            }
            _growthRate.Enabled = !AmiMeshSettingsHelper.isBeamSelectOnly(this.Window.RootContext.Selection);
        }
        #endregion
        #endregion

        #region Curvature Size Function

        /// <summary>
        /// Exposes the curvature controls through their interface type. Both are null until the
        /// curvature module is initialized.
        /// </summary>
        public INumericInputOptionWithDefault CurvatureMinimumSize
        {
            get
            {
                return _curvatureMinimumSize;
            }
        }

        public INumericInputOptionWithDefault CurvatureNormalAngle
        {
            get
            {
                return _curvatureNormalAngle;
            }
        }

        /// <summary>
        /// Guards the curvature module so its controls are built once and its Update method does
        /// nothing beforehand.
        /// </summary>
        protected bool IsCurvatureSizeFunctionInitialized { get; set; } = false;

        /// <summary>
        /// When add is false on a built module, only the flag is cleared. The controls stay in
        /// SubItems and the handlers stay registered, while the update method then returns early.
        /// When add is true, the controls are built once.
        /// </summary>
        protected void InitializeCurvatureSizeFunctionModule(bool add)
        {
            if (!add && IsCurvatureSizeFunctionInitialized)
            {
                IsCurvatureSizeFunctionInitialized = false;
                return;
            }

            //Exits without adding if already exists
            if (IsCurvatureSizeFunctionInitialized || !add)
            {
                return;
            }

            // Layout: an outer container holding a spacer, a row with the checkbox, and an
            // indented body with the minimum size row and the normal angle row.
            _curvatureSizingContainer = CreateItemContainer();

            IOptionGroup curvatureSfToggle = CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            _curvatureSfCheckBox = CreateCheckBox("Ami.SettingOptionsSFCurvature", false);
            curvatureSfToggle.SubItems.AddRange(new IOption[]
            {
                _curvatureSfCheckBox
            });

            IOptionGroup curvatureSizingBody = CreateItemContainer();
            _curvMinimumSizeContainer = CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            _curvatureMinimumSize = CreateTextInputWithDefault(_curvMinimumSizeContainer.SubItems, OptionValueType.Length,
                                                               () => Resources.AmiCommonSettingsMinSizeOptionLabel,
                                                               Handler, CurvatureMinimumSizeId);
            _curvatureMinimumSize.ShowDefaultWatermark = true;
            _curvatureMinimumSize.Hint = Resources.MinSizeHint;

            _curvNormAngleContainer = CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            _curvatureNormalAngle = CreateTextInputWithDefault(_curvNormAngleContainer.SubItems, OptionValueType.Angle,
                                                               () => Resources.AmiCommonSettingsNormalAngleOptionLabel,
                                                               Handler, CurvatureNormalAngleId);
            _curvatureNormalAngle.ShowDefaultWatermark = true;
            _curvatureNormalAngle.Hint = Resources.NormalAngleHint;
            // The normal angle input is bounded to the range 0 to 180.
            _curvatureNormalAngle.MinimumValue = 0;
            _curvatureNormalAngle.MaximumValue = 180;
            curvatureSizingBody.SubItems.AddRange(new IOption[]
            {
                _curvMinimumSizeContainer,
                _curvNormAngleContainer
            });

            _curvatureSizingContainer.SubItems.AddRange(new IOption[]
            {
                CreateVerticalSpacer(),
                curvatureSfToggle,
                CreateIndentedContainer(curvatureSizingBody)
            });

            // Appended to the group's SubItems, so the order of the Initialize calls sets the
            // on-screen order.
            SubItems.Add(_curvatureSizingContainer);

            // Lines up the two text inputs with each other.
            AddAlignmentGroup(new IOption[]
            {
                _curvatureMinimumSize,
                _curvatureNormalAngle
            });

            // AddUnique keeps the handler lists free of duplicates. The flag is set only after
            // registration is complete.
            ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(_curvatureMinimumSize, HandleCurvatureMinimumSizeValueChanged));
            ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(_curvatureNormalAngle, HandleCurvatureNormalAngleValueChanged));
            ModuleUpdateHandlers.AddUnique(UpdateCurvatureSizeFunctionValues);
            IsCurvatureSizeFunctionInitialized = true;
        }

        /// <summary>
        /// Follows the growth-rate pattern for MinimumSize, but compares with Accuracy.EqualLengths
        /// instead of EqualDoubles.
        /// </summary>
        private void HandleCurvatureMinimumSizeValueChanged()
        {
            // The value is read once, so validation, comparison and the applied text all use the
            // same number.
            double value = _curvatureMinimumSize.Value;
            AmiMeshInputsValidationHelper.ValidatePropertyValueChange(AnalysisMeshSettingsParameterType.MinimumSize, this.GetCurrentValuesForValidation(AnalysisMeshSettingsParameterType.MinimumSize), value); ;

            double ? currentValue = null;
            bool hasConflicts = false;
            if (Handler.CurrentMeshSettings != null)
            {
                hasConflicts = Handler.CurrentMeshSettings.TryGetValue(
                    AnalysisMeshValidationSettings.GetPropertyName<double?>(() =>
                        Handler.CurrentMeshSettings.MinimumSize), Handler.CurrentMeshSettings.MinimumSize, out currentValue);
            }
            if ((currentValue.HasValue == false) || hasConflicts ||
                !Accuracy.EqualLengths(value, (double)currentValue))
            {
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.MinimumSize, Convert.ToString(value),
                                        ResolveSelectionForSettingsChange());

                // There are no longer any conflicts - clean up the conflicting value.
                if (hasConflicts)
                {
                    Handler.CurrentMeshSettings.Conflicts.Remove(
                        AnalysisMeshValidationSettings.GetPropertyName<double?>(() =>
                            Handler.CurrentMeshSettings.MinimumSize));
                }
            }

            // Refreshes both curvature inputs, not just the minimum size.
            UpdateCurvatureSizeFunctionValues();
        }

        /// <summary>
        /// Follows the same pattern for CurvatureNormalAngle, using the same comparison as the
        /// minimum size handler.
        /// </summary>
        private void HandleCurvatureNormalAngleValueChanged()
        {
            AmiMeshInputsValidationHelper.ValidatePropertyValueChange(AnalysisMeshSettingsParameterType.CurvatureNormalAngle, this.GetCurrentValuesForValidation(AnalysisMeshSettingsParameterType.CurvatureNormalAngle), _curvatureNormalAngle.Value);
            double ? currentValue = null;
            bool hasConflicts = false;
            if (Handler.CurrentMeshSettings != null)
            {
                hasConflicts =
                    Handler.CurrentMeshSettings.TryGetValue(AnalysisMeshValidationSettings.GetPropertyName<double?>(
                        () => Handler.CurrentMeshSettings.CurvatureNormalAngle),
                                                            Handler.CurrentMeshSettings.CurvatureNormalAngle,
                                                            out currentValue);
            }
            // The null test plays the same role as HasValue == false above and guards the cast
            // that follows.
            if ((currentValue == null) || hasConflicts ||
                !Accuracy.EqualLengths(_curvatureNormalAngle.Value, (double)currentValue))
            {
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.CurvatureNormalAngle,
                                        Convert.ToString(_curvatureNormalAngle.Value), ResolveSelectionForSettingsChange());

                // There are no longer any conflicts - clean up the conflicting value.
                if (hasConflicts)
                {
                    Handler.CurrentMeshSettings.Conflicts.Remove(
                        AnalysisMeshValidationSettings.GetPropertyName<double?>(() =>
                            Handler.CurrentMeshSettings.CurvatureNormalAngle));
                }
            }

            UpdateCurvatureSizeFunctionValues();
        }

        /// <summary>
        /// Resolves ActiveSizeFunction, refreshes the minimum size and then the normal angle input,
        /// sets the container visibility, applies beam rules, and finally pushes a valid minimum
        /// size into the limits of other size inputs.
        /// </summary>
        private void UpdateCurvatureSizeFunctionValues()
        {
            if (!IsCurvatureSizeFunctionInitialized)
            {
                return;
            }

            _curvatureSizingContainer.Enabled = true;

            bool curvatureSelected = false;

            // With a valid selection, a known ActiveSizeFunction and no SizeFunction in the
            // settings, the pending choice is kept and the checkbox is left as it is.
            if (Handler.IsValidMeshingSelection && ActiveSizeFunction.HasValue &&
                (Handler.CurrentMeshSettings.SizeFunction == null))
            {
                curvatureSelected = ((ActiveSizeFunction.Value == SizeFunctionType.Curvature) ||
                                     (ActiveSizeFunction.Value == SizeFunctionType.CurvatureAndProximity));
            }
            else
            {
                // Otherwise the settings' SizeFunction is used, falling back to the default for
                // the setting. For example, with SizeFunction null and a default of Curvature,
                // ActiveSizeFunction becomes Curvature, it is written back below, and the checkbox
                // is checked.
                ActiveSizeFunction =
                    Handler.CurrentMeshSettings?.SizeFunction ??
                    ((SizeFunctionType?)GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.SizeFunction));

                if ((Handler.CurrentMeshSettings != null) &&
                    (Handler.CurrentMeshSettings.SizeFunction == null))
                {
                    // The resolved function is stored in the settings so that later reads of
                    // SizeFunction find a value.
                    Handler.CurrentMeshSettings.SizeFunction = ActiveSizeFunction;
                }

                curvatureSelected = ActiveSizeFunction.HasValue &&
                                    ((ActiveSizeFunction.Value == SizeFunctionType.Curvature) ||
                                     (ActiveSizeFunction.Value == SizeFunctionType.CurvatureAndProximity));
                UpdateCurvatureSfCheckBox(ActiveSizeFunction.HasValue && curvatureSelected);
            }

            // MinimumSize
            _curvatureMinimumSize.HasConflicts = false;
            _curvatureMinimumSize.ShowDefaultWatermark = false;
            _curvatureMinimumSize.IsUserModified = false;
            // The row is hidden only when a size function is known and is Uniform.
            _curvMinimumSizeContainer.Visible = !ActiveSizeFunction.HasValue ||
                                                ActiveSizeFunction.Value != SizeFunctionType.Uniform;
            _curvatureMinimumSize.Visible = !ActiveSizeFunction.HasValue ||
                                            ActiveSizeFunction.Value != SizeFunctionType.Uniform;
            _curvatureMinimumSize.WatermarkDisplayText = Resources.TextInputDefaultWatermark;

            string settingName = AnalysisMeshSettingsParameterType.MinimumSize.ToString();

            double? value = null;
            bool hasConflicts = false;
            if (Handler.CurrentMeshSettings != null)
            {
                hasConflicts = Handler.CurrentMeshSettings.TryGetValue(settingName,
                                                                       Handler.CurrentMeshSettings.MinimumSize, out value);
            }

            // This overrides the visibility set above: the input is shown and enabled only when no
            // function is known or a curvature type is active. For example, Proximity hides and
            // disables it, and Uniform does too.
            _curvatureMinimumSize.Visible = _curvatureMinimumSize.Enabled =
                !ActiveSizeFunction.HasValue || curvatureSelected;
            _curvatureMinimumSize.Enabled = _curvatureMinimumSize.Enabled;

            // Uses the same four-state choice as growth rate, here for MinimumSize.
            if (Handler.IsValidMeshingSelection && (value == null) && (_curvatureMinimumSize.DefaultValue > 0))
            {
                _curvatureMinimumSize.IsUserModified = true;
            }
            else
            {
                _curvatureMinimumSize.ClearValue();

                if (hasConflicts)
                {
                    _curvatureMinimumSize.HasConflicts = true;
                    _curvatureMinimumSize.ConflictHint = Resources.CurvatureMinimumSizeConflictHint;

                    if (IsHoverOverSelection() && value != null)
                    {
                        _curvatureMinimumSize.DefaultValue = (double)value;
                    }
                }
                else
                {
                    if (value != null)
                    {
                        _curvatureMinimumSize.DefaultValue = (double)value;
                        _curvatureMinimumSize.IsUserModified = GetUserModifiedStatus(settingName);
                    }
                    else
                    {
                        _curvatureMinimumSize.ShowDefaultWatermark = true;
                        if (Handler.CurrentMeshSettings?.WatermarkDefaults != null &&
                            Handler.CurrentMeshSettings.WatermarkDefaults.ContainsKey(settingName))
                        {
                            _curvatureMinimumSize.WatermarkDisplayText =
                                Handler.CurrentMeshSettings.WatermarkDefaults[settingName];
                        }
                    }
                }
            }

            // NormalAngle
            _curvatureNormalAngle.HasConflicts = false;
            _curvatureNormalAngle.ShowDefaultWatermark = false;
            _curvatureNormalAngle.IsUserModified = false;
            // The control hides only for Uniform, but its container below hides for any
            // non-curvature function. So under Proximity, the row is hidden by the container.
            _curvatureNormalAngle.Visible = !ActiveSizeFunction.HasValue ||
                                            ActiveSizeFunction.Value != SizeFunctionType.Uniform;
            _curvatureNormalAngle.WatermarkDisplayText = Resources.TextInputDefaultWatermark;

            _curvNormAngleContainer.Visible = !ActiveSizeFunction.HasValue || curvatureSelected;

            settingName = AnalysisMeshSettingsParameterType.CurvatureNormalAngle.ToString();

            value = null;
            hasConflicts = false;
            if (Handler.CurrentMeshSettings != null)
            {
                hasConflicts = Handler.CurrentMeshSettings.TryGetValue(settingName,
                                                                       Handler.CurrentMeshSettings.CurvatureNormalAngle,
                                                                       out value);
            }
            // Uses the same enable rule as the minimum size input.
            _curvatureNormalAngle.Enabled = !ActiveSizeFunction.HasValue || curvatureSelected;

            // Uses the same four-state choice for CurvatureNormalAngle.
            if (Handler.IsValidMeshingSelection && (value == null) && (_curvatureNormalAngle.DefaultValue > 0))
            {
                _curvatureNormalAngle.IsUserModified = true;
            }
            else
            {
                _curvatureNormalAngle.ClearValue();

                if (hasConflicts)
                {
                    _curvatureNormalAngle.HasConflicts = true;
                    _curvatureNormalAngle.ConflictHint = Resources.CurvatureNormalAngleConflictHint;

                    if (IsHoverOverSelection() && value != null)
                    {
                        _curvatureNormalAngle.DefaultValue = (double)value;
                    }
                }
                else
                {
                    if (value != null)
                    {
                        _curvatureNormalAngle.DefaultValue = (double)value;
                        _curvatureNormalAngle.IsUserModified = GetUserModifiedStatus(settingName);
                    }
                    else
                    {
                        _curvatureNormalAngle.ShowDefaultWatermark = true;
                        if (Handler.CurrentMeshSettings?.WatermarkDefaults != null &&
                            Handler.CurrentMeshSettings.WatermarkDefaults.ContainsKey(settingName))
                        {
                            _curvatureNormalAngle.WatermarkDisplayText =
                                Handler.CurrentMeshSettings.WatermarkDefaults[settingName];
                        }
                    }
                }
            }

            // Visibility rules apply in order: sizing behavior first, then structural physics
            // hides the container, then beam rules. Each later rule can override an earlier one.
            if (IsSizingBehaviorInitialized)
            {
                _curvatureSizingContainer.Visible = IsSizeFunctionBehaviorActive();
            }
            if (AmiMeshHelper.GetPhysicsType() == PhysicsType.Structural)
            {
                _curvatureSizingContainer.Visible = false;
            }
            if (AmiMeshSettingsHelper.CheckModelHasBeamBodies(Window))
            {
                SetCurvatureVisibilityForBeam();
            }
            // Only a positive, enabled, non-conflicting minimum size updates the temporary minimum
            // size and the maximum limits of DefeatureSize and CartesianSize. For example, 0.5 on
            // an enabled input recomputes both limits, while a disabled input under Proximity
            // leaves them as they were.
            if ((_curvatureMinimumSize.Value > 0) && _curvatureMinimumSize.Enabled && !_curvatureMinimumSize.HasConflicts)
            {
                UpdateTempMinSizeValue();
                DefeatureSize.MaximumValue = GetTempMaxSizeValue(AnalysisMeshSettingsParameterType.DefeaturingSize);
                CartesianSize.MaximumValue = GetTempMaxSizeValue(AnalysisMeshSettingsParameterType.CartesianSize);

            }
        }

        /// <summary>
        /// On a beam-only model, the checkbox is hidden and DisableCurvatureSizeFunctionSettings is
        /// called. With a beam-only selection, both inputs and the checkbox are disabled but stay
        /// visible.
        /// </summary>
        private void SetCurvatureVisibilityForBeam()
        {
            if (AmiMeshSettingsHelper.IsBeamOnlyModel(Window))
            {
                _curvatureSfCheckBox.Visible = false;
                DisableCurvatureSizeFunctionSettings();
                return;
            }

            if (AmiMeshSettingsHelper.isBeamSelectOnly(this.Window.RootContext.Selection))
            {
                _curvatureNormalAngle.Enabled = false;
                _curvatureMinimumSize.Enabled = false;
                _curvatureSfCheckBox.Enabled = false;
            }
        }
        #endregion

        #region Proximity Size Function

        /// <summary>
        /// Guards the proximity module in the same way as the curvature flag.
        /// </summary>
        protected bool IsProximitySizeFunctionInitialized { get; set; } = false;

        /// <summary>
        /// Uses the same add/remove protocol as the curvature module: add false on a built module
        /// only clears the flag, and add true builds once.
        /// </summary>
        protected void InitializeProximitySizeFunctionModule(bool add)
        {
            if (!add && IsProximitySizeFunctionInitialized)
            {
                IsProximitySizeFunctionInitialized = false;
                return;
            }

            //Exits without adding if already exists
            if (IsProximitySizeFunctionInitialized || !add)
            {
                return;
            }

            // Layout: an outer container holding a spacer, the checkbox row, and an indented
            // options container. That options container holds the direction checkboxes, the
            // minimum size row, the cells-across-gap row, and the source checkboxes.
            _proximitySizingContainer = CreateItemContainer();

            IOptionGroup proximitySfToggle = CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            _proximitySfCheckBox = CreateCheckBox("Ami.SettingOptionsSFProximity", false);
            proximitySfToggle.SubItems.Add(_proximitySfCheckBox);
            _proximityOptionsContainer = CreateItemContainer();

            _proximityDirectionContainer = CreateItemContainer();
            // The direction label is added first. The checkbox row and its spacers are appended to
            // the same container further down.
            _proximityDirectionContainer.SubItems.AddRange(new IOption[]
            {
                CreateVerticalSpacer(3),
                CreateLabel(() => Resources.AmiCommonSettingsDirToCheckProximityOptionLabel)
            });
            IOptionGroup proximitityDirection = CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            _proximityDirectionInwards = CreateCheckBox("Ami.SettingOptionsProxDirectionInwards", false);
            _proximityDirectionOutwards = CreateCheckBox("Ami.SettingOptionsProxDirectionOutwards", false);
            proximitityDirection.SubItems.AddRange(new IOption[]
            {
                _proximityDirectionInwards,
                CreateHorizontalSpacer(5),
                _proximityDirectionOutwards,
            });
            _proximityDirectionContainer.SubItems.AddRange(new IOption[]
            {
                CreateVerticalSpacer(3),
                CreateIndentedContainer(proximitityDirection),
                CreateVerticalSpacer(3)
            });

            IOptionGroup proximitySizingBody = CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            _proximityMinimumSize = CreateTextInputWithDefault(proximitySizingBody.SubItems, OptionValueType.Length,
                                                               () => Resources.AmiCommonSettingsMinSizeOptionLabel,
                                                               Handler, ProximityMinimumSizeId);
            _proximityMinimumSize.ShowDefaultWatermark = true;
            _proximityMinimumSize.Hint = Resources.ProximityMinSizeHint;

            _numCellsAcrossGapContainer = CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            // The cells-across-gap input is an integer spin control, unlike the text inputs used
            // for the sizes.
            _numCellsAcrossGap = CreateIntegerSpinInputWithDefault(_numCellsAcrossGapContainer.SubItems, () => Resources.AmiCommonSettingsCellsAcrossGapsOptionLabel, Handler, 1, 100, NumCellsAcrossGapId);
            // Unlike the minimum size inputs, this input starts without the default watermark
            // shown.
            _numCellsAcrossGap.ShowDefaultWatermark = false;
            _numCellsAcrossGap.WatermarkDisplayText = Resources.TextInputDefaultWatermark;
            _numCellsAcrossGap.Hint = Resources.CellsAcrossGapsHint;
            _proximitySourcesContainer = CreateItemContainer();
            _proximitySourcesContainer.SubItems.AddRange(new IOption[]
            {
                CreateVerticalSpacer(3),
                CreateLabel(() => Resources.AmiCommonSettingsProximityFunctionSourcesOptionLabel)
            });
            IOptionGroup proximitySourcesType = CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            _proximitySourcesEdges = CreateCheckBox("Ami.SettingOptionsProxSourcesEdges", false);
            _proximitySourcesFaces = CreateCheckBox("Ami.SettingOptionsProxSourcesFaces", false);
            proximitySourcesType.SubItems.AddRange(new IOption[]
            {
                _proximitySourcesEdges,
                CreateHorizontalSpacer(5),
                _proximitySourcesFaces,
            });
            _proximitySourcesContainer.SubItems.AddRange(new IOption[]
            {
                CreateVerticalSpacer(3),
                CreateIndentedContainer(proximitySourcesType),
                CreateVerticalSpacer(3)
            });

            // Sets the on-screen order of the proximity options inside the indented area.
            _proximityOptionsContainer.SubItems.AddRange(new IOption[]
            {
                _proximityDirectionContainer,
                proximitySizingBody,
                _numCellsAcrossGapContainer,
                _proximitySourcesContainer
            });
            _proximitySizingContainer.SubItems.AddRange(new IOption[]
            {
                CreateVerticalSpacer(),
                proximitySfToggle,
                CreateIndentedContainer(_proximityOptionsContainer)
            });

            // Appended after anything already in SubItems, so it follows the curvature section
            // when that module was initialized first.
            SubItems.Add(_proximitySizingContainer);

            AddAlignmentGroup(new IOption[]
            {
                _proximityMinimumSize,
                _numCellsAcrossGap
            });

            // Registers the value-changed handlers for the minimum size and the gap-cell count,
            // plus one update handler. AddUnique prevents duplicates, and the flag is set last.
            ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(_proximityMinimumSize, HandleProximityMinimumSizeValueChanged));
            ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(_numCellsAcrossGap, HandleNumCellsAcrossGapValueChanged));
            ModuleUpdateHandlers.AddUnique(UpdateProximitySizeFunctionValues);
            IsProximitySizeFunctionInitialized = true;
        }
        #endregion 
    }
}
