/*
 * Handles the commands and combo changes of the Add Mesh tool's common options panel and turns
 * each click into a mesh-setting value. Most command handlers first return early when the sender
 * is not a UICommand, the tool is inactive, checked-change handling is suppressed, or (for size
 * functions) no current settings exist. They then derive a new enum from the stored state and the
 * command's Checked flag. The value is recorded with UpdateCurrentSettingValue and/or pushed with
 * ApplyMeshSettingsChange, and the dependent controls are refreshed. The handlers share Handler,
 * _proximityDirection and _proximitySources; the helpers keep Handler's resettable and
 * overrideable lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal partial class AddMeshCommonSettingOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region Localized functions
        #region UICommands associated with Size Function
        /// <summary>
        /// Treats the curvature button as one bit of the size function and keeps the proximity bit
        /// as it is: ProximityAndCurvature unchecked becomes ProximityOnly, ProximityOnly checked
        /// becomes ProximityAndCurvature, CurvatureOnly unchecked becomes None, and None checked
        /// becomes CurvatureOnly. Any other pairing leaves the value unchanged.
        /// </summary>
        protected void AmiSettingOptionsSFCurvature_Execute(object sender, UICommandEventArgs e)
        {
            var command = sender as UICommand;
            // _disableCheckedChangedHandlers lets code set Checked states without recursing into
            // this handler. The null check on CurrentMeshSettings is needed because the next line
            // reads SizeFunction from it.
            if (command == null || !Handler.IsActive || _disableCheckedChangedHandlers || Handler.CurrentMeshSettings == null) return;

            // Falls back in two steps when no size function is stored: first the default from
            // GetDefaultValueForSetting, cast from int to the enum, then ProximityAndCurvature if
            // that default is null too.
            var currentSizeFunction = Handler.CurrentMeshSettings.SizeFunction ?? (SizeFunctionType?)(GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.SizeFunction) ?? (int)SizeFunctionType.ProximityAndCurvature);

            // A value outside the four handled cases passes through unchanged.
            switch (currentSizeFunction)
            {
                case SizeFunctionType.ProximityAndCurvature:
                    if (!command.Checked)
                        currentSizeFunction = SizeFunctionType.ProximityOnly;
                    break;
                case SizeFunctionType.ProximityOnly:
                    if (command.Checked)
                        currentSizeFunction = SizeFunctionType.ProximityAndCurvature;
                    break;
                case SizeFunctionType.CurvatureOnly:
                    if (!command.Checked)
                        currentSizeFunction = SizeFunctionType.None;
                    break;
                case SizeFunctionType.None:
                    if (command.Checked)
                        currentSizeFunction = SizeFunctionType.CurvatureOnly;
                    break;
            }

            // The enum is stored as its integer text, so the setting map holds the number rather
            // than the enum name.
            UpdateCurrentSettingValue(AnalysisMeshSettingsParameterType.SizeFunction, Convert.ToString((int)currentSizeFunction));

            // In the enhanced-properties path the value is compared with what the selection
            // already resolves to, so unchanged clicks do not issue a new settings change.
            if (IsFromEnhancedProperties())
            {
                var currentSizeFunctionValue = ResolveIntegerPropertyValue(AnalysisMeshSettingsParameterType.SizeFunction);
                // The change is applied in three cases: the selection has no single resolved
                // value, the resolved value differs from the new one, or the setting is present
                // but the current settings still hold a value different from the resolved one. For
                // example, resolved 2 with new value 2 and matching current settings skips the
                // apply.
                if (!currentSizeFunctionValue.HasValue || (int)currentSizeFunction != currentSizeFunctionValue.Value
                    || (!IsMeshSettingEmpty(AnalysisMeshSettingsParameterType.SizeFunction)
                        && Handler.CurrentMeshSettings.SizeFunction != (SizeFunctionType)currentSizeFunctionValue.Value))
                {
                    ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.SizeFunction, Convert.ToString((int)currentSizeFunction), ResolveSelectionForSettingsChange());
                }
                // Runs after the optional ApplyMeshSettingsChange so the enhanced-properties flush
                // sees any change just queued.
                ApplySettingChangesForEnhancedProperties();
            }

            //Update Selection
            UpdateCurvatureSizeFunctionValues();

            //Validate Curvature minimum size
            if (_curvatureMinimumSize.Value > 0 && _curvatureMinimumSize.Enabled && !_curvatureMinimumSize.Validate())
                Handler.IsSettingValid = false;
            // A disabled minimum-size control is never validated above, so the panel is refreshed
            // instead to redraw its state.
            if (!_curvatureMinimumSize.Enabled) Refresh();
            
            // Runs last so the HUD reflects the size function and validity computed above.
            Handler.UpdateHudPanel();
        }

        private void AmiSettingOptionsSFCurvature_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Mirror of the curvature handler for the proximity bit: ProximityAndCurvature unchecked
        /// becomes CurvatureOnly, ProximityOnly unchecked becomes None, CurvatureOnly checked
        /// becomes ProximityAndCurvature, and None checked becomes ProximityOnly.
        /// </summary>
        protected void AmiSettingOptionsSFProximity_Execute(object sender, UICommandEventArgs e)
        {
            var command = sender as UICommand;
            if (command == null || !Handler.IsActive || _disableCheckedChangedHandlers || Handler.CurrentMeshSettings == null) return;

            // Same two-step default as the curvature handler, so both buttons start from the same
            // size function when none is stored.
            var currentSizeFunction = Handler.CurrentMeshSettings.SizeFunction ?? (SizeFunctionType?)(GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.SizeFunction) ?? (int)SizeFunctionType.ProximityAndCurvature);

            // Only the state whose proximity bit disagrees with the button changes; for example,
            // CurvatureOnly with the button unchecked stays CurvatureOnly.
            switch (currentSizeFunction)
            {
                case SizeFunctionType.ProximityAndCurvature:
                    if (!command.Checked)
                        currentSizeFunction = SizeFunctionType.CurvatureOnly;
                    break;
                case SizeFunctionType.ProximityOnly:
                    if (!command.Checked)
                        currentSizeFunction = SizeFunctionType.None;
                    break;
                case SizeFunctionType.CurvatureOnly:
                    if (command.Checked)
                        currentSizeFunction = SizeFunctionType.ProximityAndCurvature;
                    break;
                case SizeFunctionType.None:
                    if (command.Checked)
                        currentSizeFunction = SizeFunctionType.ProximityOnly;
                    break;
            }

            // The value is recorded before the enhanced-properties comparison, whatever that
            // comparison decides.
            UpdateCurrentSettingValue(AnalysisMeshSettingsParameterType.SizeFunction, Convert.ToString((int)currentSizeFunction));
            
            // Uses the same three-way apply condition as the curvature handler, keyed on the same
            // SizeFunction setting.
            if (IsFromEnhancedProperties())
            {
                var currentSizeFunctionValue = ResolveIntegerPropertyValue(AnalysisMeshSettingsParameterType.SizeFunction);
                if (!currentSizeFunctionValue.HasValue || (int)currentSizeFunction != currentSizeFunctionValue.Value
                    || (!IsMeshSettingEmpty(AnalysisMeshSettingsParameterType.SizeFunction)
                        && Handler.CurrentMeshSettings.SizeFunction != (SizeFunctionType)currentSizeFunctionValue.Value))
                {
                    ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.SizeFunction, Convert.ToString((int)currentSizeFunction), ResolveSelectionForSettingsChange());
                }
                ApplySettingChangesForEnhancedProperties();
            }

            //Update Selection
            UpdateProximitySizeFunctionValues();

            //Validate Proximity minimum size
            if (_proximityMinimumSize.Value > 0 && _proximityMinimumSize.Enabled && !_proximityMinimumSize.Validate())
                Handler.IsSettingValid = false;
            // Validation failure only ever clears Handler.IsSettingValid here; nothing in this
            // handler sets it back to true.
            if (!_proximityMinimumSize.Enabled) Refresh();
            Handler.UpdateHudPanel();
        }

        private void AmiSettingOptionsSFProximity_Update(object sender, EventArgs e)
        {
        }
        #endregion
        #region UICommands associated with Proximity calculations
        /// <summary>
        /// Changes _proximityDirection from the Inwards button: Both with the button checked
        /// becomes Inwards, Inwards unchecked becomes Outwards, and Outwards checked becomes
        /// Inwards. The field keeps the last direction between clicks and is the source for the
        /// value written below.
        /// </summary>
        protected void AmiSettingOptionsProxDirectionInwards_Execute(object sender, UICommandEventArgs e)
        {
            var command = sender as UICommand;
            if (command == null || !Handler.IsActive || _disableCheckedChangedHandlers) return;

            // An unchecked click on Both, or a checked click on Inwards, leaves the direction
            // unchanged.
            switch (_proximityDirection)
            {
                case ProximityDirectionType.Both:
                    if (command.Checked)
                        _proximityDirection = ProximityDirectionType.Inwards;
                    break;
                case ProximityDirectionType.Inwards:
                    if (!command.Checked)
                        _proximityDirection = ProximityDirectionType.Outwards;
                    break;
                case ProximityDirectionType.Outwards:
                    if (command.Checked)
                        _proximityDirection = ProximityDirectionType.Inwards;
                    break;
            }

            //In Explicit, user can change setting values before generating the mesh so should track values instead of applying meshing settings directly
            if ((Handler.MeshingType == MeshingType.ExplicitMethod) && !IsFromEnhancedProperties())
            {
                // Explicit meshing without enhanced properties records the pending value in the
                // tracked settings. The apply check below still runs afterwards in every mode.
                UpdateCurrentSettingValue(AnalysisMeshSettingsParameterType.ProximityDirectionState, Convert.ToString((int)_proximityDirection));
            }

            // The resolved value is read after the tracking update, so it reflects what the
            // selection holds now.
            var currentProximityDirection = ResolveIntegerPropertyValue(AnalysisMeshSettingsParameterType.ProximityDirectionState);
            // OverrideConflictMode forces the change even when the resolved value already matches,
            // so the override is written out again for the current selection.
            if (!currentProximityDirection.HasValue || Handler.OverrideConflictMode || (int)_proximityDirection != currentProximityDirection.Value)
            {
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.ProximityDirectionState, Convert.ToString((int)_proximityDirection), ResolveSelectionForSettingsChange());
            }
            // Called on every pass through this handler, whether or not a change was applied
            // above.
            ApplySettingChangesForEnhancedProperties();
            
            //Update Selection
            UpdateProximitySizeFunctionValues();
        }

        private void AmiSettingOptionsProxDirectionInwards_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Changes _proximityDirection from the Outwards button: Both unchecked becomes Outwards,
        /// and a checked click on Inwards or on Outwards becomes Both.
        /// </summary>
        protected void AmiSettingOptionsProxDirectionOutwards_Execute(object sender, UICommandEventArgs e)
        {
            var command = sender as UICommand;
            if (command == null || !Handler.IsActive || _disableCheckedChangedHandlers) return;

            // Both with the button checked, and Inwards or Outwards with it unchecked, keep the
            // current direction.
            switch (_proximityDirection)
            {
                case ProximityDirectionType.Both:
                    if (!command.Checked)
                        _proximityDirection = ProximityDirectionType.Outwards;
                    break;
                case ProximityDirectionType.Inwards:
                    if (command.Checked)
                        _proximityDirection = ProximityDirectionType.Both;
                    break;
                case ProximityDirectionType.Outwards:
                    if (command.Checked)
                        _proximityDirection = ProximityDirectionType.Both;
                    break;
            }

            //In Explicit, user can change setting values before generating the mesh so should track values instead of applying meshing settings directly
            if ((Handler.MeshingType == MeshingType.ExplicitMethod) && !IsFromEnhancedProperties())
            {
                UpdateCurrentSettingValue(AnalysisMeshSettingsParameterType.ProximityDirectionState, Convert.ToString((int)_proximityDirection));
            }

            var currentProximityDirection = ResolveIntegerPropertyValue(AnalysisMeshSettingsParameterType.ProximityDirectionState);
            // Same apply rule as the Inwards handler: apply when there is no resolved value, in
            // override-conflict mode, or when the integer differs.
            if (!currentProximityDirection.HasValue || Handler.OverrideConflictMode || (int)_proximityDirection != currentProximityDirection.Value)
            {
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.ProximityDirectionState, Convert.ToString((int)_proximityDirection), ResolveSelectionForSettingsChange());
            }
            ApplySettingChangesForEnhancedProperties();
            
            //Update Selection
            UpdateProximitySizeFunctionValues();
        }

        private void AmiSettingOptionsProxDirectionOutwards_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Changes _proximitySources from the Edges button: FacesAndEdges checked becomes
        /// EdgesOnly, EdgesOnly unchecked becomes FacesOnly, and FacesOnly checked becomes
        /// EdgesOnly. After applying, it refreshes the proximity controls and re-checks the minimum
        /// size.
        /// </summary>
        protected void AmiSettingOptionsProxSourcesEdges_Execute(object sender, UICommandEventArgs e)
        {
            var command = sender as UICommand;
            if (command == null || !Handler.IsActive || _disableCheckedChangedHandlers) return;

            // Any combination not listed above, such as FacesOnly with the button unchecked, keeps
            // the current sources.
            switch (_proximitySources)
            {
                case ProximitySizeFunctionSourcesType.FacesAndEdges:
                    if (command.Checked)
                        _proximitySources = ProximitySizeFunctionSourcesType.EdgesOnly;
                    break;
                case ProximitySizeFunctionSourcesType.EdgesOnly:
                    if (!command.Checked)
                        _proximitySources = ProximitySizeFunctionSourcesType.FacesOnly;
                    break;
                case ProximitySizeFunctionSourcesType.FacesOnly:
                    if (command.Checked)
                        _proximitySources = ProximitySizeFunctionSourcesType.EdgesOnly;
                    break;
            }

            //In Explicit, user can change setting values before generating the mesh so should track values instead of applying meshing settings directly
            if ((Handler.MeshingType == MeshingType.ExplicitMethod) && !IsFromEnhancedProperties())
            {
                UpdateCurrentSettingValue(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources, Convert.ToString((int)_proximitySources));
            }

            var currentProximitySources = ResolveIntegerPropertyValue(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources);
            // Besides the missing, override and differing cases, this handler also applies when
            // the setting is present but CurrentMeshSettings disagrees with the resolved value. In
            // that case the non-null check on CurrentMeshSettings is needed, since the guard above
            // does not test it.
            if (!currentProximitySources.HasValue || Handler.OverrideConflictMode || (int)_proximitySources != currentProximitySources.Value
                || (!IsMeshSettingEmpty(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources)
                        && Handler.CurrentMeshSettings.ProximitySizeFunctionSources != (ProximitySizeFunctionSourcesType)currentProximitySources.Value))
            {
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources, Convert.ToString((int)_proximitySources), ResolveSelectionForSettingsChange());
            }
            ApplySettingChangesForEnhancedProperties();

            //Update Selection
            UpdateProximitySizeFunctionValues();

            //Validate Proximity minimum size
            if (_proximityMinimumSize.Enabled && _proximityMinimumSize.Value > 0 && !_proximityMinimumSize.Validate())
                Handler.IsSettingValid = false;
        }

        protected void AmiSettingOptionsProxSourcesEdges_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Changes _proximitySources from the Faces button: FacesAndEdges unchecked becomes
        /// FacesOnly, and a checked click on EdgesOnly or FacesOnly becomes FacesAndEdges.
        /// </summary>
        protected void AmiSettingOptionsProxSourcesFaces_Execute(object sender, UICommandEventArgs e)
        {
            var command = sender as UICommand;
            if (command == null || !Handler.IsActive || _disableCheckedChangedHandlers) return;

            // States and Checked values that are not listed keep the current sources.
            switch (_proximitySources)
            {
                case ProximitySizeFunctionSourcesType.FacesAndEdges:
                    if (!command.Checked)
                        _proximitySources = ProximitySizeFunctionSourcesType.FacesOnly;
                    break;
                case ProximitySizeFunctionSourcesType.EdgesOnly:
                    if (command.Checked)
                        _proximitySources = ProximitySizeFunctionSourcesType.FacesAndEdges;
                    break;
                case ProximitySizeFunctionSourcesType.FacesOnly:
                    if (command.Checked)
                        _proximitySources = ProximitySizeFunctionSourcesType.FacesAndEdges;
                    break;
            }

            //In Explicit, user can change setting values before generating the mesh so should track values instead of applying meshing settings directly
            if ((Handler.MeshingType == MeshingType.ExplicitMethod) && !IsFromEnhancedProperties())
            {
                UpdateCurrentSettingValue(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources, Convert.ToString((int)_proximitySources));
            }

            var currentProximitySources = ResolveIntegerPropertyValue(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources);
            // Applies when there is no resolved value, in override-conflict mode, or when the
            // integer differs from the resolved one.
            if (!currentProximitySources.HasValue || Handler.OverrideConflictMode || (int)_proximitySources != currentProximitySources.Value)
            {
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources, Convert.ToString((int)_proximitySources), ResolveSelectionForSettingsChange());
            }
            ApplySettingChangesForEnhancedProperties();

            //Update Selection
            UpdateProximitySizeFunctionValues();

            //Validate Proximity minimum size
            if (_proximityMinimumSize.Enabled && _proximityMinimumSize.Value > 0 && !_proximityMinimumSize.Validate())
                Handler.IsSettingValid = false;
        }

        protected void AmiSettingOptionsProxSourcesFaces_Update(object sender, EventArgs e)
        {
        }
        #endregion
    
        #region UICommands associated with Element Order
        /// <summary>
        /// Sets both surface and solid element order from the Linear button, so sheets and solids
        /// always receive the same midside-node choice. The direct cast requires the sender to be a
        /// UICommand.
        /// </summary>
        private void AmiElementOrderLinear_Execute(object sender, UICommandEventArgs e)
        {
            if (!Handler.IsActive) return;

            var turnOnLinearOption = ((UICommand)sender).Checked;
            // Checked means linear, so midside nodes are dropped; an unchecked Linear button means
            // quadratic, so they are kept.
            var midsideNodes = turnOnLinearOption ? MidsideNodesType.DropMidsideNodes : MidsideNodesType.KeepMidsideNodes;
            SwitchSurfaceElementOrderOption(midsideNodes);
            SwitchSolidElementOrderOption(midsideNodes);
            ApplySettingChangesForEnhancedProperties();
            UpdateElementOrderValues();
        }

        private void AmiElementOrderLinear_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Inverse of the Linear handler: a checked Quadratic button keeps midside nodes and an
        /// unchecked one drops them. Both sheet and solid settings are written.
        /// </summary>
        private void AmiElementOrderQuadratic_Execute(object sender, UICommandEventArgs e)
        {
            if (!Handler.IsActive) return;

            var turnOnQuadraticOption = ((UICommand)sender).Checked;
            var midsideNodes = turnOnQuadraticOption ? MidsideNodesType.KeepMidsideNodes : MidsideNodesType.DropMidsideNodes;
            SwitchSurfaceElementOrderOption(midsideNodes);
            SwitchSolidElementOrderOption(midsideNodes);
            ApplySettingChangesForEnhancedProperties();
            UpdateElementOrderValues();
        }

        private void AmiElementOrderQuadratic_Update(object sender, EventArgs e)
        {
        }
        #endregion
        #region UICommands associated with Improve Association of Surface Mesh
        private void AmiImproveAssociation_Update(object sender, EventArgs e)
        {
            if (!Handler.IsActive) return;
        }

        /// <summary>
        /// Returns without recording anything when the tool is inactive.
        /// </summary>
        private void AmiImproveAssociation_Execute(object sender, UICommandEventArgs e)
        {
            if (!Handler.IsActive) return;

            var currentState = ((UICommand)sender).Checked;
            var newState = !currentState;
      
            UpdateCurrentSettingValue(AnalysisMeshSettingsParameterType.OptimizeSurfaceMesh, Convert.ToString(newState));
        }
        #endregion
        #region UICommands associated with Blocking & Decomposition
        #region UICommands for Controls on OPO
        /// <summary>
        /// Rejects clicks when the tool is inactive or checked-change handling is suppressed, and
        /// records no setting.
        /// </summary>
        protected void CommonAmiSettingOptionsBlockingDecomposition_Execute(object sender, UICommandEventArgs e)
        {
            var command = sender as UICommand;
            if (command == null || !Handler.IsActive || _disableCheckedChangedHandlers) return;
        }
        #endregion
        #region UICommands for Block Types
        /// <summary>
        /// The Standard block option is shown only while blocking picks whole bodies; in any other
        /// pick mode it is hidden.
        /// </summary>
        protected void CommonAmiBlkOptionsStandard_Update(object sender, EventArgs e)
        {
            var command = (UICommand) sender;
            if (command == null || !Handler.IsActive) return;
            command.Visible = Handler.BlockingSelectionMode.Equals(PickBoxFilter.Bodies);
        }
        #endregion
        #region Functions called when there's a change in values of controls in OPO
        /// <summary>
        /// Maps the decomposition combo text to a blocking decomposition by comparing it with the
        /// localized resource strings, so the comparison depends on the current UI language. Text
        /// that matches no entry keeps the Standard defaults set at the top.
        /// </summary>
        private void DecompositionValueChanged()
        {
            var currentMeshingType = MeshingType.BlockMethod;
            var currentNewDecomposition = BlockingDecompositionType.Standard;
            // An empty combo value makes no change at all.
            if (DecompositionCombo.Value == string.Empty)
                return;

            // The None entry takes its own path: it does not call SwitchMeshingType and returns
            // early.
            if (DecompositionCombo.Value == Resources.MeshingAddMeshToolOptionDecompositionNone)
            {
                //If current Mesh settings has no valid Element Shape for Unassigned, set it as default - Tetra
                if (Handler.CurrentMeshSettings != null && !Handler.CurrentMeshSettings.ElementShape.HasValue)
                    SwitchElementShapeOption(ElementShapeType.Tetrahedron);

                // The None entry stores the Hex decomposition, after giving settings that have no
                // element shape the Tetrahedron shape.
                SwitchNewDecompositionOption(BlockingDecompositionType.Hex);

                UpdateOptionsPanel();

                // Returns so that the block-method switch at the end of this method is skipped for
                // None.
                return;
            }

            if (DecompositionCombo.Value == Resources.MeshingAddMeshToolOptionDecompositionStandard)
            {
                currentMeshingType = MeshingType.BlockMethod;
                currentNewDecomposition = BlockingDecompositionType.Standard;
            }
            else if (DecompositionCombo.Value == Resources.MeshingAddMeshToolOptionDecompositionAggressive)
            {
                currentMeshingType = MeshingType.BlockMethod;
                currentNewDecomposition = BlockingDecompositionType.Aggressive;
            }
            else if (DecompositionCombo.Value == Resources.MeshingAddMeshToolOptionDecompositionFree)
            {
                // Free decomposition forces a TetrahedronDominant element shape for mechanical
                // physics when a solid body is involved. A non-empty selection is checked for
                // solid bodies among its nominal bodies, and an empty selection falls back to the
                // whole model in Window.
                var selection = AmiToolHelper.GetGeometryFromSelection();
                if (AmiMeshHelper.GetPhysicsType() == PhysicsType.Mechanical
                    && (selection.Any() ? selection.OfType<INominalBody>().Any(body => AmiMeshSettingsHelper.IsSolidBody(body))
                                        : AmiMeshSettingsHelper.CheckModelHasSolidBodies(Window)))
                {
                    SwitchElementShapeOption(ElementShapeType.TetrahedronDominant);
                }

                currentMeshingType = MeshingType.BlockMethod;
                currentNewDecomposition = BlockingDecompositionType.Free;
            }
            else if (DecompositionCombo.Value == Resources.MeshingAddMeshToolOptionDecompositionBoundingBox)
            {
                currentMeshingType = MeshingType.BlockMethod;
                currentNewDecomposition = BlockingDecompositionType.BoundingBox;
            }
            else if (DecompositionCombo.Value == Resources.MeshingAddMeshToolOptionDecompositionCartesian)
            {
                currentMeshingType = MeshingType.BlockMethod;
                currentNewDecomposition = BlockingDecompositionType.Cartesian;
            }
            else if (DecompositionCombo.Value == Resources.MeshingAddMeshToolOptionDecompositionThinSweep)
            {
                currentMeshingType = MeshingType.BlockMethod;
                currentNewDecomposition = BlockingDecompositionType.ThinSweep;
            }
            else if (DecompositionCombo.Value == Resources.MeshingAddMeshToolOptionDecompositionBlockingAutomatic)
            {
                currentMeshingType = MeshingType.BlockMethod;
                currentNewDecomposition = BlockingDecompositionType.AssistedBlock;
            }
            else if (DecompositionCombo.Value == Resources.MeshingAddMeshToolOptionDecompositionLoad)
            {
                currentMeshingType = MeshingType.BlockMethod;
                currentNewDecomposition = BlockingDecompositionType.External;
                // The external block file is opened before the meshing type and decomposition are
                // stored below.
                OpenExternalBlockFile();
            }

            // Every branch that reaches here sets the block method, then the decomposition, then
            // refreshes the panel in that order.
            SwitchMeshingType(currentMeshingType);
            SwitchNewDecompositionOption(currentNewDecomposition);
            UpdateOptionsPanel();
        }

        private void CartesianGridSpacingValueChanged()
        {
            // Index 0 means user-defined spacing and every other index means uniform; for example,
            // index 1 selects Uniform.
            var spacingType = GridSpacingCombo.SelectedIndex == 0 ? CartesianGridSpacingType.UserDefined : CartesianGridSpacingType.Uniform;
            SwitchCartesianGridSpacingValues(spacingType);
            UpdateOptionsPanel();
        }

        private void BlockMaterialOptionValueChanged()
        {
            // Index 0 selects SimpleGeometry and any other index selects DetailedGeometry.
            var spacingType = BlockMaterialOptionCombo.SelectedIndex == 0 ? BlockMaterialOptionType.SimpleGeometry : BlockMaterialOptionType.DetailedGeometry;
            SwitchBlockMaterialOptionValues(spacingType);
            UpdateOptionsPanel();
        }
        #endregion
        #endregion
        #endregion
        #region Helper functions

        /// <summary>
        /// Returns the user modified status of the given property
        /// </summary>
        protected bool GetUserModifiedStatus(string propertyName)
        {
            //If in Explicit, current settings have to be checked as well
            if (Handler.ModifiedCurrentSettings != null && Handler.ModifiedCurrentSettings.ContainsKey(propertyName))
                return true;
            //For Implicit, values are applied directly, so user modified property has to be checked
            return Handler.CurrentMeshSettings != null && Handler.CurrentMeshSettings.UserModified.ContainsKey(propertyName);
        }
        #region reset functions
        /// <summary>
        /// Empties Handler's resettable list in place and keeps the same instance.
        /// </summary>
        public void ClearResettableList()
        {
            Handler.ResettableList.Clear();
        }
        public void SetResettableList()
        {
            // Global mode takes the resettable settings of the root part. Otherwise it takes those
            // of the selected topologies that already have a mesh, which replaces the previous
            // list instance.
            Handler.ResettableList = Handler.CurrentToolMode == AddMeshToolMode.Global
                                            ? AmiMeshSettingsHelper.GetResetableSettingsForRootPart()
                                            : AmiMeshSettingsHelper.GetResetableSettingsForSelection(GetAllSelectedTopologiesThatHaveBeenMeshed());
        }
        /// <summary>
        /// Returns the live key collection of the resettable list, so it follows later changes to
        /// that list.
        /// </summary>
        public ICollection<AnalysisMeshSettingsParameterType> GetPropertyNamesForReset()
        {
            return Handler.ResettableList.Keys;
        }
        public string GetDefaultValueForResetableProperty(AnalysisMeshSettingsParameterType property)
        {
            // Each entry holds a pair whose second item is the default text. A property that is
            // not in the list yields string.Empty.
            return Handler.ResettableList.TryGetValue(property, out var propertyValue) ? propertyValue.Item2 : string.Empty;
        }
        #endregion

        #region Override handling
        /// <summary>
        /// Iterates Handler.OverrideCommands and queries each command through UICommandManager.
        /// </summary>
        public void UpdateOverrideCommands()
        {
            foreach (var command in Handler.OverrideCommands)
            {
                UICommandManager.Instance.IsUICommandEnabled(command);
            }
        }

        /// <summary>
        /// Registers the first selection seen for a property and ignores later calls for the same
        /// property, so the original selection is kept.
        /// </summary>
        public void AddPropertyToOverrideableList(AnalysisMeshSettingsParameterType property, ICollection<IEvaluation> selection)
        {
            // The cast to ICollection of KeyValuePair lets the pair be added through the
            // collection interface rather than a keyed Add.
            if (!Handler.OverrideableList.ContainsKey(property))
                ((ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, ICollection<IEvaluation>>>)Handler.OverrideableList).Add(new KeyValuePair<AnalysisMeshSettingsParameterType, ICollection<IEvaluation>>(property, selection));
        }
        #endregion

        /// <summary>
        /// Writes the sheet midside-node setting only when it is missing or differs from the
        /// requested value, which avoids redundant setting changes.
        /// </summary>
        public void SwitchSurfaceElementOrderOption(MidsideNodesType midsideNodes)
        {
            // Enhanced properties resolve the value across the selected sheet bodies. Otherwise it
            // is read from Handler.CurrentMeshSettings, which must then be non-null.
            var existingSettingValue = IsFromEnhancedProperties() ? AmiMeshSettingsHelper.ResolveIntegerProperty(AnalysisMeshSettingsParameterType.SheetMidsideNodes, GetSelectedSheetBodies().OfType<INominalBody>().ToList()) : (int?)Handler.CurrentMeshSettings.SheetMidsideNodes;
            // For example, with DropMidsideNodes requested and an existing value equal to its
            // integer, nothing is applied.
            if (!existingSettingValue.HasValue || existingSettingValue.Value != (int)midsideNodes)
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.SheetMidsideNodes, Convert.ToString((int)midsideNodes), ResolveSelectionForSettingsChange());
        }

        /// <summary>
        /// Solid counterpart of the sheet method: it resolves across the selected solid bodies in
        /// enhanced mode and otherwise reads CurrentMeshSettings.MidsideNodes.
        /// </summary>
        public void SwitchSolidElementOrderOption(MidsideNodesType midsideNodes)
        {
            var existingSettingValue = IsFromEnhancedProperties()
                                           ? AmiMeshSettingsHelper.ResolveIntegerProperty(AnalysisMeshSettingsParameterType.MidsideNodes, GetSelectedSolidBodies().OfType<INominalBody>().ToList())
                                           : (int?)Handler.CurrentMeshSettings.MidsideNodes;
            // Applies the change only when no value exists or the integer differs from the
            // requested midside-node type.
            if (!existingSettingValue.HasValue || existingSettingValue.Value != (int)midsideNodes)
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.MidsideNodes, Convert.ToString((int)midsideNodes), ResolveSelectionForSettingsChange());
        }
        #region Sizing behavior
        /// <summary>
        /// Syncs the sheet sizing drop-down with a tri-state value: null disables the root command,
        /// true checks Uniform, and false checks Size Function. The root command copies the image,
        /// text and hint of whichever child ends up checked.
        /// </summary>
        public void UpdateSheetSizingBehaviorButtons(bool? isUniform)
        {
            if (!Handler.IsActive) return;
            var rootCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsSheetSizingRoot");
            // A null value leaves both child commands untouched and only disables the root.
            if (!isUniform.HasValue)
            {
                rootCommand.Enabled = false;
                return;
            }

            // Both children stay enabled once a value exists; only their Checked flags differ.
            rootCommand.Enabled = true;
            UICommand enabledCommand, disabledCommand;
            // The boolean is mapped to a sizing type first so that each branch can pick its
            // checked and unchecked command by enum.
            switch (isUniform.Value ? SizingType.UniformSizing : SizingType.SizeFunctionSizing)
            {
                case SizingType.UniformSizing:
                    enabledCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsSheetSizingUniform");
                    disabledCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsSheetSizingSizeFunction");
                    break;
                case SizingType.SizeFunctionSizing:
                    enabledCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsSheetSizingSizeFunction");
                    disabledCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsSheetSizingUniform");
                    break;
                default:
                    enabledCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsSheetSizingRoot");
                    disabledCommand = null;
                    break;
            }

            // The chosen command is both enabled and checked in one assignment chain.
            enabledCommand.Enabled = enabledCommand.Checked = true;
            if (disabledCommand != null)
            {
                disabledCommand.Enabled = true;
                disabledCommand.Checked = false;
            }
            // Copying these fields makes the collapsed root button look like the active choice.
            rootCommand.Image = enabledCommand.Image;
            rootCommand.Text = enabledCommand.Text;
            rootCommand.Hint = enabledCommand.Hint;
        }

        /// <summary>
        /// Stores the sheet sizing mode as a boolean, where true means uniform sizing, then
        /// refreshes the face sizing controls. It returns at once when not even root-part settings
        /// exist.
        /// </summary>
        public void SwitchSheetSizingBehaviorOption(SizingType sizingType)
        {
            if (!VerifyAtLeastRootPartSettingsExists()) return;
            // Global mode reads the root part's value, while other modes resolve it across the
            // selected sheet bodies.
            var existingSettingValue = Handler.CurrentToolMode == AddMeshToolMode.Global ? AmiMeshSettingsHelper.GetRootBooleanProperty(AnalysisMeshSettingsParameterType.SheetSizingMode)
                                           : AmiMeshSettingsHelper.ResolveBooleanProperty(AnalysisMeshSettingsParameterType.SheetSizingMode, GetSelectedSheetBodies().OfType<INominalBody>().ToList());
            // Applies when there is no value, when the stored boolean disagrees with the requested
            // type (true against SizeFunctionSizing, false against UniformSizing), or when the
            // setting is present and UseFixedSizeFunctionForSheets differs from it. For example,
            // stored true with UniformSizing requested and matching current settings skips the
            // apply.
            if (!existingSettingValue.HasValue
                || (existingSettingValue.Value && sizingType == SizingType.SizeFunctionSizing)
                || (!existingSettingValue.Value && sizingType == SizingType.UniformSizing)
                || (!IsMeshSettingEmpty(AnalysisMeshSettingsParameterType.SheetSizingMode)
                    && existingSettingValue.Value != Handler.CurrentMeshSettings.UseFixedSizeFunctionForSheets.Value))
            {
                // Global mode passes an empty evaluation collection instead of a selection, while
                // other modes target the selected sheet bodies.
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.SheetSizingMode, Convert.ToString(sizingType == SizingType.UniformSizing),
                    Handler.CurrentToolMode == AddMeshToolMode.Global ? EmptyCollection<IEvaluation>.Default : GetSelectedSheetBodies());
            }
            // Refreshes the face sizing controls whether or not a change was applied.
            UpdateFaceSizingBehaviorValues();
        }
        #endregion
        #endregion
    }
}
