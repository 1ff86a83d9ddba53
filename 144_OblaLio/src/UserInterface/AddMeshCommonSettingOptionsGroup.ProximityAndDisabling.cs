/*
 * Keeps the proximity size-function controls of the add-mesh settings panel in step with the
 * current mesh settings. The value-changed handlers validate a new input, write it through
 * ApplyMeshSettingsChange when it is new, conflicting or different, and then always call
 * UpdateProximitySizeFunctionValues, which rebuilds enabled, visible, default, watermark and
 * conflict state from Handler.CurrentMeshSettings. Further option modules (decomposition,
 * Cartesian grid spacing, block material, improve association) are built on request, each tracked
 * by its own initialized flag, and register update and value-changed handlers with the panel. The
 * disable helpers switch off groups of controls, skipping any module whose flag is not set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.Collections;
using System.Windows;

namespace OblaLio.UserInterface
{
    internal partial class AddMeshCommonSettingOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region Proximity Settings


        /// <summary>
        /// Runs when the proximity minimum size input changes. The value is validated against the
        /// other current values, then written only if the settings hold no value, hold a
        /// conflicting one, or hold one that differs beyond the Accuracy.EqualLengths tolerance.
        /// The panel is refreshed in every case.
        /// </summary>
        private void HandleProximityMinimumSizeValueChanged()
        {
            AmiMeshInputsValidationHelper.ValidatePropertyValueChange(AnalysisMeshSettingsParameterType.ProximityMinimumSize, GetCurrentValuesForValidation(AnalysisMeshSettingsParameterType.ProximityMinimumSize), _proximityMinimumSize.Value);

            // Stays null when there are no current mesh settings, so the change below is then
            // always applied and the conflict branch is not reached.
            double? currentMinSize = null;

            bool currentMinSizeHasConflict = false;
            // The boolean result of TryGetValue is used as the conflict flag for this property,
            // and the out value carries the stored size, which may be null.
            if (Handler.CurrentMeshSettings != null)
                currentMinSizeHasConflict = Handler.CurrentMeshSettings.TryGetValue(AnalysisMeshValidationSettings.GetPropertyName(() => Handler.CurrentMeshSettings.ProximityMinimumSize), Handler.CurrentMeshSettings.ProximityMinimumSize, out currentMinSize);

            // If current mesh settings does not have a value, or has conflict, or the value is different user input
            if ((!currentMinSize.HasValue || currentMinSizeHasConflict || !Accuracy.EqualLengths(_proximityMinimumSize.Value, currentMinSize.Value)))
            {
                // The value is handed over as text through Convert.ToString, together with the
                // selection it should apply to.
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.ProximityMinimumSize, Convert.ToString(_proximityMinimumSize.Value), ResolveSelectionForSettingsChange());
                // Once the user's value has been written, the conflict entry for this property is
                // dropped so the refresh below no longer marks the field. Example: two bodies with
                // minimum sizes of 1 and 2 are in conflict; entering 1.5 writes 1.5 and removes
                // the conflict.
                if (currentMinSizeHasConflict)
                    Handler.CurrentMeshSettings.Conflicts.Remove(AnalysisMeshValidationSettings.GetPropertyName(() => Handler.CurrentMeshSettings.ProximityMinimumSize));
            }
            // Called even when nothing was written, so the field's display is always reset from
            // the settings.
            UpdateProximitySizeFunctionValues();
        }

        /// <summary>
        /// Same flow as the minimum size handler, for the integer cells-across-gap count; here the
        /// input and the stored value are compared exactly rather than within a length tolerance.
        /// </summary>
        private void HandleNumCellsAcrossGapValueChanged()
        {
            AmiMeshInputsValidationHelper.ValidatePropertyValueChange(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap, GetCurrentValuesForValidation(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap), _numCellsAcrossGap.GetIntegerValue());
            uint? currentNumberOfCellsAcrossGap = null;

            bool currentNumberOfCellsAcrossGapHasConflict = false;
            if (Handler.CurrentMeshSettings != null)
                currentNumberOfCellsAcrossGapHasConflict = Handler.CurrentMeshSettings.TryGetValue(AnalysisMeshValidationSettings.GetPropertyName(() => Handler.CurrentMeshSettings.NumberOfCellsAcrossGap), Handler.CurrentMeshSettings.NumberOfCellsAcrossGap, out currentNumberOfCellsAcrossGap);

            // If current mesh settings does not have gap, or has conflict, or the value is different user input
            if ((!currentNumberOfCellsAcrossGap.HasValue || currentNumberOfCellsAcrossGapHasConflict
                || _numCellsAcrossGap.GetIntegerValue() != currentNumberOfCellsAcrossGap.Value))
            {
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap, Convert.ToString(_numCellsAcrossGap.GetIntegerValue()), ResolveSelectionForSettingsChange());
                if (currentNumberOfCellsAcrossGapHasConflict)
                    Handler.CurrentMeshSettings.Conflicts.Remove(AnalysisMeshValidationSettings.GetPropertyName(() => Handler.CurrentMeshSettings.NumberOfCellsAcrossGap));
            }
            UpdateProximitySizeFunctionValues();
        }

        /// <summary>
        /// Rebuilds the whole proximity section from Handler.CurrentMeshSettings. It first settles
        /// the active size function, which decides whether proximity sizing is in use. It then
        /// updates the check boxes and, for both the minimum size and cells-across-gap fields, the
        /// value, default, watermark, conflict and user-modified state. Last come the beam
        /// overrides and the maximum limits derived from the minimum size.
        /// </summary>
        private void UpdateProximitySizeFunctionValues()
        {
            // The controls exist only after the proximity module has been built, so nothing is
            // touched before that.
            if (!IsProximitySizeFunctionInitialized)
                return;

            var physicsType = AmiMeshHelper.GetPhysicsType();
            // The container starts enabled and is hidden for magnetic physics. Later steps may
            // still hide or disable it.
            _proximitySizingContainer.Enabled = true;
            _proximitySizingContainer.Visible = (AmiMeshHelper.GetPhysicsType() != PhysicsType.Magnetic);
            var sizeToUse = false;
            // With a valid selection whose settings carry no size function, the previously active
            // size function is kept and only tested. Otherwise the active function is reloaded
            // from the settings or the part default, and written back into settings that lack one.
            if (Handler.IsValidMeshingSelection && ActiveSizeFunction.HasValue && Handler.CurrentMeshSettings.SizeFunction == null)
            {
                // Proximity sizing is in use only for CurvatureAndProximity or ProximityOnly.
                sizeToUse = ActiveSizeFunction.Value == SizeFunctionType.CurvatureAndProximity || ActiveSizeFunction.Value == SizeFunctionType.ProximityOnly;
            }
            else
            {
                var currentPartSizeFunctionDefault = (SizeFunctionType?)(GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.SizeFunction));
                ActiveSizeFunction = (Handler.CurrentMeshSettings != null && Handler.CurrentMeshSettings.SizeFunction != null) ? Handler.CurrentMeshSettings.SizeFunction : currentPartSizeFunctionDefault;
                if (Handler.CurrentMeshSettings != null && Handler.CurrentMeshSettings.SizeFunction == null)
                    Handler.CurrentMeshSettings.SizeFunction = ActiveSizeFunction;
                sizeToUse = ActiveSizeFunction.HasValue && (ActiveSizeFunction.Value == SizeFunctionType.CurvatureAndProximity || ActiveSizeFunction.Value == SizeFunctionType.ProximityOnly);
            }
            UpdateProximitySfCheckBox(ActiveSizeFunction.HasValue && sizeToUse);
            // With no active size function, the proximity options stay enabled and visible.
            // Otherwise they do so only while proximity sizing is in use; CurvatureOnly, for
            // example, gives false and hides them.
            _proximityOptionsContainer.Enabled = !ActiveSizeFunction.HasValue || sizeToUse;

            _proximityOptionsContainer.Visible = !ActiveSizeFunction.HasValue || sizeToUse;
            // Stays null without current settings. Otherwise it takes the stored direction, or the
            // default for the setting when none is stored.
            int? currentPartProximityDirectionDefault = null;
            if (Handler.CurrentMeshSettings != null)
                currentPartProximityDirectionDefault = Handler.CurrentMeshSettings.ProximityDirection != null ? (int?)Handler.CurrentMeshSettings.ProximityDirection : GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.ProximityDirection);
            UpdateProximityDirectionCheckBoxes(ActiveSizeFunction.HasValue && sizeToUse, currentPartProximityDirectionDefault);
            // The direction controls are hidden for electromagnetic physics whatever the size
            // function.
            _proximityDirectionContainer.Visible = physicsType != PhysicsType.Electromagnetic;

            // Display flags are reset before being set again from the settings below, so conflict,
            // watermark or user-modified state from an earlier selection does not carry over.
            _proximityMinimumSize.HasConflicts = false;
            _proximityMinimumSize.ShowDefaultWatermark = false;
            _proximityMinimumSize.IsUserModified = false;
            // Hidden only when CurvatureOnly is active; with no active function it stays visible.
            _proximityMinimumSize.Visible = !ActiveSizeFunction.HasValue || ActiveSizeFunction.Value != SizeFunctionType.CurvatureOnly;

            _proximityMinimumSize.WatermarkDisplayText = Properties.Resources.TextInputDefaultWatermark;
            double? currentMinSize = null;
            // The enum name serves as the key for the conflict lookup, the user-modified status
            // and the watermark defaults below.
            var minimumSizeSettingKey = AnalysisMeshSettingsParameterType.ProximityMinimumSize.ToString();
            bool hasConflict = false;
            if (Handler.CurrentMeshSettings != null)
                hasConflict = Handler.CurrentMeshSettings.TryGetValue(minimumSizeSettingKey, Handler.CurrentMeshSettings.ProximityMinimumSize, out currentMinSize);
            _proximityMinimumSize.Enabled = !ActiveSizeFunction.HasValue || sizeToUse;
            // With a valid selection, no stored minimum size and a positive default already in the
            // field, the field keeps what it shows and is marked as user-modified instead of being
            // cleared.
            if (Handler.IsValidMeshingSelection && !currentMinSize.HasValue && _proximityMinimumSize.DefaultValue > 0)
            {
                _proximityMinimumSize.IsUserModified = true;
            }
            else
            {
                // Otherwise the field is emptied and filled again by precedence: a conflict first,
                // then a stored value, then the watermark.
                _proximityMinimumSize.ClearValue();

                if (hasConflict)
                {
                    _proximityMinimumSize.HasConflicts = true;
                    _proximityMinimumSize.ConflictHint = Properties.Resources.ProximityMinimumSizeConflictHint;
                    // The conflicting value is shown as the default only while hovering over the
                    // selection and only if a value came back.
                    if (IsHoverOverSelection() && currentMinSize.HasValue)
                        _proximityMinimumSize.DefaultValue = currentMinSize.Value;
                }
                else if (currentMinSize.HasValue)
                {
                    _proximityMinimumSize.DefaultValue = currentMinSize.Value;
                    // A stored value is shown as the default, with its user-modified state looked
                    // up by the setting key.
                    _proximityMinimumSize.IsUserModified = GetUserModifiedStatus(minimumSizeSettingKey);
                }
                else
                {
                    // With no value, the watermark is shown, using the generic default text unless
                    // the settings supply a watermark for this key.
                    _proximityMinimumSize.ShowDefaultWatermark = true;
                    if (Handler.CurrentMeshSettings != null && Handler.CurrentMeshSettings.WatermarkDefaults != null && Handler.CurrentMeshSettings.WatermarkDefaults.ContainsKey(minimumSizeSettingKey))
                        _proximityMinimumSize.WatermarkDisplayText = Handler.CurrentMeshSettings.WatermarkDefaults[minimumSizeSettingKey];
                }
            }

            // The source check boxes are refreshed when the selection is not valid, when no size
            // function is active, or when the settings hold explicit sources.
            if (!Handler.IsValidMeshingSelection || !ActiveSizeFunction.HasValue || Handler.CurrentMeshSettings.ProximitySizeFunctionSources != null)
            {
                int? currentPartProximitySizeFunctionDefault = null;
                if (Handler.CurrentMeshSettings != null)
                    currentPartProximitySizeFunctionDefault = (Handler.CurrentMeshSettings.ProximitySizeFunctionSources) != null ? (int?)Handler.CurrentMeshSettings.ProximitySizeFunctionSources : GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources);
                UpdateProximitySourcesCheckBoxes(ActiveSizeFunction.HasValue && sizeToUse, currentPartProximitySizeFunctionDefault);
            }

            // HPC meshing always shows cells-across-gap; other meshing types hide it for
            // electromagnetic physics.
            if (Handler.MeshingType == MeshingType.HPC)
            {
                _numCellsAcrossGapContainer.Visible = true;
            }
            else
                _numCellsAcrossGapContainer.Visible = physicsType != PhysicsType.Electromagnetic;

            // Same reset and precedence as for the minimum size, except that no conflict hint is
            // set and a stored count is shown only while its container is visible; otherwise the
            // watermark branch runs.
            _numCellsAcrossGap.HasConflicts = false;
            _numCellsAcrossGap.ShowDefaultWatermark = false;
            _numCellsAcrossGap.IsUserModified = false;
            _numCellsAcrossGap.WatermarkDisplayText = Properties.Resources.TextInputDefaultWatermark;
            _numCellsAcrossGap.Visible = !ActiveSizeFunction.HasValue || ActiveSizeFunction.Value != SizeFunctionType.CurvatureOnly;

            uint? currentNumberofCellsAcrossGap = null;
            var numberOfCellsAcrossGapSettingKey = AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap.ToString();
            hasConflict = false;
            if (Handler.CurrentMeshSettings != null)
                hasConflict = Handler.CurrentMeshSettings.TryGetValue(numberOfCellsAcrossGapSettingKey, Handler.CurrentMeshSettings.NumberOfCellsAcrossGap, out currentNumberofCellsAcrossGap);
            _numCellsAcrossGap.Enabled = !ActiveSizeFunction.HasValue || sizeToUse;
            if (Handler.IsValidMeshingSelection && !currentNumberofCellsAcrossGap.HasValue && _numCellsAcrossGap.DefaultValue > 0)
            {
                _numCellsAcrossGap.IsUserModified = true;
            }
            else
            {
                _numCellsAcrossGap.ClearValue();

                if (hasConflict)
                {
                    _numCellsAcrossGap.HasConflicts = true;
                    if (IsHoverOverSelection() && currentNumberofCellsAcrossGap != null)
                        _numCellsAcrossGap.DefaultValue = (double)currentNumberofCellsAcrossGap;
                }
                else if (currentNumberofCellsAcrossGap != null && _numCellsAcrossGapContainer.Visible)
                {
                    _numCellsAcrossGap.DefaultValue = (double)currentNumberofCellsAcrossGap;
                    _numCellsAcrossGap.IsUserModified = GetUserModifiedStatus(numberOfCellsAcrossGapSettingKey);
                }
                else
                {
                    _numCellsAcrossGap.ShowDefaultWatermark = true;
                    if (Handler.CurrentMeshSettings != null && Handler.CurrentMeshSettings.WatermarkDefaults != null && Handler.CurrentMeshSettings.WatermarkDefaults.ContainsKey(numberOfCellsAcrossGapSettingKey))
                        _numCellsAcrossGap.WatermarkDisplayText = Handler.CurrentMeshSettings.WatermarkDefaults[numberOfCellsAcrossGapSettingKey];
                }
            }

            // Once sizing behavior is built, its state replaces the visibility set at the start of
            // this method.
            if (IsSizingBehaviorInitialized)
                _proximitySizingContainer.Visible = IsSizeFunctionBehaviorActive();

            // Beam bodies in the model can disable or hide what was just enabled.
            if (AmiMeshSettingsHelper.CheckModelHasBeamBodies(Window))
            {
                SetProximityVisibilityForBeam();
            }
            // Only a positive, enabled, conflict-free minimum size feeds the temporary minimum,
            // from which the maximum allowed defeature and Cartesian sizes are then taken.
            if (_proximityMinimumSize.Value > 0.0 && _proximityMinimumSize.Enabled && !_proximityMinimumSize.HasConflicts)
            {
                UpdateTempMinSizeValue();
                DefeatureSize.MaximumValue = GetTempMaxSizeValue(AnalysisMeshSettingsParameterType.DefeatureToleranceCoefficxient);
                CartesianSize.MaximumValue = GetTempMaxSizeValue(AnalysisMeshSettingsParameterType.PreferredCartesianElementSize);
            }

        }

        /// <summary>
        /// For a beam-only model the whole proximity section is disabled and hidden. If only beams
        /// are selected, the controls are disabled but left visible.
        /// </summary>
        private void SetProximityVisibilityForBeam()
        {

            if (AmiMeshSettingsHelper.IsBeamOnlyModel(Window))
            {
                DisableProximitySizeFunctionSettings();
                return;
            }

            if (AmiMeshSettingsHelper.isBeamSelectOnly(Window.RootContext.Selection))
            {
                _proximitySfCheckBox.Enabled = false;
                _proximityMinimumSize.Enabled = false;
                _numCellsAcrossGap.Enabled = false;
                _proximitySizingContainer.Enabled = false;
            }
        }
        #endregion Proximity Settings

        #region New Decomposition Option

        private bool IsNewDecompositionInitialized { get; set; }

        /// <summary>
        /// Calling with add false only clears the flag, so a later call with add true builds the
        /// controls again; a repeated add true while built does nothing.
        /// </summary>
        protected void InitializeNewDecompositionModule(bool add)
        {
            if (!add && IsNewDecompositionInitialized)
            {
                IsNewDecompositionInitialized = false;
                return;
            }

            if (IsNewDecompositionInitialized || !add)
                return;

            // The list starts with None only when this condition fails. Position 0 is therefore
            // Standard in the first list and None in the second, and every later entry shifts by
            // one between them.
            if (!IncubatorOptions.MelmedexAutoMeshing && !LegacyBehavior.IsLegacy(1.322))
            {
                decompositionValues = new List<string>
                        {
                            Properties.Resources.MeshingAddMeshToolOptionDecompositionStandard,
                            Properties.Resources.MeshingAddMeshToolOptionDecompositionAggressive,
                            Properties.Resources.MeshingAddMeshToolOptionDecompositionFree,
                            Properties.Resources.MeshingAddMeshToolOptionDecompositionBoundingBox,
                            Properties.Resources.MeshingAddMeshToolOptionDecompositionCartesian,
                            Properties.Resources.MeshingAddMeshToolOptionDecompositionThinSweep,
                            Properties.Resources.MeshingAddMeshToolOptionDecompositionLoad,
                        };
            }
            else
            {
                decompositionValues = new List<string>
                        {
                            Properties.Resources.MeshingAddMeshToolOptionDecompositionNone,
                            Properties.Resources.MeshingAddMeshToolOptionDecompositionStandard,
                            Properties.Resources.MeshingAddMeshToolOptionDecompositionAggressive,
                            Properties.Resources.MeshingAddMeshToolOptionDecompositionFree,
                            Properties.Resources.MeshingAddMeshToolOptionDecompositionBoundingBox,
                            Properties.Resources.MeshingAddMeshToolOptionDecompositionCartesian,
                            Properties.Resources.MeshingAddMeshToolOptionDecompositionThinSweep,
                            Properties.Resources.MeshingAddMeshToolOptionDecompositionLoad,
                        };
            }
            var _decompContainer = CreateItemContainer(OptionGroupOrientation.Horizontal);
            // The combo is created with the list chosen above and placed in its own horizontal
            // container.
            DecompositionCombo = CreateComboInput(_decompContainer.SubItems, () => Properties.Resources.BlockingDecompositionOptionLabel, decompositionValues, Handler, DecompositionSizeId, 0);
            foreach (string item in decompositionValues)
                DecompositionCombo.SetItems(decompositionValues, item);
            DecompositionCombo.Hint = Properties.Resources.BlockingTypeHint;
            SubItems.Add(_decompContainer);

            ILabelOption spacePadHere2 = CreateVerticalSpacer(10);
            SubItems.Add(spacePadHere2);
            // Both update handlers are registered here, so refreshing this module also refreshes
            // the element shape values.
            ModuleUpdateHandlers.AddUnique(UpdateNewDecompositionValues);

            ModuleUpdateHandlers.AddUnique(UpdateElementShapeValues);

            // Assigning through the indexer replaces any handler stored earlier for this combo.
            ModuleValueChangedHandlers[DecompositionCombo] = DecompositionValueChanged;
            // The combo is read-only in enhanced properties mode.
            DecompositionCombo.Enabled = !IsFromEnhancedProperties();


            // The journal action is looked up by name. It is created, wired to
            // loadBlockingAction_Execute and added only when no action with that name exists yet.
            loadBlockingAction = JournalManager.Instance.JournalActionManager.FindName(@"LoadBlockingAction") as JournalExecutableAction;
            if (loadBlockingAction == null)
            {
                loadBlockingAction = new JournalExecutableAction("LoadBlockingAction", false);
                loadBlockingAction.Execute += new JournalActionEventHandler(loadBlockingAction_Execute);
                JournalManager.Instance.JournalActionManager.Add(loadBlockingAction);
            }
            IsNewDecompositionInitialized = true;
        }

        #endregion New Decomposition Option

        #region Cartesian Grid Spacing Option

        private bool IsGridSpacingInitialized { get; set; }
        /// <summary>
        /// With add false the flag is cleared when set; any call with add true builds the combo and
        /// registers its handlers.
        /// </summary>
        protected void InitializeCartesianGridSpacingModule(bool add)
        {
            if (!add && IsGridSpacingInitialized)
            {
                IsGridSpacingInitialized = false;
                return;
            }

            if (!add)
                return;

            IOptionGroup gridSpacingContainer = CreateItemContainer(OptionGroupOrientation.Horizontal);
            // Offers the values from CartesiaonGridSpacingValues under the grid spacing label.
            GridSpacingCombo = CreateComboInput(gridSpacingContainer.SubItems, () => Properties.Resources.BlockingCartesianGridSpacingLabel, CartesiaonGridSpacingValues, Handler, CartesianGridSpacingId, 0);

            GridSpacingCombo.Hint = Properties.Resources.BlockingTypeHint;
            SubItems.Add(gridSpacingContainer);

            ModuleUpdateHandlers.AddUnique(UpdateCartesianGridSpacingValues);

            ModuleValueChangedHandlers[GridSpacingCombo] = CartesianGridSpacingValueChanged;
            GridSpacingCombo.Enabled = !IsFromEnhancedProperties();
            IsGridSpacingInitialized = true;
        }
        #endregion Cartesian Grid Spacing Option

        #region Blocking Material Option

        private bool IsBlockMaterialOptionInitialized { get; set; }

        /// <summary>
        /// Same pattern as the other modules, offering two choices: inherit the block material from
        /// the body or from the component.
        /// </summary>
        protected void InitializeBlockMaterialOptionModule(bool add)
        {
            if (!add && IsBlockMaterialOptionInitialized)
            {
                IsBlockMaterialOptionInitialized = false;
                return;
            }

            if (!add)
                return;

            var blockMaterialOpts = new[]
            {
                Properties.Resources.AmiAddToolInheritFromBody,
                Properties.Resources.AmiAddToolInheritFromComponent
            };
            IOptionGroup blockMaterialOptionContainer = CreateItemContainer(OptionGroupOrientation.Horizontal);
            BlockMaterialOptionCombo = CreateComboInput(blockMaterialOptionContainer.SubItems, () => Properties.Resources.AmiAddToolBlockMaterialLabel,
                                                        blockMaterialOpts, Handler, BlockMaterialOptionId, 0);
            BlockMaterialOptionCombo.Hint = Properties.Resources.AmiAddToolBlockMaterialHint;
            SubItems.Add(blockMaterialOptionContainer);

            ModuleUpdateHandlers.AddUnique(UpdateBlockMaterialOptionValues);
            ModuleValueChangedHandlers[BlockMaterialOptionCombo] = BlockMaterialOptionValueChanged;
            BlockMaterialOptionCombo.Enabled = !IsFromEnhancedProperties();
            IsBlockMaterialOptionInitialized = true;
        }

        #endregion Blocking Material Option

        #region ImproveAssociation
        protected bool IsImproveAssociationInitialized
        {
            get;
            set;
        }

        /// <summary>
        /// Builds the improve association check box once; add false only clears the flag.
        /// </summary>
        protected void InitializeImproveAssociationModule(bool add)
        {
            if (!add && IsImproveAssociationInitialized)
            {
                IsImproveAssociationInitialized = false;
                return;
            }

            if (IsImproveAssociationInitialized || !add)
                return;

            var improveAssociationContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
            // The check box is bound to the UI command with this name, and
            // UpdateImproveAssociationValues finds the same command by that name.
            ImproveAssociationCheckBox = CreateCheckBox("Ami.SettingOptionsImproveAssociation");
            improveAssociationContainer.SubItems.AddRange(new IOption[] { ImproveAssociationCheckBox });
            SubItems.Add(improveAssociationContainer);

            ModuleValueChangedHandlers.AddUnique(
                new KeyValuePair<object, ModuleValueChangedHandler>(
                ImproveAssociationCheckBox,
                HandleImproveAssociationValueChanged));

            ModuleUpdateHandlers.AddUnique(UpdateImproveAssociationValues);
            IsImproveAssociationInitialized = true;

        }

        private void HandleImproveAssociationValueChanged()
        {
            UpdateImproveAssociationValues();
        }

        /// <summary>
        /// The command is first reset to hidden, disabled and unchecked. It is shown, enabled and
        /// checked from the settings only while the active blocking decomposition is Load.
        /// </summary>
        private void UpdateImproveAssociationValues()
        {
            if (!IsImproveAssociationInitialized)
                return;
            var command = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsImproveAssociation");
            if (command == null)
                return;
            command.Enabled = false;
            command.Visible = false;
            command.Checked = false;

            bool? currentImprove = null;
            // The result of TryGetValue is not used here; only the out value decides the check
            // state.
            if (Handler.CurrentMeshSettings != null)
                Handler.CurrentMeshSettings.TryGetValue(AnalysisMeshValidationSettings.GetPropertyName(() => Handler.CurrentMeshSettings.ImproveAssociation), Handler.CurrentMeshSettings.ImproveAssociation, out currentImprove);
            if (ActiveBlockingDecomposition.HasValue && ActiveBlockingDecomposition.Value == BlockingDecompositionType.Load)
            {
                command.Visible = command.Enabled = true;
                // A null value, such as when there are no current settings, leaves the box
                // unchecked.
                command.Checked = currentImprove != null && (bool)currentImprove;
            }
        }
        #endregion

        #region IGeometryOptionsModule

        /// <summary>
        /// Disables element shape, element order and all sizing groups; each group helper skips
        /// modules that are not built.
        /// </summary>
        public virtual void DisableAllSettings()
        {
            DisableElementShapeSettings();
            DisableElementOrderSettings();
            DisableAllSizingSettings();
        }

        /// <summary>
        /// Covers every sizing group, from sizing behavior down to the proximity size function; an
        /// unbuilt module is left untouched.
        /// </summary>
        public void DisableAllSizingSettings()
        {
            DisableSizingBehaviorSettings();
            DisableElementSizeSettings();
            DisableGrowthRateSettings();
            DisableCurvatureSizeFunctionSettings();
            DisableProximitySizeFunctionSettings();
        }

        /// <summary>
        /// Also hides the growth rate container, which DisableGrowthRateSettings alone leaves
        /// visible.
        /// </summary>
        protected void DisableAndHideGrowthRateSettings()
        {
            DisableGrowthRateSettings();
            if (IsGrowthRateInitialized)
                _growthRateContainer.Visible = false;
        }

        private void DisableElementShapeSettings()
        {
            if (!IsElementShapeInitialized)
                return;

            _shapeContainer.Enabled = false;
        }

        private void DisableElementOrderSettings()
        {
            if (!IsElementOrderInitialized)
                return;

            _elementOrderContainer.Enabled = false;
        }

        private void DisableSizingBehaviorSettings()
        {
            if (!IsSizingBehaviorInitialized)
                return;

            _sizingBehaviorButtonMenu.Enabled = false;
        }

        private void DisableElementSizeSettings()
        {
            if (!IsElementSizeInitialized)
                return;

            _elementSize.Enabled = false;
            _elementSizeContainer.Enabled = false;
        }

        private void DisableGrowthRateSettings()
        {
            if (!IsGrowthRateInitialized)
                return;

            _growthRate.Enabled = false;
            _growthRateContainer.Enabled = false;
        }

        /// <summary>
        /// The check box and container stay visible but disabled, while the minimum size and normal
        /// angle fields are hidden as well.
        /// </summary>
        private void DisableCurvatureSizeFunctionSettings()
        {
            if (!IsCurvatureSizeFunctionInitialized)
                return;

            _curvatureSfCheckBox.Enabled = false;
            _curvatureMinimumSize.Enabled = false;
            _curvatureMinimumSize.Visible = false;
            _curvatureNormalAngle.Enabled = false;
            _curvatureNormalAngle.Visible = false;
            _curvatureSizingContainer.Enabled = false;
        }

        /// <summary>
        /// Unlike the curvature helper, this one hides the whole proximity container, not just
        /// single fields.
        /// </summary>
        private void DisableProximitySizeFunctionSettings()
        {
            if (!IsProximitySizeFunctionInitialized)
                return;

            _proximitySfCheckBox.Enabled = false;
            _proximityMinimumSize.Enabled = false;
            _numCellsAcrossGap.Enabled = false;
            _proximitySizingContainer.Enabled = false;
            _proximitySizingContainer.Visible = false;
        }

        #endregion IGeometryOptionsModule

        protected override string HeaderText
        {
            get { return Properties.Resources.AmiAddToolGeneralOptionsTitle; }
        }

        protected override System.Drawing.Image HeaderImage
        {
            get { return Properties.ImageResources.ToolOptionsHeader16; }
        }

        /// <summary>
        /// Acts only during journal playback and only while a handler exists. It expects at least
        /// one parameter and stores the first as the external block file name.
        /// </summary>
        public void loadBlockingAction_Execute(object sender, JournalActionEventArgs e)
        {
            if (!JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            if (Handler == null)
                return;

            Handler.ExternalBlockFileName = e.Parameters[0];
        }

        /// <summary>
        /// True only when the active window has a root part with at least one analysis mesh part
        /// settings child.
        /// </summary>
        protected bool VerifyAtLeastRootPartSettingsExists()
        {
            var part = CurrentPartHelper.GetRootPart((IHostWindow)InteractionWindow.ActiveWindow);

            return part != null && part.GetChildren<IAnalysisMeshPartSettings>().Any();
        }

        /// <summary>
        /// Returns the evaluations recorded for the property in Handler.OverrideableList, or the
        /// shared empty collection when none are recorded.
        /// </summary>
        public ICollection<IEvaluation> GetSelectionForOverrideableProperty(AnalysisMeshSettingsParameterType property)
        {
            ICollection<IEvaluation> index;
            if (!Handler.OverrideableList.TryGetValue(property, out index))
            {
                return EmptyCollection<IEvaluation>.Default;
            }
            return index;
        }

        public bool IsFromEnhancedProperties()
        {
            return OptionsMode == OptionsGroupMode.EnhancedProperties;
        }

        /// <summary>
        /// Empty means there are no current settings, or that the current settings have no entry
        /// keyed by the enum name.
        /// </summary>
        protected bool IsMeshSettingEmpty(AnalysisMeshSettingsParameterType paramType)
        {
            return Handler.CurrentMeshSettings == null || !Handler.CurrentMeshSettings.GetCurrentSettings().ContainsKey(paramType.ToString());
        }

    }

}
