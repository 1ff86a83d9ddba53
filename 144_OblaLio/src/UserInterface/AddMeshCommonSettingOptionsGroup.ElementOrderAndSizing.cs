/*
 * Builds and refreshes the mesh-settings panel modules for element order, sizing behavior,
 * defeature size, element size and beam divisions. Each Initialize method creates its controls
 * once, adds their container to SubItems and registers refresh callbacks in ModuleUpdateHandlers,
 * plus value-change callbacks in ModuleValueChangedHandlers for the numeric inputs. The refresh
 * methods read Handler.CurrentMeshSettings, resolving unset values through default or resolver
 * helpers, and set each control's checked, enabled, visible, watermark and conflict state.
 * Value-change handlers write the new value back through ApplyMeshSettingsChange and then run the
 * matching refresh, so display and settings stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Threading;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal partial class AddMeshCommonSettingOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region Element Order Startup
        /// <summary>
        /// Calling with add false while initialized only clears the flag and leaves the controls in
        /// place; add true while already initialized returns at once, so controls and handlers are
        /// never created twice; add false when not initialized does nothing.
        /// </summary>
        protected void InitializeElementOrderModule(bool add)
        {
            if (!add && IsElementOrderInitialized)
            {
                IsElementOrderInitialized = false;
                return;
            }

            if (IsElementOrderInitialized || !add)
            {
                return;
            }

            _elementOrderContainer = CreateItemContainer(OptionGroupOrientation.Vertical);

            var elementOrder = CreateItemContainer(OptionGroupOrientation.Horizontal);
            _elementOrderLabel = CreateLabel(() => Resources.ElementOrderLabel);
            _elementOrderLabel.Hint = Resources.ElementOrderHint;
            _elementOrderLinear = CreateButton("Ami.SettingOptionsOrderLinear", OptionButtonStyle.Check, null);
            _elementOrderQuadratic = CreateButton("Ami.SettingOptionsOrderQuadratic", OptionButtonStyle.Check, null);
            elementOrder.SubItems.AddRange(new IOption[] { _elementOrderLabel, _elementOrderLinear, _elementOrderQuadratic });

            _elementOrderContainer.SubItems.AddRange(new IOption[] { CreateVerticalSpacer(5), elementOrder });

            SubItems.Add(_elementOrderContainer);

            // AddUnique keeps repeated initialization from registering the same refresh callback
            // more than once.
            ModuleUpdateHandlers.AddUnique(UpdateElementOrderValues);

            IsElementOrderInitialized = true;
        }
		
		/// <summary>
		/// Chooses which element order button is checked and whether the buttons are usable, from
		/// the physics, the selection and the sheet and solid midside node settings; the same
		/// MidsideNodesType value must apply to everything shown, otherwise both buttons are
		/// disabled.
		/// </summary>
		private void UpdateElementOrderValues()
		{
		    if (!IsElementOrderInitialized)
		    {
		        return;
		    }
		
		    // The physics check here uses AmiMeshHelper, while the Variable branch further down
		    // uses the physics stored in the mesh settings.
		    if ((Handler.MeshingType == MeshingType.AutomatedSurface && IsFilterByFaces())
		        || AmiMeshHelper.GetPhysicsType() != PhysicsType.Mechanical)
		    {
		        _elementOrderContainer.Enabled = _elementOrderContainer.Visible = false;
		        return;
		    }

		    var geometry = AmiToolHelper.GetGeometryFromSelection();

		    _elementOrderContainer.Enabled = _elementOrderContainer.Visible = true;

		    var linearElementOrder = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsOrderLinear");
		    var quadElementOrder = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsOrderQuadratic");
		    // Both commands start enabled on every pass; each branch below that cannot settle on
		    // one order disables them again before returning.
		    linearElementOrder.Enabled = quadElementOrder.Enabled = true;

		    // With nothing selected and neither midside node setting stored, the buttons stay
		    // enabled but both unchecked.
		    if (!geometry.Any() && Handler.CurrentMeshSettings != null &&
		        !Handler.CurrentMeshSettings.SheetMidsideNodes.HasValue &&
		        !Handler.CurrentMeshSettings.MidsideNodes.HasValue)
		    {
		        linearElementOrder.Checked = quadElementOrder.Checked = false;
		        return;
		    }

		    MidsideNodesType? visibleSheetElementOrder = null;
		    MidsideNodesType? visibleSolidElementOrder = null;
		    PhysicsType? physics = null;

		    if (Handler.CurrentMeshSettings != null)
		    {
		        // For a valid selection the order last shown in this panel is the starting point,
		        // and any stored sheet or solid value replaces it for its own body kind.
		        if (Handler.IsValidMeshingSelection && ActiveElementOrderOption.HasValue)
		        {
		            visibleSolidElementOrder = ActiveElementOrderOption.Value;
		            visibleSheetElementOrder = ActiveElementOrderOption.Value;

		            if (Handler.CurrentMeshSettings.SheetMidsideNodes.HasValue)
		            {
		                visibleSheetElementOrder = Handler.CurrentMeshSettings.SheetMidsideNodes.Value;
		            }

		            if (Handler.CurrentMeshSettings.MidsideNodes.HasValue)
		            {
		                visibleSolidElementOrder = Handler.CurrentMeshSettings.MidsideNodes.Value;
		            }
		        }
		        else
		        {
		            // Without a remembered order, each unset value falls back to the default for
		            // that parameter, which may itself be null.
		            visibleSheetElementOrder =
		                Handler.CurrentMeshSettings.SheetMidsideNodes ??
		                (MidsideNodesType?) GetDefaultValueForSetting(
		                    AnalysisMeshSettingsParameterType.SheetMidsideNodes);
		            visibleSolidElementOrder =
		                Handler.CurrentMeshSettings.MidsideNodes ??
		                (MidsideNodesType?) GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.MidsideNodes);
		        }

		        physics = Handler.CurrentMeshSettings.Physics ??
		                  (PhysicsType?) GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.Physics);
		    }

		    // Reached with both null when CurrentMeshSettings is null or when neither a stored
		    // value nor a default exists; there is nothing to display, so the buttons are
		    // disabled.
		    if (visibleSheetElementOrder == null && visibleSolidElementOrder == null)
		    {
		        linearElementOrder.Enabled = quadElementOrder.Enabled = false;
		        return;
		    }

		    MidsideNodesType midsideNodesType;

		    // A selection of only sheet bodies uses the sheet order, only solid bodies uses the
		    // solid order; a mixed selection is shown only when both orders exist and are equal,
		    // for example sheet VariableQuad and solid VariableQuad shows quadratic, while
		    // VariableQuad against None disables the buttons.
		    if (geometry.Any())
		    {
		        if (CurrentSelectionHasOnlySheetBodies() && visibleSheetElementOrder.HasValue)
		        {
		            midsideNodesType = visibleSheetElementOrder.Value;
		        }
		        else if (CurrentSelectionHasOnlySolidBodies() && visibleSolidElementOrder.HasValue)
		        {
		            midsideNodesType = visibleSolidElementOrder.Value;
		        }
		        else if (visibleSheetElementOrder.HasValue && visibleSolidElementOrder.HasValue &&
		                 visibleSheetElementOrder.Value == visibleSolidElementOrder.Value)
		        {
		            midsideNodesType = visibleSheetElementOrder.Value;
		        }
		        else
		        {
		            linearElementOrder.Enabled = quadElementOrder.Enabled = false;
		            return;
		        }
		    }
		    else
		    {
		        //Selection is empty. Display body level settings.
		        if (visibleSheetElementOrder.HasValue && visibleSolidElementOrder.HasValue &&
		            visibleSheetElementOrder.Value != visibleSolidElementOrder.Value)
		        {
		            linearElementOrder.Enabled = quadElementOrder.Enabled = false;
		            return;
		        }

		        // The check above returned when both were null, so at least one has a value here
		        // and reading Value on the solid order cannot throw once the sheet order is null.
		        midsideNodesType = visibleSheetElementOrder ?? visibleSolidElementOrder.Value;
		    }

		    // Variable order is not a fixed choice, so the checked button comes from the physics
		    // instead of from the order itself; Variable is also never stored in
		    // ActiveElementOrderOption.
		    if (midsideNodesType == MidsideNodesType.Variable)
		    {
		        if (!physics.HasValue)
		        {
		            linearElementOrder.Enabled = quadElementOrder.Enabled = false;
		            return;
		        }

		        // For mechanical physics the user preference decides: QuadraticSm checks
		        // quadratic, any other preference checks linear.
		        var quadratic = UserSettings.Default.AmiMeshSettings.ElementOrderOption ==
		                        AmiMeshSettings.ElementOrderType.QuadraticSm;

		        switch (physics.Value)
		        {
		            case PhysicsType.Mechanical:
		                linearElementOrder.Checked = !quadratic;
		                quadElementOrder.Checked = quadratic;
		                break;

		            case PhysicsType.Cfd:
		                linearElementOrder.Checked = true;
		                quadElementOrder.Checked = false;
		                break;

		            //OblaLio's eingineering data and translation/mapping layer still
		            //define EMAG physics as "Electromagnetic". Therefore we need this 
		            //to be consistent.
		            case PhysicsType.Electromagnetic:
		                linearElementOrder.Checked = true;
		                quadElementOrder.Checked = false;
		                // Electromagnetic meshes are shown as linear only, so the quadratic button
		                // is also disabled.
		                quadElementOrder.Enabled = false;
		                break;
		        }

		        return;
		    }

		    // None checks linear and VariableQuad checks quadratic; any other order value leaves
		    // both unchecked.
		    linearElementOrder.Checked = midsideNodesType == MidsideNodesType.None;
		    quadElementOrder.Checked = midsideNodesType == MidsideNodesType.VariableQuad;

		    // Remembered so the next refresh with a valid selection starts from this order (see
		    // the branch that reads ActiveElementOrderOption).
		    ActiveElementOrderOption = midsideNodesType;
		}

		#endregion

		#region Sizing Behavior Startup

		protected bool IsSizingBehaviorInitialized { get; set; }
        protected void InitializeFaceSizingBehaviorModule(bool add)
        {
            InitializeSizingBehaviorModule(add, false);
        }

        protected void InitializeSheetSizingBehaviorModule(bool add)
        {
            InitializeSizingBehaviorModule(add, true);
        }

        /// <summary>
        /// Face and sheet variants build the same dropdown and differ only in which refresh
        /// callback they register; both share one flag, so whichever runs first is the only one
        /// that builds the controls.
        /// </summary>
        private void InitializeSizingBehaviorModule(bool add, bool isBody)
        {
            if (!add && IsSizingBehaviorInitialized)
            {
                IsSizingBehaviorInitialized = false;
                return;
            }

            if (IsSizingBehaviorInitialized || !add)
            {
                return;
            }

            _sizingBehaviorContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
            var sizingBehavior = CreateItemContainer(OptionGroupOrientation.Horizontal);
            _sizingBehaviorLabel = CreateLabel(() => Resources.AmiSizingBehaviorOptionLabel);
            _sizingBehaviorLabel.Hint = Resources.SizingBehaviorHint;
            _sizingBehaviorUniform =
                CreateButton("Ami.SettingOptionsSizingUniform", OptionButtonStyle.Radio, null);
            _sizingBehaviorSizeFunction =
                CreateButton("Ami.SettingOptionsSizingSizeFunction", OptionButtonStyle.Radio, null);
            _sizingBehaviorButtonMenu =
                CreateDropdownButton("Ami.SettingOptionsSizingRoot", OptionButtonStyle.Radio);
            // The two radio options sit inside a dropdown that opens on click, so the menu button
            // acts as the visible current choice.
            _sizingBehaviorButtonMenu.AutoExpandOnClick = true;
            _sizingBehaviorButtonMenu.SubItems.AddRange(new IOption[]
                {_sizingBehaviorUniform, _sizingBehaviorSizeFunction});
            sizingBehavior.SubItems.AddRange(new IOption[]
                {_sizingBehaviorLabel, CreateHorizontalSpacer(5), _sizingBehaviorButtonMenu});
            _sizingBehaviorContainer.SubItems.AddRange(new IOption[] {CreateVerticalSpacer(5), sizingBehavior});
            SubItems.Add(_sizingBehaviorContainer);

            if (isBody)
            {
                ModuleUpdateHandlers.AddUnique(UpdateSheetSizingBehaviorValues);
            }
            else
            {
                ModuleUpdateHandlers.AddUnique(UpdateFaceSizingBehaviorValues);
            }

            IsSizingBehaviorInitialized = true;
        }

        /// <summary>
        /// Guarded by the flag so a panel without the sizing module does not touch a button menu
        /// that was never created.
        /// </summary>
        public void CloseSizingBehaviorPopup()
        {
            if (!IsSizingBehaviorInitialized)
            {
                return;
            }

            _sizingBehaviorButtonMenu.ClosePopup();
        }

        /// <summary>
        /// Prefers the stored UseFixedSizeFunctionForSheets value and otherwise the resolved one;
        /// the size function behavior counts as active when that value is false or unresolved, and
        /// only true (fixed) makes it inactive.
        /// </summary>
        public bool IsSizeFunctionBehaviorActive()
        {
            var value = !IsMeshSettingEmpty(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets) ? Handler.CurrentMeshSettings.UseFixedSizeFunctionForSheets : ResolveBooleanPropertyValue(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets);
            return !value.HasValue || (value.HasValue && !value.Value);
        }

        /// <summary>
        /// A stored value is in conflict only when its property name appears in the settings'
        /// Conflicts; an unset value whose resolution returns null is also treated as a conflict.
        /// </summary>
        public bool IsSizingBehaviorConflict()
        {
            if (!IsMeshSettingEmpty(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets))
            {
                var useFixedSizeFunctionPropName = AnalysisMeshValidationSettings.GetPropertyName(() => Handler.CurrentMeshSettings.UseFixedSizeFunctionForSheets);
                return Handler.CurrentMeshSettings.Conflicts.Contains(useFixedSizeFunctionPropName);
            }

            var value = ResolveBooleanPropertyValue(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets);
            return !value.HasValue;
        }
		
		#region Defeature Size
				protected bool IsDefeatureSizeInitialized { get; set; }
		/// <summary>
		/// Follows the same add and remove flag rules as the other Initialize methods.
		/// </summary>
		protected void InitializeDefeatureSizeModule(bool add)
		{
		    if (!add && IsDefeatureSizeInitialized)
		    {
		        IsDefeatureSizeInitialized = false;
		        return;
		    }

		    if (IsDefeatureSizeInitialized || !add)
		    {
		        return;
		    }

		    DefeatureSizeContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
		    DefeatureSize = CreateTextInputWithDefault(DefeatureSizeContainer.SubItems, OptionValueType.Distance, () => Resources.AmiAddMeshDefeatureSizeOptionLabel,
		        Handler,
		        DefeatureSizeId);
		    DefeatureSize.ShowDefaultWatermark = true;
			// Six decimal places are applied only when the physics is not mechanical; the lines
			// after this one run for every physics type.
			if (AmiMeshHelper.GetPhysicsType() != PhysicsType.Mechanical)
		    DefeatureSize.DecimalPlaces = 6;
		    // The watermark text is shown while the input has no value of its own.
		    DefeatureSize.WatermarkDisplayText = Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextAuto;
		    DefeatureSize.PreValidate += OnPreValidateWithAutoAndOffDefaults;
		    DefeatureSize.Hint = Resources.DefeaturingToleranceHint;

		    SubItems.Add(DefeatureSizeContainer);

		    // Keyed by the input object, so the value-changed dispatcher can route changes from
		    // this control to HandleDefeatureSizeValueChanged.
		    ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(DefeatureSize, HandleDefeatureSizeValueChanged));
		    ModuleUpdateHandlers.AddUnique(UpdateDefeatureSizeValues);

		    IsDefeatureSizeInitialized = true;
		}
		#endregion
				/// <summary>
				/// Builds two inputs under one flag, the maximum element size and the beam division
				/// count, so both appear and refresh together.
				/// </summary>
				protected void InitializeElementSizeModule(bool add)
        {
            if (!add && IsElementSizeInitialized)
            {
                IsElementSizeInitialized = false;
                return;
            }

            if (IsElementSizeInitialized || !add)
            {
                return;
            }

            _elementSizeContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
            _elementSize = CreateTextInputWithDefault(_elementSizeContainer.SubItems, OptionValueType.Distance, () => Resources.AmiAddMeshElementSizeOptionLabel,
                Handler,
                MaximumSizeId);
            _elementSize.ShowDefaultWatermark = true;
            _elementSize.Hint = Resources.MaxSizeHint;

         	_BeamNumbersContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
            // The spin input is limited to whole numbers from 1 to 100000.
            _beamDivision = CreateIntegerSpinInputWithDefault(_BeamNumbersContainer.SubItems, ()=> Resources.AmiBeamNumbersLabel+":",  Handler, 1, 100000, 1, 0);
              
        	_beamDivision.HasConflicts = false;
            _beamDivision.ShowDefaultWatermark = true;
            _beamDivision.WatermarkDisplayText =  Resources.TextInputDefaultWatermark;
            _beamDivision.Hint = Resources.NumDivisionsHint;
            // A default of zero with the watermark shown means no beam division has been entered
            // yet.
            _beamDivision.DefaultValue = 0;
            _beamDivision.IsUserModified = false;
        	
			SubItems.Add(_elementSizeContainer);
			SubItems.Add(_BeamNumbersContainer);
			
            ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(_elementSize, HandleElementSizeValueChanged));
			ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(_beamDivision, HandleBeamNumbersValueChanged));
			ModuleUpdateHandlers.AddUnique(UpdateElementSizeValue);
			ModuleUpdateHandlers.AddUnique(UpdateBeamNumbersValue);
			
            IsElementSizeInitialized = true;
        }
		
		/// <summary>
		/// Stores the entered count in currentBeamDivision and marks it as user modified, then
		/// refreshes so the refresh keeps the typed value instead of clearing it or replacing it
		/// with the beam's stored control.
		/// </summary>
		private void HandleBeamNumbersValueChanged()
        {
            currentBeamDivision = _beamDivision.GetIntegerValue();
            _beamDivision.IsUserModified = true;
            SettingsChanged = true;

            UpdateBeamNumbersValue();
        }

        /// <summary>
        /// Shows the beam input only when the model contains beam bodies, then fills it from the
        /// user's count or from the first selected beam's size control.
        /// </summary>
        private void UpdateBeamNumbersValue()
        {
            if (!IsElementSizeInitialized)
            {
                return;
            }
			
			_BeamNumbersContainer.Visible = AmiMeshSettingsHelper.CheckModelHasBeamBodies(Window);
            _beamDivision.Enabled = CheckBeamButtonEnabled();
            var selection = AmiToolHelper.GetValidMeshSelection(Window.RootContext.Selection).Where(item => item is IBeam).ToList();
            if (!selection.Any())
            {
                // With no beam selected, a value the user did not just enter is cleared back to
                // the watermark, while a fresh entry stays visible.
                if (!_beamDivision.IsUserModified)
                {
                    _beamDivision.ClearValue();
                    _beamDivision.ShowDefaultWatermark = true;
                }
                else
                {
                	_beamDivision.SetValue(currentBeamDivision);
                    _beamDivision.ShowDefaultWatermark = false;
                }
            }
            else
            {
                if (selection.FirstOrDefault() is IBeam body)
                {
                    var beamSizeControl = AnalysisMeshBeamSizeControl.GetControl(body);
                    // Only the first selected beam is read; its stored EdgeDivision is shown
                    // unless it has no control or the user just typed a value.
                    if (beamSizeControl == null || _beamDivision.IsUserModified)
                    {
                        //Case when beam division can have default value
                        _beamDivision.SetValue(currentBeamDivision);
                    }
                    else
                    {
                        _beamDivision.SetValue(beamSizeControl.EdgeDivision.Value);
                    }

                    // A count of zero or less keeps the default watermark.
                    if (_beamDivision.GetIntegerValue() > 0)
                    {
                        _beamDivision.ShowDefaultWatermark = false;
                    }
                }
            }

            // IsUserModified is cleared on every pass, so it lasts for exactly one refresh after a
            // change.
            _beamDivision.IsUserModified = false;
        }
		
		public ISpinInputOptionWithDefault _beamDivision { get; set; }
        /// <summary>
        /// The element size input is the only one of these inputs that can be read through a
        /// read-only property; the beam input's property also has a public setter.
        /// </summary>
        public INumericInputOptionWithDefault ElementSize => _elementSize;
        /// <summary>
        /// Wraps the same backing field that HandleBeamNumbersValueChanged writes and
        /// UpdateBeamNumbersValue reads back.
        /// </summary>
        public int CurrentBeamDivision { get => currentBeamDivision;  set => currentBeamDivision = value; }
        protected bool IsElementSizeInitialized { get; set; }

        /// <summary>
        /// Validates the new maximum size against the current values, then applies it only when
        /// something would change.
        /// </summary>
        private void HandleElementSizeValueChanged()
        {
            var value = _elementSize.Value;
            AmiMeshInputsValidationHelper.ValidatePropertyValueChange(
                AnalysisMeshSettingsParameterType.MaximumSize,
                GetCurrentValuesForValidation(AnalysisMeshSettingsParameterType.MaximumSize), value);

            var propName = AnalysisMeshValidationSettings.GetPropertyName(() => Handler.CurrentMeshSettings.MaximumSize);
            var previousValue = new Nullable<double>();
            var previousPropConflict = false;
            if (Handler.CurrentMeshSettings != null)
            {
                // The returned flag says whether the stored maximum size is in conflict;
                // previousValue receives the stored value.
                previousPropConflict = Handler.CurrentMeshSettings.TryGetValue(propName,
                    Handler.CurrentMeshSettings.MaximumSize, out previousValue);
            }

            // Applies when there was no previous value, the previous value was in conflict, or the
            // two lengths differ beyond the Accuracy tolerance; re-entering an equal size writes
            // nothing.
            if (!previousValue.HasValue || previousPropConflict || !Accuracy.EqualLengths(value, previousValue.Value))
            {
				if(AmiMeshHelper.GetPhysicsType() == PhysicsType.Electromagnetic)
				{
					// For electromagnetic physics the defeature size follows the element size at
					// one quarter, for example 0.004 gives 0.001, and is applied to the same
					// selection before the maximum size.
					DefeatureSize.Value  = value*0.25;
					var size = Convert.ToString(DefeatureSize.Value);
					ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.DefeatureSize, size, ResolveSelectionForSettingsChange());
				}

                var size1 = Convert.ToString(value);
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.MaximumSize, size1,
                    ResolveSelectionForSettingsChange());
                // The conflict entry is removed only after the new value has been written.
                if (previousPropConflict)
                {
                    Handler.CurrentMeshSettings.Conflicts.Remove(propName);
                }
            }

            // Refreshes from the settings just written, so the input shows the stored result and
            // not the raw entry.
            UpdateElementSizeValue();
        }

        /// <summary>
        /// Resets the input's conflict, watermark and user-modified state on every call before
        /// rebuilding it from the stored MaximumSize.
        /// </summary>
        private void UpdateElementSizeValue()
        {
            if (!IsElementSizeInitialized)
            {
                return;
            }


            _elementSizeContainer.Enabled = _elementSizeContainer.Visible = true;
            // The size input is hidden only when the size function is explicitly On; an unset size
            // function keeps it visible.
            var showElementSize = !ActiveSizeFunction.HasValue || ActiveSizeFunction.Value != SizeFunctionType.On;

            _elementSize.HasConflicts = false;
            _elementSize.ShowDefaultWatermark = false;
            _elementSize.IsUserModified = false;
            _elementSize.Visible = showElementSize;
            _elementSize.WatermarkDisplayText = Resources.TextInputDefaultWatermark;

            var propName = AnalysisMeshSettingsParameterType.MaximumSize.ToString();
            var value = new Nullable<double>();
            var propConflict = false;
            if (Handler.CurrentMeshSettings != null)
            {
                propConflict = Handler.CurrentMeshSettings.TryGetValue(propName, Handler.CurrentMeshSettings.MaximumSize,
                    out value);
            }

            _elementSize.Enabled = true;
            _elementSize.Hint = Resources.MaxSizeHint;
            // With a valid selection, no stored value and a positive default, the input keeps
            // showing that default as a user-modified value instead of being cleared.
            if (Handler.IsValidMeshingSelection && !value.HasValue &&
                _elementSize.DefaultValue is double defaultValueForSize && defaultValueForSize > 0)
            {
                _elementSize.IsUserModified = true;
            }
            else
            {
                _elementSize.ClearValue();

                if (propConflict)
                {
                    _elementSize.HasConflicts = true;
                    _elementSize.ConflictHint = Resources.ElementSizeConflictHint;

                    // In conflict the input shows no value, and uses the conflicting value as its
                    // default only while the pointer hovers over the selection.
                    if (IsHoverOverSelection() && value.HasValue)
                    {
                        _elementSize.DefaultValue = value.Value;
                    }
                }
                else if (value.HasValue)
                {
                    _elementSize.DefaultValue = value.Value;
                    _elementSize.IsUserModified = GetUserModifiedStatus(propName);
                }
                else
                {
                    // With no stored value the watermark is shown, using the per-property
                    // watermark default when the settings provide one and otherwise the standard
                    // text set above.
                    _elementSize.ShowDefaultWatermark = true;

                    if (Handler.CurrentMeshSettings?.WatermarkDefaults != null && 
                        Handler.CurrentMeshSettings.WatermarkDefaults.ContainsKey(propName))
                    {
                        _elementSize.WatermarkDisplayText = Handler.CurrentMeshSettings.WatermarkDefaults[propName];
                    }
                }
            }

            // When the sizing behavior module exists, the whole container follows it and shows
            // only while the size function behavior is active.
            if (IsSizingBehaviorInitialized)
            {
                _elementSizeContainer.Visible = IsSizeFunctionBehaviorActive();
            }

            // Only a positive size without a conflict is passed on to UpdateTempMaxSizeValue.
            if (_elementSize.Value > 0 && !_elementSize.HasConflicts) 
            { 
                UpdateTempMaxSizeValue(); 
            } 

        }
				/// <summary>
				/// Shows the sizing behavior choice for faces from the stored or resolved
				/// UseFixedSizeFunctionForSheets value and passes it to the face button updater.
				/// </summary>
				private void UpdateFaceSizingBehaviorValues()
        {
                    if (!IsSizingBehaviorInitialized)
                    {
                        return;
                    }

                    // For automated volume meshing with BlockingNoASF set, the container ends up
                    // visible but disabled and the buttons are not updated.
                    if (Handler.MeshingType == MeshingType.AutomatedVolume && IncubatorOptions.BlockingNoASF)
                    {
                        _sizingBehaviorContainer.Enabled = _sizingBehaviorContainer.Visible = false;
                        _sizingBehaviorContainer.Visible = true;
                        return;
                    }

                    _sizingBehaviorContainer.Enabled = _sizingBehaviorContainer.Visible = true;
                    var value = !IsMeshSettingEmpty(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets)
                        ? Handler.CurrentMeshSettings.UseFixedSizeFunctionForSheets
                        : ResolveBooleanPropertyValue(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets);
                    UpdateFaceSizingBehaviorButtons(value);

                    // An unresolved value is registered in the overrideable list for the current
                    // selection.
                    if (!value.HasValue)
                    {
                        AddPropertyToOverrideableList(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets,
                            ResolveSelectionForSettingsChange());
                    }
        }

        /// <summary>
        /// Same steps as the face variant, with the sheet button updater instead of the face one.
        /// </summary>
        private void UpdateSheetSizingBehaviorValues()
        {
            if (!IsSizingBehaviorInitialized)
            {
                return;
            }

            if (Handler.MeshingType == MeshingType.AutomatedVolume && IncubatorOptions.BlockingNoASF)
            {
                _sizingBehaviorContainer.Enabled = _sizingBehaviorContainer.Visible = false;
                _sizingBehaviorContainer.Visible = true;
                return;
            }

            _sizingBehaviorContainer.Enabled = _sizingBehaviorContainer.Visible = true;
            var value = !IsMeshSettingEmpty(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets)
                ? Handler.CurrentMeshSettings.UseFixedSizeFunctionForSheets
                : ResolveBooleanPropertyValue(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets);
            UpdateSheetSizingBehaviorButtons(value);

            if (!value.HasValue)
            {
                AddPropertyToOverrideableList(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets,
                    ResolveSelectionForSettingsChange());
            }
        }
        #endregion
    }
}
