/*
 * Builds the meshing options group on top of the shared base group, adding a small-hole removal
 * section and its own handling of the defeature and Cartesian size inputs. The constructor creates
 * each module with its Initialize...Module(true) call, and each module adds its change and update
 * handlers to the group's shared handler lists. UpdateOptionsPanel runs after selection or setting
 * changes: it calls the base update, then hides the small-hole section unless the selection has a
 * visible non-solid body and does not mix solid and sheet bodies, then adjusts the decomposition
 * combo. The "Ami.SettingOptionsSFHoleRadius" command toggles RemoveSmallHoles, and
 * UpdateSmallHoleRemovalValues then works out the input's enabled state, watermark, conflict flag
 * and default value again from Handler.CurrentMeshSettings. SetupCommandHandlers(true) must run
 * before the command reaches AmiSettingOptionsSFRadius_Execute, and SetupCommandHandlers(false)
 * detaches it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    #region OPTION GROUP [DirectMeshOptionsGroup]

    /// <summary>
    /// A group of Direct Mesh options displayed for the Solid Selection Filter.
    /// Inherits from AddMeshCommonSettingOptionsGroup
    /// </summary>
    class DirectMeshOptionsGroup : AddMeshCommonSettingOptionsGroup
    {
        #region OPTION MEMBERS

        /// <summary>
        /// Checkbox plus length input for the hole removal radius, tied to the hole radius command.
        /// It is created only by InitializeSmallHoleRemovalModule(true), and its enabled state,
        /// watermark and default value are set by UpdateSmallHoleRemovalValues.
        /// </summary>
        private INumericInputOptionWithDefault _holeRemovalTolerance;

        /// <summary>
        /// The Id of the hole removal radius ini item (used for storing and setting the ini value)
        /// </summary>
        protected int HoleRemovalToleranceId;

        /// <summary>
        /// Horizontal outer row holding the label and the indented tolerance container. It is
        /// shown, hidden, enabled and disabled together with _holeRemovalTolContainer.
        /// </summary>
        private IOptionGroup _holeRemovalContainer;

        /// <summary>
        /// Vertical inner container that holds _holeRemovalTolerance and is nested, indented,
        /// inside _holeRemovalContainer.
        /// </summary>
        private IOptionGroup _holeRemovalTolContainer;

        #endregion

        #region CTOR

        static DirectMeshOptionsGroup() { }

        public DirectMeshOptionsGroup(IDynamicToolOptionsPanel panel, ISettingsOptionsGroupAdapter handler, IInteractionWindow window)
            : base(panel, handler, window)
        {
            // Each settings module is built here, in the order Dispose releases them; the panel's updates then
            // show the ones that apply to the settings and selection.
            InitializeElementShapeModule(true);
            InitializeNewDecompositionModule(true);
            InitializeSheetSizingBehaviorModule(true);
            InitializeElementSizeModule(true);
            InitializeCartesianSizeModule(true);
            InitializeConnectToleranceModule(true);
            InitializeKeyPointToleranceModule(true);
            InitializeCartesianGridSpacingModule(true);
            InitializeGrowthRateModule(true);
            InitializeCurvatureSizeFunctionModule(true);
            InitializeProximitySizeFunctionModule(true);
            InitializeElementOrderModule(true);
            InitializeBlockMaterialOptionModule(true);
            InitializeImproveAssociationModule(true);
            InitializeThicknessModule(true);
            InitializeSweepNumDivisionsModule(true);
            // This is the one module initializer defined in this class. It reads
            // HoleRemovalToleranceId when it creates the tolerance input.
            InitializeSmallHoleRemovalModule(true);
            InitializeDefeatureSizeModule(true);
        }

        #endregion

        #region OVERRIDE

        /// <summary>
        /// The base group is disposed first, then three modules are torn down with false. For the
        /// small-hole module that only clears its flag, so later update and disable calls on it
        /// return without effect, while its controls and handlers stay in place.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            InitializeSmallHoleRemovalModule(false);
            InitializeDefeatureSizeModule(false);
            InitializeCartesianSizeModule(false);
        }

        #endregion

        #region COMMAND HANDLER LOGIC

        /// <summary>
        /// Gets or sets a value indicating whether the base command handlers have been set up.
        /// </summary>
        protected bool IsMeshingTypeInitialized
        { get; set; }

        /// <summary>
        /// Sets the command handler.
        /// </summary>
        /// <param name="add">if set to <c>true</c> [add].</param>
        public override void SetupCommandHandlers(bool add)
        {
            // The hole radius command is attached or detached on every call, but the base handlers
            // are guarded by IsMeshingTypeInitialized so they are added once and removed once. For
            // example, add, add, remove, remove reaches the base only on the first add and the
            // first remove.
            UICommandHelper.SetCommandHandlers("Ami.SettingOptionsSFHoleRadius", AmiSettingOptionsSFRadius_Execute,
                                               AmiSettingOptionsSFRadius_Update, add);

            if (!add && IsMeshingTypeInitialized)
            {
                base.SetupCommandHandlers(add);
                IsMeshingTypeInitialized = false;
            }
            else if (!IsMeshingTypeInitialized && add)
            {
                base.SetupCommandHandlers(add);
                IsMeshingTypeInitialized = true;
            }
        }

        #endregion

        #region OPTIONS PANEL OPERATION

        /// <summary>
        /// Updates the options panel.  Called when the selection changes or a setting changes.
        /// </summary>
        public override void UpdateOptionsPanel()
        {
            // Only the active handler in the currently active window updates the panel.
            if (!Handler.IsActive || Window != InteractionWindow.ActiveWindow)
                return;
            if (AmiMeshHelper.IsMeshingInProgress() && !IsFromEnhancedProperties())
            {
                // do not allow UI updates while meshing in progress.
                return;
            }
            #region Initialization
            base.UpdateOptionsPanel();

            var noMeshByFilter = false;
            var hasConflictingSettings = false;
            var hasSheet = AmiMeshSettingsHelper.CheckModelHasSheetBodies(Window);
            // Only selected topologies that already have a mesh are considered by the checks
            // below.
            var entities = this.GetAllSelectedTopologiesThatHaveBeenMeshed();

            // In UpdateSelected mode with nothing meshed selected, the section is kept only if the
            // model has sheet bodies at all.
            if (Handler.CurrentToolMode == AddMeshToolMode.UpdateSelected && !entities.Any())
            {
                noMeshByFilter = hasSheet;
            }
            else
            {
                // With the body filter the selected bodies are tested; otherwise each selected
                // face is tested through its parent body. The result is true when at least one
                // visible, non-solid body is involved. For example, selecting a face of a visible
                // sheet body gives true, while faces only on solid bodies give false.
                noMeshByFilter = IsFilterByBody() ?
                             entities.Any(item => item is INominalBody && 
                                                  GraphicsSceneContext.IsBodyVisible(item as INominalBody, Window.VisualOverrides) && 
                                                  !AmiMeshSettingsHelper.IsSolidBody(item as INominalBody)) :
                             entities.Any(item => item is INominalFace && 
                                                  GraphicsSceneContext.IsBodyVisible(item.GetParent<INominalBody>(), Window.VisualOverrides) &&
                                                  !AmiMeshSettingsHelper.IsSolidBody(item.GetParent<INominalBody>()));

                var hasSolid = false;
                var hasSheetBody = false;
                // Visible parent bodies of the selected faces are scanned, and a conflict is
                // flagged as soon as both a solid and a non-solid body have been seen. For
                // example, faces on solid A then sheet B set hasSolid, then hasSheetBody with
                // hasSolid already true, so the loop stops. With the body filter on and only
                // bodies selected, this scan sees no faces and finds no conflict.
                foreach (var parentBody in entities.OfType<INominalFace>()
                                                     .Where(nomFace => nomFace != null)
                                                     .Select(nomFace => nomFace.GetParent<INominalBody>())
                                                     .Where(parentBody => parentBody != null && GraphicsSceneContext.IsBodyVisible(parentBody, Window.VisualOverrides)))
                {
                    if (AmiMeshSettingsHelper.IsSolidBody(parentBody))
                    {
                        hasSolid = true;
                        if (hasSheetBody)
                            hasConflictingSettings = true;
                    }
                    else
                    {
                        hasSheetBody = true;
                        if (hasSolid)
                            hasConflictingSettings = true;
                    }

                    if (hasConflictingSettings)
                        break;
                }
            }

            // The section stays available only when noMeshByFilter is true and there is no mix of
            // solid and sheet bodies. Because this runs after base.UpdateOptionsPanel, the hide
            // overrides any state set earlier in the call.
            if (!noMeshByFilter || hasConflictingSettings)
            {
                DisableSmallHoleSettings();
            }
            AdjustDecompositionSetting();
            // The settings panel may be absent, so alignment is refreshed only when it exists.
            if (Handler.SettingsPanel != null)
                Handler.SettingsPanel.UpdateAlignment();
            #endregion
        }

        #endregion

        #region GENERAL

        /// <summary>       
        /// Gets the header text.
        /// </summary>
        /// <value>The text.</value>
        protected override string HeaderText
        {
            get { return Properties.Resources.AmiAddToolMeshOptionsTitle; }
        }

        protected override Image HeaderImage
        {
            get { return Properties.ImageResources.AmiSolidOptions16; }
        }

        /// <summary>
        /// Only DefeaturingTolerance is answered here; every other type goes to the base. For
        /// DefeaturingTolerance a new settings object is returned, and it is filled only when the
        /// defeature module exists and its container is enabled. A positive size such as 0.002
        /// gives On with tolerance 0.002, while zero or a negative size gives Auto with a null
        /// tolerance. Otherwise the object is returned with nothing set.
        /// </summary>
        protected override IMelmedexMeshSettingsParameters GetCurrentValuesForValidation(AnalysisMeshSettingsParameterType propertyType)
        {
            AnalysisMeshValidationSettings returnValue = new AnalysisMeshValidationSettings();

            if (propertyType == AnalysisMeshSettingsParameterType.DefeaturingTolerance)
            {
                // defeaturing tolerance has associated type property.  Need to verify the two settings.
                if (IsDefeatureSizeInitialized && DefeatureSizeContainer.Enabled)
                {
                    if (DefeatureSize.Value > 0) { returnValue.MeshBasedDefeaturing = MeshBasedDefeaturingType.On; returnValue.DefeaturingTolerance = DefeatureSize.Value; }
                    else { returnValue.MeshBasedDefeaturing = MeshBasedDefeaturingType.Auto; returnValue.DefeaturingTolerance = null; }
                    base.GetCurrentValuesForValidation(propertyType);
                }
            }
            else
                return base.GetCurrentValuesForValidation(propertyType);

            return returnValue;
        }

        #endregion

        #region DISABLE SEETINGS


        /// <summary>
        /// Disables all settings by disabling all the containers.
        /// </summary>
        public override void DisableAllSettings()
        {
            // Base settings are disabled first, then the defeature and small-hole sections. Both
            // of those methods return without effect if their module was never initialized.
            base.DisableAllSettings();
          
            DisableDefeaturingSettings();
            DisableSmallHoleSettings();
        }

        /// <summary>
        /// Handles the face size changed.
        /// </summary>
        protected override void HandleDefeatureSizeValueChanged()
        {
            // The size input is mapped to a MeshBasedDefeaturing state. On the non-WPF path, and
            // only when the value is not the default, 0 gives Off, a negative value gives Auto
            // (both clear the input) and a positive value gives On; a default value leaves Auto.
            // On the WPF path, zero or a negative value gives Off only if the watermark currently
            // shows the Off text, otherwise Auto. This keeps the previous Off or Auto state when
            // the user empties the box.
            MeshBasedDefeaturingType state = MeshBasedDefeaturingType.Auto;

            if (!DefeatureSize.IsDefault && !IncubatorOptions.UseWPFToolOptions)
            {

                if (Accuracy.EqualLengths(this.DefeatureSize.Value,
                    0))
                {
                    // If the value is 0, then toggle it off
                    state = MeshBasedDefeaturingType.Off;
                    this.DefeatureSize.ClearValue();
                }
                else if (Accuracy.LengthIsNegative(this.DefeatureSize.Value))
                {
                    // If the value is negative, then toggle it to Automatic
                    state = MeshBasedDefeaturingType.Auto;
                    this.DefeatureSize.ClearValue();
                }
                else
                {
                    // Otherwise, toggle it on
                    state = MeshBasedDefeaturingType.On;
                }
            }
            else if (IncubatorOptions.UseWPFToolOptions)
            {
                if (Accuracy.EqualLengths(this.DefeatureSize.Value, 0)
                    || Accuracy.LengthIsNegative(this.DefeatureSize.Value))
                {
                    // determine if the value was cleared
                    state = ((this.DefeatureSize.WatermarkDisplayText == Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextOff)) ? 
                        MeshBasedDefeaturingType.Off : MeshBasedDefeaturingType.Auto;
                }
                else
                {
                    // Otherwise, toggle it on
                    state = MeshBasedDefeaturingType.On;
                }
            }
            // The base handler runs after the state is decided and before it is applied. The state
            // is sent as the enum's integer rendered as a string, and then the watermark is
            // refreshed from the updated settings.
            base.HandleDefeatureSizeValueChanged();

            ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.MeshBasedDefeaturing, Convert.ToString((int)state), ResolveSelectionForSettingsChange());
            UpdateDefeatureSizeValues();
        }

            /// <summary>
            /// Handles the cartesian face size changed.
            /// </summary>
        protected override void HandleCartesianSizeValueChanged()
        {
            // Same mapping as HandleDefeatureSizeValueChanged, applied to CartesianSize and its
            // watermark. The resulting integer is applied to the CartesianSizeType setting.
            MeshBasedDefeaturingType state = MeshBasedDefeaturingType.Auto;

            if (!CartesianSize.IsDefault && !IncubatorOptions.UseWPFToolOptions)
            {

                if (Accuracy.EqualLengths(this.CartesianSize.Value, 0))
                {
                    // If the value is 0, then toggle it off
                    state = MeshBasedDefeaturingType.Off;
                    this.CartesianSize.ClearValue();
                }
                else if (Accuracy.LengthIsNegative(this.CartesianSize.Value))
                {
                    // If the value is negative, then toggle it to Automatic
                    state = MeshBasedDefeaturingType.Auto;
                    this.CartesianSize.ClearValue();
                }
                else
                {
                    // Otherwise, toggle it on
                    state = MeshBasedDefeaturingType.On;
                }
            }
            else if (IncubatorOptions.UseWPFToolOptions)
            {
                if (Accuracy.EqualLengths(this.CartesianSize.Value, 0)
                    || Accuracy.LengthIsNegative(this.CartesianSize.Value))
                {
                    // determine if the value was cleared
                    state = ((this.CartesianSize.WatermarkDisplayText == Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextOff)) ?
                        MeshBasedDefeaturingType.Off : MeshBasedDefeaturingType.Auto;
                }
                else
                {
                    // Otherwise, toggle it on
                    state = MeshBasedDefeaturingType.On;
                }
            }
            base.HandleCartesianSizeValueChanged();

            ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.CartesianSizeType, Convert.ToString((int)state), ResolveSelectionForSettingsChange());
            UpdateCartesianSizeValues();
        }

        /// <summary>
        /// Completes the initialization of the auto defeaturing CheckBoxWithTextInput.
        /// </summary>
        /// 
        protected override void UpdateDefeatureSizeValues()
        {
            // The Off text is shown only when settings exist and defeaturing is Off; null
            // settings, Auto and On all show the Auto text. The WPF branch of
            // HandleDefeatureSizeValueChanged compares against this text to tell a cleared Off
            // from a cleared Auto.
            DefeatureSize.WatermarkDisplayText = (Handler.CurrentMeshSettings is not null && Handler.CurrentMeshSettings.MeshBasedDefeaturing == MeshBasedDefeaturingType.Off) ?
                Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextOff : Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextAuto;

            base.UpdateDefeatureSizeValues();
        }

        /// <summary>
        /// Completes the initialization of the Cartesian Size CheckBoxWithTextInput.
        /// </summary>
        /// 
        protected override void UpdateCartesianSizeValues()
        {
            // Same watermark rule as for defeaturing, keyed on CartesianSizeType being Off.
            // HandleCartesianSizeValueChanged reads it the same way.
            CartesianSize.WatermarkDisplayText = (Handler.CurrentMeshSettings is not null && Handler.CurrentMeshSettings.CartesianSizeType == CartesianSizeType.Off) ?
                Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextOff : Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextAuto;

            base.UpdateCartesianSizeValues();
        }


        /// <summary>
        /// The command is looked up on each call and nothing happens if it is not registered. It is
        /// always enabled, and it is checked only for a known true value with no conflict, so null,
        /// false and conflicting states all show unchecked.
        /// </summary>
        private void UpdateRadiusSfCheckBox(bool? radiusActive, bool hasConflict)
        {
            var cmd = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsSFHoleRadius");

            if (cmd == null)
                return;

            cmd.Enabled = true;
            cmd.Checked = radiusActive.HasValue && radiusActive.Value && !hasConflict;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is hole removal size section initialized.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is hole removal size section initialized; otherwise, <c>false</c>.
        /// </value>
        private bool IsSmallHoleRemovalInitialized
        { get; set; }

        /// <summary>
        /// Initializes the hole removal size section.
        /// </summary>
        private void InitializeSmallHoleRemovalModule(bool add)
        {
            // A teardown call only resets the flag; the created controls and registered handlers
            // are left as they are.
            if (!add && IsSmallHoleRemovalInitialized)
            {
                IsSmallHoleRemovalInitialized = false;
                return;
            }
            // A repeated add after initialization, or a teardown call on an uninitialized module,
            // returns here without building anything.
            if (IsSmallHoleRemovalInitialized || !add)
                return;

            //-------------------------------------------------
            // small hole removal radius section
            //  Description text
            _holeRemovalContainer = this.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            _holeRemovalContainer.SubItems.Add(this.CreateLabel(delegate { return Properties.Resources.DirectMeshRemoveHoleToleranceOptionLabel; }));
            _holeRemovalContainer.Hint = Properties.Resources.HoleRemovalRadiusHint;


            _holeRemovalTolContainer = this.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            // The input is created inside the inner container and bound to the handler,
            // HoleRemovalToleranceId and the hole radius command name, so its checkbox part raises
            // that command.
            _holeRemovalTolerance = this.CreateSelfContainedCheckBoxTextInputWithDefault(
                         _holeRemovalTolContainer.SubItems, OptionValueType.Length,
                         Handler, HoleRemovalToleranceId,
                         "Ami.SettingOptionsSFHoleRadius");
            _holeRemovalTolerance.WatermarkDisplayText = Properties.Resources.DirectMeshRemoveHoleToleranceWaterMarkDisplayText;

            _holeRemovalContainer.SubItems.Add(this.CreateIndentedContainer(_holeRemovalTolContainer));
            this.SubItems.Add(_holeRemovalContainer);

            AddAlignmentGroup(_holeRemovalTolerance);

            // The value-changed handler is keyed by the tolerance input, and the update handler
            // joins the update list shared by all modules.
            ModuleValueChangedHandlers.AddUnique(
                new KeyValuePair<object, ModuleValueChangedHandler>(
                                    _holeRemovalTolerance,
                                    HandleHoleRemovalToleranceValueChanged));

            ModuleUpdateHandlers.AddUnique(UpdateSmallHoleRemovalValues);
            // The flag is set last, so the update and disable methods only touch the controls
            // after all of them exist.
            IsSmallHoleRemovalInitialized = true;

        }

        /// <summary>
        /// Handles the ami setting hole radius execute event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        protected void AmiSettingOptionsSFRadius_Execute(object sender, UICommandEventArgs e)
        {
            // make sure all conditions of execution are valid
            if (!(sender is UICommand) || !Handler.IsActive || _disableCheckedChangedHandlers || Handler.CurrentMeshSettings is null)
            {
                // do not update the check state of the associated ini item
                return;
            }

            // Ends up true when hole removal has just been turned on, which decides whether the
            // tolerance box receives focus below.
            bool toogleStatus = false;

            // in immersive workflow mode
            if (IsFromEnhancedProperties())
            {
                // set the check state of the associated ini item
                var radiusSfState = ResolveBooleanPropertyValue(AnalysisMeshSettingsParameterType.RemoveSmallHoles);

                // Nothing is applied when the resolved value is known and the setting is either
                // empty or already equal to the current one. Otherwise the resolved value is
                // inverted, with null counting as false. For example, a null state applies true,
                // and a resolved true with a current false applies false.
                if (radiusSfState.HasValue && (IsMeshSettingEmpty(AnalysisMeshSettingsParameterType.RemoveSmallHoles) ||
                            radiusSfState.Value == Handler.CurrentMeshSettings.RemoveSmallHoles))
                {
                }
                else
                {
                    toogleStatus = !radiusSfState.HasValue || !radiusSfState.Value;
                    ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.RemoveSmallHoles, Convert.ToString(toogleStatus),
                                           ResolveSelectionForSettingsChange());
                }

                // Runs in both enhanced-properties cases, including the one where nothing was
                // applied above.
                ApplySettingChangesForEnhancedProperties();
            }
            // in traditional ribbon approach mode
            else
            {
                //we are here for the first time so take out the default value
                //assuming user updated the setting
                if (string.IsNullOrEmpty(Handler.CurrentMeshSettings.GetCurrentSettingValue(AnalysisMeshSettingsParameterType.RemoveSmallHoles.ToString())))
                {
                    // When no value is stored yet, the setting's default is the starting point
                    // before the flip. For example, a default of False becomes True.
                    toogleStatus = Convert.ToBoolean(GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.RemoveSmallHoles));
                }
                else
                {
                    toogleStatus = Convert.ToBoolean(Handler.CurrentMeshSettings.GetCurrentSettingValue(AnalysisMeshSettingsParameterType.RemoveSmallHoles.ToString()));
                }
                toogleStatus = !toogleStatus; //toogle value

                // In this mode the toggled value is written straight into CurrentMeshSettings
                // instead of going through ApplyMeshSettingsChange.
                Handler.CurrentMeshSettings.UpdateCurrentSettingValue(AnalysisMeshSettingsParameterType.RemoveSmallHoles, toogleStatus.ToString());
            }

            // The controls are refreshed first so that Enabled reflects the new state before focus
            // and validation use it.
            UpdateSmallHoleRemovalValues();
            //For consistency..move cursor to the tolerance textbox
            if (toogleStatus)
            {
                // A negative leftover value is cleared before focusing, so the user starts from an
                // empty box.
                if (_holeRemovalTolerance.Value < 0)
                {
                    _holeRemovalTolerance.ClearValue();
                }

                _holeRemovalTolerance.Focus();
            }

            // An enabled positive value that fails validation marks the handler invalid; this
            // method never sets it back to valid.
            if (_holeRemovalTolerance.Enabled && _holeRemovalTolerance.Value > 0 && !_holeRemovalTolerance.Validate())
            {
                Handler.IsSettingValid = false;
            }

            // The whole group is refreshed only when the tolerance input ended up disabled.
            if (!_holeRemovalTolerance.Enabled)
                Refresh();

        }

        /// <summary>
        /// Handles the ami setting hole radius update event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void AmiSettingOptionsSFRadius_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the hole removal radius changed.
        /// </summary>
        void HandleHoleRemovalToleranceValueChanged()
        {
            // The new value is validated against current values. HoleRemovalTolerance is not
            // handled locally in GetCurrentValuesForValidation, so the base supplies them.
            AmiMeshInputsValidationHelper.ValidatePropertyValueChange(AnalysisMeshSettingsParameterType.HoleRemovalTolerance,
                GetCurrentValuesForValidation(AnalysisMeshSettingsParameterType.HoleRemovalTolerance),
                _holeRemovalTolerance.Value);

            double? rootTolerance = null;
            bool hasConflict = false;
            // TryGetValue reports whether the selection disagrees on the tolerance and returns the
            // shared value, if any, through rootTolerance.
            if (Handler.CurrentMeshSettings is not null)
                hasConflict = Handler.CurrentMeshSettings.TryGetValue(AnalysisMeshValidationSettings.GetPropertyName(() => Handler.CurrentMeshSettings.HoleRemovalTolerance),
                                                                        Handler.CurrentMeshSettings.HoleRemovalTolerance,
                                                                        out rootTolerance);
            // The change is applied when there is no shared value, the selection conflicts, or the
            // entered value differs. For example, a root of 0.5 with 0.5 entered applies nothing,
            // while 0.6 entered applies 0.6.
            if (!rootTolerance.HasValue || hasConflict || !Accuracy.EqualLengths(_holeRemovalTolerance.Value, rootTolerance.Value))
            {
                //only fire settings change if the user has tried to set a value
                ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.HoleRemovalTolerance, Convert.ToString(_holeRemovalTolerance.Value), ResolveSelectionForSettingsChange());
                // The conflict entry is removed only after the user's value has been applied
                // across the selection.
                if (hasConflict)
                {
                    //Currently we overwrite a Mesh Setting conflict with the value entered by user. So, need to explicitly
                    //remove the conflict.
                    Handler.CurrentMeshSettings.Conflicts.Remove(AnalysisMeshValidationSettings.GetPropertyName(() => Handler.CurrentMeshSettings.HoleRemovalTolerance));
                }
            }
            UpdateSmallHoleRemovalValues();
        }


        /// <summary>
        /// Completes the initialization of the hole removal radius CheckBoxWithTextInput.
        /// </summary>
        private void UpdateSmallHoleRemovalValues()
        {
            // if the group isn't initialized then leave
            if (!IsSmallHoleRemovalInitialized)
                return;

            // Coarse meshing hides and disables both containers and skips all other state.
            if (Handler.MeshingType == MeshingType.Coarse)
            {
                this._holeRemovalContainer.Enabled = false;
                this._holeRemovalContainer.Visible = false;
                this._holeRemovalTolContainer.Enabled = false;
                this._holeRemovalTolContainer.Visible = false;
                return;
            }

            // start with the state in the selection
            bool? removeSmallHoles = null;
            var hasSmallHoleConflict = false;
            if (Handler.CurrentMeshSettings is not null)
                hasSmallHoleConflict = Handler.CurrentMeshSettings.TryGetValue(AnalysisMeshValidationSettings.GetPropertyName(() => Handler.CurrentMeshSettings.RemoveSmallHoles),
                                                                                Handler.CurrentMeshSettings.RemoveSmallHoles,
                                                                                out removeSmallHoles);

            // The default is used only when there is neither a stored value nor a conflict. With a
            // conflict, removeSmallHoles stays null; the two checks below never read .Value in
            // that case because hasSmallHoleConflict short-circuits them.
            if (!removeSmallHoles.HasValue && !hasSmallHoleConflict)
            {
                removeSmallHoles = Convert.ToBoolean(GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.RemoveSmallHoles));
            }

            UpdateRadiusSfCheckBox(removeSmallHoles, hasSmallHoleConflict);

            if (hasSmallHoleConflict || !removeSmallHoles.Value)
            {
                _holeRemovalTolerance.Enabled = false;
            }

            // Enabled input loses its watermark. When the input is disabled and holds zero or
            // less, it is emptied and shows the hint watermark instead; a disabled positive value
            // is kept.
            if (!hasSmallHoleConflict && removeSmallHoles.Value)
            {
                _holeRemovalTolerance.Enabled = true;
                _holeRemovalTolerance.WatermarkDisplayText = "";
            }
            else if (_holeRemovalTolerance.Value <= 0)
            {
                _holeRemovalTolerance.ClearValue();
                _holeRemovalTolerance.WatermarkDisplayText = Properties.Resources.DirectMeshRemoveHoleToleranceWaterMarkDisplayText;
            }

            double? radiusRootTolerance = null;
            // From here on, hasSmallHoleConflict holds the tolerance conflict rather than the
            // RemoveSmallHoles one.
            if (Handler.CurrentMeshSettings is not null)
                hasSmallHoleConflict = Handler.CurrentMeshSettings.TryGetValue(AnalysisMeshValidationSettings.GetPropertyName(() => Handler.CurrentMeshSettings.HoleRemovalTolerance),
                                                                                Handler.CurrentMeshSettings.HoleRemovalTolerance,
                                                                                out radiusRootTolerance);
            // Both containers are shown again here, which undoes any earlier hide from
            // DisableSmallHoleSettings until UpdateOptionsPanel hides them again.
            _holeRemovalContainer.Enabled = true;
            _holeRemovalContainer.Visible = true;
            _holeRemovalTolContainer.Enabled = true;
            _holeRemovalTolContainer.Visible = true;

            // The flags are reset before being worked out again so that no state from a previous
            // selection survives.
            _holeRemovalTolerance.HasConflicts = false;
            _holeRemovalTolerance.IsUserModified = false;
            _holeRemovalTolerance.ShowDefaultWatermark = false;

            if (hasSmallHoleConflict)
            {
                // only show radius conflict if something is selected, and there is a value
                _holeRemovalTolerance.HasConflicts = true;
                // On a conflict, a default is shown only when a selected item is also preselected,
                // more than one item is selected, and a shared value exists.
                if (Window.RootContext.Selection.Any(t => Window.RootContext.PreselectionList.Contains(t))  &&
                    Window.RootContext.Selection.Count > 1 && radiusRootTolerance.HasValue)
                {
                    _holeRemovalTolerance.DefaultValue = radiusRootTolerance.Value;
                }
            }
            else
            {
                // Without a conflict, the shared value becomes the default only when removal is on
                // and the value is above zero, and user-modified status is looked up for it.
                // Otherwise the default watermark is shown. removeSmallHoles may still be null
                // here if RemoveSmallHoles conflicted, so HasValue is checked first.
                if (removeSmallHoles.HasValue && removeSmallHoles.Value && radiusRootTolerance.HasValue && radiusRootTolerance.Value > 0)
                {
                    _holeRemovalTolerance.DefaultValue = radiusRootTolerance.Value;
                    _holeRemovalTolerance.IsUserModified = GetUserModifiedStatus(AnalysisMeshValidationSettings.GetPropertyName(() => Handler.CurrentMeshSettings.HoleRemovalTolerance));
                }
                else
                {
                    _holeRemovalTolerance.ShowDefaultWatermark = true;
                }
            }
        }

        #endregion


        #region DECOMPOSITION

        /// <summary>
        /// Adjusts the decomposition based on selection
        /// </summary>
        private void AdjustDecompositionSetting()
        {
            // Without a window or root context, the combo is left unchanged.
            if (Window == null || Window.RootContext == null)
                return;

            var selection = Window.RootContext.Selection;

            // Starting state: enabled only outside enhanced-properties mode.
            DecompositionCombo.Enabled = !IsFromEnhancedProperties();

            // Any blocking in the selection disables the combo and skips the visibility step.
            if (selection.OfType<IBlocking>().Any())
            {
                // any blocking
                DecompositionCombo.Enabled = false;
                return;
            }

            if (selection.Any())
            {
                var isBDconflict = Handler.CurrentMeshSettings is not null && Handler.CurrentMeshSettings.Conflicts.Contains(AnalysisMeshValidationSettings.GetPropertyName(() => Handler.CurrentMeshSettings.BlockingDecomposition));

                // With a selection, the combo also requires a selection that is not beams only and
                // no conflict on BlockingDecomposition. The visibility step that follows runs even
                // for an empty selection, but only in models with beam bodies, and hides the combo
                // when the model is beam only.
                DecompositionCombo.Enabled = !IsFromEnhancedProperties() && !AmiMeshSettingsHelper.isBeamSelectOnly(selection) && !isBDconflict;
            }

            // Beam Body case
            if (!AmiMeshSettingsHelper.CheckModelHasBeamBodies(Window))
                return;

            //Draft - hide decomposition combo when Beam only. 
            DecompositionCombo.Visible = !AmiMeshSettingsHelper.IsBeamOnlyModel(Window);
        }

        #endregion

        #region Options Disabling methods


        /// <summary>
        /// Disables all small hole removal settings.
        /// </summary>
        private void DisableSmallHoleSettings()
        {
            // Returns without effect before the module exists. Both containers are hidden as well
            // as disabled, and UpdateSmallHoleRemovalValues shows them again.
            if (!IsSmallHoleRemovalInitialized) return;
            _holeRemovalTolerance.Enabled = false;
            _holeRemovalTolContainer.Enabled = false;
            _holeRemovalContainer.Enabled = false;

            _holeRemovalTolContainer.Visible = false;
            _holeRemovalContainer.Visible = false;
        }

        #endregion

        /// <summary>
        /// Disables all faceted geometry defeaturing settings.
        /// </summary>
        private void DisableDefeaturingSettings()
        {
            // Only the input and its container are disabled; visibility is not changed.
            if (!IsDefeatureSizeInitialized) return;

            DefeatureSize.Enabled = false;
            DefeatureSizeContainer.Enabled = false;
        }

        /// <summary>
        /// Clears the MinMax values for textboxes enrolled to address
        /// validation issues during input.
        /// </summary>
        public override void ClearTextboxMinMaxValues()
        {
            base.ClearTextboxMinMaxValues();

            // After the base clears the other limits, the defeature input's maximum is raised to
            // 2147483647 so that typing intermediate values is not rejected.
            const double largeValue = Int32.MaxValue;
            DefeatureSize.MaximumValue = largeValue;

        }
    }
    #endregion
}
