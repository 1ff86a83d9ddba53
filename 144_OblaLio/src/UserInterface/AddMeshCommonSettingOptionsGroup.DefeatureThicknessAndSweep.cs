/*
 * Builds and refreshes part of a mesh-settings options panel: the defeature-size, thickness,
 * sweep-division and Cartesian-size inputs. Each optional input has an Initialize...Module(add)
 * method that creates its container and control once, adds it to SubItems, and registers a
 * value-changed handler and an update handler with the group. A later call with add false only
 * clears the initialized flag. Value-changed handlers validate the new value, write it through
 * ApplyMeshSettingsChange when it differs from the stored setting or the setting is in conflict,
 * and then remove the conflict entry. Update handlers read Handler.CurrentMeshSettings and the
 * selection to reset each control's conflict, watermark, user-modified, visible and enabled state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    internal partial class AddMeshCommonSettingOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Rewrites what the user types into a defeature-size style input before it is validated.
        /// The number -1, or a case-insensitive prefix of the Auto watermark text, means Auto; 0,
        /// or a prefix of the Off text, means Off. In either case the text is replaced by the
        /// numeric sentinel, the change is forced through, and MeshBasedDefeaturing is set to
        /// match. Any other input passes through untouched.
        /// </summary>
        private void OnPreValidateWithAutoAndOffDefaults(object sender, PreValidationEventArgs e)
        {
            // Only inputs that carry a default and a watermark can show the Auto/Off text, so any
            // other sender is left alone.
            var numericInput = sender as INumericInputOptionWithDefault;
            if (numericInput == null)
            {
                return;
            }

            string userInput = e.NewValue;
            // An empty entry must not reach the prefix match: StartsWith with an empty string is
            // true for both resource texts, so empty input would otherwise count as Auto.
            if (string.IsNullOrEmpty(userInput))
            {
                return;
            }

            bool isAutoDisiplayText = false;
            bool isOffDisiplayText = false;
            double doubleInput;

            // Numeric input takes only this path, so "0" and "-1" map directly. Any other number,
            // for example 2.5, leaves both flags false and is kept as typed. Parsing uses the
            // current culture.
            if (double.TryParse(e.NewValue, out doubleInput))
            {
                if (doubleInput.Equals(0))
                {
                    isOffDisiplayText = true;
                }
                else if (doubleInput.Equals(-1))
                {
                    isAutoDisiplayText = true;
                }
            }
            else
            {
                // Both flags are computed independently. If a short prefix matches both texts, the
                // ternaries below give Auto precedence.
                isAutoDisiplayText =
                        Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextAuto.StartsWith(userInput, StringComparison.CurrentCultureIgnoreCase);
                isOffDisiplayText =
                        Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextOff.StartsWith(userInput, StringComparison.CurrentCultureIgnoreCase);
            }

            if (isAutoDisiplayText || isOffDisiplayText)
            {
                // NewValue is text, so the sentinel is formatted with Convert.ToString: -1.0
                // stands for Auto and 0.0 for Off.
                e.NewValue = isAutoDisiplayText ? Convert.ToString(-1.0d) : Convert.ToString(0.0d);
                e.ForceValueChanged = true;
                // The sentinel is a mode, not a size the user entered, so the value is not marked
                // user-modified.
                e.IsUserModified = false;
                numericInput.WatermarkDisplayText = isAutoDisiplayText
                        ? Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextAuto
                        : Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextOff;

                // Without a settings object only the control's value and watermark change, and the
                // defeaturing mode is left as it was.
                if (Handler.CurrentMeshSettings != null)
                {
                    Handler.CurrentMeshSettings.MeshBasedDefeaturing = isAutoDisiplayText
                            ? MeshBasedDefeaturingType.Auto
                            : MeshBasedDefeaturingType.Off;
                }
            }
        }
        /// <summary>
        /// Writes a new defeature size to the mesh settings. TryGetValue reports whether the
        /// tolerance is in conflict across the selection and returns the stored value through
        /// ignoreValue. The change is applied when nothing is stored, when there is a conflict, or
        /// when the new value differs beyond length tolerance. Once applied, the conflict entry is
        /// removed. This handler does not refresh the control itself.
        /// </summary>
        protected virtual void HandleDefeatureSizeValueChanged()
        {
            // Validation against the current values for the tolerance parameter runs before
            // anything is compared or written.
            AmiMeshInputsValidationHelper.ValidatePropertyValueChange(AnalysisMeshSettingsParameterType.DefeaturingTolerance, GetCurrentValuesForValidation(AnalysisMeshSettingsParameterType.DefeaturingTolerance), DefeatureSize.Value);
            double? ignoreValue = null;
            bool isSettingExistInConflictDictionary = false;
            if (this.Handler.CurrentMeshSettings != null)
            {
                isSettingExistInConflictDictionary = this.Handler.CurrentMeshSettings.TryGetValue(AnalysisMeshValidationSettings.GetPropertyName<double?>(() => this.Handler.CurrentMeshSettings.DefeaturingTolerance),
                        this.Handler.CurrentMeshSettings.DefeaturingTolerance,
                        out ignoreValue);
            }

            // Example: stored 0.5, new 0.5, no conflict: all three tests are false and nothing is
            // written. Stored 0.5, new 0.6: EqualLengths fails and the change is applied. When
            // ignoreValue is null the first test is already true, and the || stops before
            // ignoreValue.Value is read.
            if (!ignoreValue.HasValue | isSettingExistInConflictDictionary || !Accuracy.EqualLengths(this.DefeatureSize.Value, ignoreValue.Value))
            {
                this.ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.DefeaturingTolerance,
                                         Convert.ToString(this.DefeatureSize.Value),
                                        ResolveSelectionForSettingsChange());
                // A conflict is only reported when CurrentMeshSettings was non-null above, so the
                // settings can be dereferenced here.
                if (isSettingExistInConflictDictionary)
                {
                    this.Handler.CurrentMeshSettings.Conflicts.Remove(AnalysisMeshValidationSettings.GetPropertyName<double?>(() => this.Handler.CurrentMeshSettings.DefeaturingTolerance));
                }
            }
        }

        /// <summary>
        /// Rebuilds the defeature-size control from the current settings and selection. It resets
        /// the control to a visible, enabled, unflagged baseline, then disables or hides it for
        /// some blocking decompositions. Next it either keeps the typed value or shows a conflict,
        /// the stored value or a watermark. For a positive, non-conflicting size it revalidates the
        /// minimum-size inputs, and it finishes with the selection rules in
        /// AdjustDefeatureSizeSetting.
        /// </summary>
        protected virtual void UpdateDefeatureSizeValues()
        {
            // if not initialized, simply return.
            if (!IsDefeatureSizeInitialized)
            {
                return;
            }

            // True only when settings exist and their defeaturing mode is explicitly Auto; a null
            // mode counts as not Auto.
            bool autoMeshDefeature = this.Handler.CurrentMeshSettings != null && this.Handler.CurrentMeshSettings.MeshBasedDefeaturing.HasValue
                                     && (this.Handler.CurrentMeshSettings.MeshBasedDefeaturing.Value == MeshBasedDefeaturingType.Auto);

            // Each refresh starts from this baseline so that flags from the previous selection do
            // not carry over; later steps only switch parts off or back on.
            DefeatureSizeContainer.Visible = true;
            DefeatureSize.HasConflicts = false;
            DefeatureSize.ShowDefaultWatermark = false;
            DefeatureSize.IsUserModified = false;
            DefeatureSize.Visible = true;
            DefeatureSize.Enabled = true;

            if (this.ActiveBlockingDecomposition != null)
            {
                // Hexagonal create-plane and create-line keep the size visible but read-only.
                // Triangular create-plane also hides it. Every other decomposition keeps the
                // baseline.
                switch ((BlockingDecompositionType)this.ActiveBlockingDecomposition)
                {
                    case BlockingDecompositionType.HexagonalCreatePlane:
                    case BlockingDecompositionType.HexagonalCreateLine:
                        this.DefeatureSize.Enabled = false;
                        break;
                    case BlockingDecompositionType.TriangularCreatePlane:
                        this.DefeatureSize.Enabled = false;
                        this.DefeatureSize.Visible = false;
                        break;
                }
            }



            // get settings value from mesh settings first.
            double? settingValue = null;
            bool isSettingExistInConflictDictionary = false;
            if (this.Handler.CurrentMeshSettings != null)
            {
                isSettingExistInConflictDictionary = this.Handler.CurrentMeshSettings.TryGetValue(AnalysisMeshValidationSettings.GetPropertyName<double?>(() => this.Handler.CurrentMeshSettings.DefeaturingTolerance),
                        this.Handler.CurrentMeshSettings.DefeaturingTolerance,
                        out settingValue);
            }

            // When the selection is valid, nothing is stored and the control already holds a
            // positive default, that value is kept and marked user-modified instead of being
            // cleared.
            if (this.Handler.IsValidMeshingSelection && (!settingValue.HasValue) && ( (this.DefeatureSize.DefaultValue > 0.0d)))
            {
                this.DefeatureSize.IsUserModified = true;
            }
            else
            {
                // In every other case the current value is discarded and the control is rebuilt
                // from the stored setting.
                this.DefeatureSize.ClearValue();
                if (isSettingExistInConflictDictionary)
                {
                    this.DefeatureSize.HasConflicts = true;
                    this.DefeatureSize.ConflictHint = Properties.Resources.DefeatureSizeConflictHint;
                    // In a conflict, the stored value becomes the default only while
                    // IsHoverOverSelection is true; otherwise only the conflict hint is shown.
                    if (IsHoverOverSelection() && settingValue.HasValue)
                    {
                        this.DefeatureSize.DefaultValue = settingValue.Value;
                    }
                }
                else
                {
                    // A positive stored value is a real tolerance. Example: stored 0.002 with mode
                    // not Auto gives default 0.002, with the user-modified flag taken from
                    // GetUserModifiedStatus. With mode Auto the size is never marked
                    // user-modified.
                    if (settingValue.HasValue && (settingValue.Value > 0.0d))
                    {
                        this.DefeatureSize.DefaultValue = settingValue.Value;
                        this.DefeatureSize.IsUserModified = !autoMeshDefeature && this.GetUserModifiedStatus(AnalysisMeshValidationSettings.GetPropertyName<double?>(() => this.Handler.CurrentMeshSettings.DefeaturingTolerance));
                        
                        if (this.Handler.MeshingType == MeshingType.MESH_THICK && autoMeshDefeature)
                        {
                            // mesh defeaturing is default value for thick mesh
                            this.DefeatureSize.ShowDefaultWatermark = true;
                        }
                    }
                    else if (settingValue.HasValue && (settingValue.Value < 0.0d))
                    {
                        // A negative stored value, such as the -1 Auto sentinel, becomes the
                        // default but is shown through the watermark rather than as a typed size.
                        this.DefeatureSize.DefaultValue = settingValue.Value;
                        this.DefeatureSize.ShowDefaultWatermark = true;
                    }
                    else
                    {
                        // A zero or missing value leaves only the watermark. For structural
                        // physics, a watermark text stored in WatermarkDefaults under the
                        // tolerance's property name replaces the standard one.
                        this.DefeatureSize.ShowDefaultWatermark = true;
                        if ((AmiMeshHelper.GetPhysicsType() == PhysicsType.Structural) && (this.Handler.CurrentMeshSettings != null) && (this.Handler.CurrentMeshSettings.WatermarkDefaults != null) &&
                               this.Handler.CurrentMeshSettings.WatermarkDefaults.ContainsKey(AnalysisMeshValidationSettings.GetPropertyName<double?>(() => this.Handler.CurrentMeshSettings.DefeaturingTolerance)))
                        {
                            this.DefeatureSize.WatermarkDisplayText = this.Handler.CurrentMeshSettings.WatermarkDefaults[AnalysisMeshValidationSettings.GetPropertyName<double?>(() => this.Handler.CurrentMeshSettings.DefeaturingTolerance)];
                        }
                    }
                }
            }

            // Minimum sizes are checked only against a real positive defeature size, so Auto (-1),
            // Off (0) and conflicts skip these checks. Each enabled, positive minimum-size input
            // that fails Validate sets the settings state to invalid. A passing input never sets
            // it back to valid.
            if (this.DefeatureSize.Value > 0.0d && !this.DefeatureSize.HasConflicts)
            {
                // This update runs before either minimum-size input is validated.
                UpdateTempMinSizeValue();
                if (_proximityMinimumSize.Enabled && _proximityMinimumSize.Value > 0.0d)
                {
                    if (!_proximityMinimumSize.Validate())
                    {
                        Handler.IsSettingValid = false;
                    }
                }

                if (_curvatureMinimumSize.Enabled && _curvatureMinimumSize.Value > 0.0d)
                {
                    if (!_curvatureMinimumSize.Validate())
                    {
                        Handler.IsSettingValid = false;
                    }
                }
            }
            // Runs last, so its selection rules override the enabled and visible state set above.
            AdjustDefeatureSizeSetting();
        }
        /// <summary>
        /// Applies limits that depend on the selection. The size is disabled when any blocking is
        /// selected. Otherwise, for models with beam bodies, the container is hidden in beam-only
        /// models and the size is disabled when only beams are selected. Models without beams keep
        /// the state set by the caller, and nothing changes when there is no window or root
        /// context.
        /// </summary>
        private void AdjustDefeatureSizeSetting()
        {
            if (Window != null &&
               Window.RootContext != null)
            {
                // The cast requires the root context to implement IHasSelection.
                var context = ((IHasSelection)Window.RootContext).Selection;
                var blockingList = context.OfType<IBlocking>();
                if (blockingList.Any())
                {
                    this.DefeatureSize.Enabled = false;
                }
                else
                {
                    if (!AmiMeshSettingsHelper.CheckModelHasBeamBodies(Window))
                    {
                        return;
                    }
                    if (AmiMeshSettingsHelper.IsBeamOnlyModel(Window))
                    {
                        DefeatureSizeContainer.Visible = false;
                    }
                    this.DefeatureSize.Enabled = !AmiMeshSettingsHelper.isBeamSelectOnly(context);
                }
            }
        }
        protected bool IsThicknessInitialized { get; set; }
        /// <summary>
        /// Adds or drops the thickness module. With add true on an uninitialized module, the
        /// control is created. With add false on an initialized module, only the flag is cleared;
        /// the control, container and registered handlers stay, but UpdateThicknessValue stops
        /// refreshing them. Every other combination returns without change, so a repeated call has
        /// no effect.
        /// </summary>
        protected void InitializeThicknessModule(bool add)
        {
            if (!add && IsThicknessInitialized)
            {
                IsThicknessInitialized = false;
                return;
            }

            if (IsThicknessInitialized || !add)
            {
                return;
            }

            ThicknessContainer = CreateItemContainer();
            // The Positive value type, MinimumValue 0 and DefaultValue 0 set below make zero the
            // unset state, shown through the watermark.
            Thickness = CreateTextInputWithDefault(ThicknessContainer.SubItems, OptionValueType.Positive, () => $"{Properties.Resources.ThinSweepThickness}:", Handler, ThicknessId);
            Thickness.ShowDefaultWatermark = true;
            Thickness.Hint = Properties.Resources.ThinSweepThicknessHint;
            Thickness.DecimalPlaces = 6;
            Thickness.DefaultValue = 0.0;
            Thickness.MinimumValue = 0.0;
            Thickness.WatermarkDisplayText = Properties.Resources.TextInputDefaultWatermark;

            SubItems.Add(ThicknessContainer);
            // The value-changed handler is keyed by the control, and the update handler is added
            // to the list of refresh handlers.
            this.ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(this.Thickness, this.HandleThicknessValueChanged));
            this.ModuleUpdateHandlers.AddUnique(new ModuleUpdateHandler(this.UpdateThicknessValue));
            // The flag is set last, so a refresh that runs before this point returns early.
            IsThicknessInitialized = true;
        }

        /// <summary>
        /// Follows the same steps as the defeature-size handler, with an EqualDoubles comparison.
        /// It always refreshes the control afterwards, so the conflict and user-modified state
        /// reflect the value just written.
        /// </summary>
        private void HandleThicknessValueChanged()
        {
            AmiMeshInputsValidationHelper.ValidatePropertyValueChange(AnalysisMeshSettingsParameterType.Thickness, GetCurrentValuesForValidation(AnalysisMeshSettingsParameterType.Thickness), this.Thickness.Value);

            double? ignoreValue = null;
            bool isSettingExistInConflictDictionary = false;
            if (this.Handler.CurrentMeshSettings != null)
            {
                isSettingExistInConflictDictionary = this.Handler.CurrentMeshSettings.TryGetValue(AnalysisMeshValidationSettings.GetPropertyName<double?>(() => this.Handler.CurrentMeshSettings.Thickness),
                        this.Handler.CurrentMeshSettings.Thickness,
                        out ignoreValue);
            }

            // Example: stored 1.5, new 1.5, no conflict: skipped. New 2: applied and any conflict
            // entry removed.
            if (!ignoreValue.HasValue | isSettingExistInConflictDictionary || !Accuracy.EqualDoubles(this.Thickness.Value, ignoreValue.Value))
            {
                this.ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.Thickness,
                                        Convert.ToString(this.Thickness.Value),
                                       ResolveSelectionForSettingsChange());
                if (isSettingExistInConflictDictionary)
                {
                    this.Handler.CurrentMeshSettings.Conflicts.Remove(AnalysisMeshValidationSettings.GetPropertyName<double?>(() => this.Handler.CurrentMeshSettings.Thickness));
                }
            }

            // The refresh also runs when nothing was applied.
            UpdateThicknessValue();
        }

        /// <summary>
        /// Rebuilds the thickness control. It starts hidden, disabled, unflagged and with the
        /// default watermark. It is shown only for the ThinSweep decomposition, and enabled only
        /// when settings exist and no blocking is selected. The value is then either kept as typed
        /// or rebuilt from the stored setting.
        /// </summary>
        private void UpdateThicknessValue()
        {
            // if not initialized, simply return.
            if (!IsThicknessInitialized)
            {
                return;
            }

            // Window must be non-null here, and its RootContext must implement IHasSelection.
            ICollection<IEvaluation> selection = ((IHasSelection)Window.RootContext).Selection;
            this.Thickness.HasConflicts = false;
            this.Thickness.ShowDefaultWatermark = false;
            this.Thickness.IsUserModified = false;
            this.Thickness.Visible = false;
            this.Thickness.Enabled = false;
            this.Thickness.WatermarkDisplayText = Properties.Resources.TextInputDefaultWatermark;

            // get thickness value from mesh settings first.
            double? settingValue = null;
            bool isSettingExistInConflictDictionary = false;
            bool isThicknessEnabled = false;
            if (this.Handler.CurrentMeshSettings != null)
            {
                isSettingExistInConflictDictionary = this.Handler.CurrentMeshSettings.TryGetValue(AnalysisMeshValidationSettings.GetPropertyName<double?>(() => this.Handler.CurrentMeshSettings.Thickness),
                        this.Handler.CurrentMeshSettings.Thickness,
                        out settingValue);
                // Enabling depends only on whether settings exist, not on whether the value
                // conflicts.
                isThicknessEnabled = true;
            }

            // If blockings are selected, no need update thickness Value.
            var blockingList = selection.OfType<IBlocking>();
            if (blockingList.Any())
            {
                isThicknessEnabled = false;
            }

            if (this.ActiveBlockingDecomposition != null && (this.ActiveBlockingDecomposition == BlockingDecompositionType.ThinSweep))
            {
                this.Thickness.Visible = true;
                this.Thickness.Enabled = isThicknessEnabled;
            }

            // This test uses the current Value rather than DefaultValue. A positive thickness with
            // no stored value and a valid selection is kept and flagged as user-modified.
            if (this.Handler.IsValidMeshingSelection && (!settingValue.HasValue) && (this.Thickness.Value > 0.0d))
            {
                this.Thickness.IsUserModified = true;
            }
            else
            {
                this.Thickness.ClearValue();
                // The default is reset to 0 so that a thickness stored for the previous selection
                // does not remain on the control.
                this.Thickness.DefaultValue = 0.0;
                if (isSettingExistInConflictDictionary)
                {
                    this.Thickness.HasConflicts = true;
                    this.Thickness.ConflictHint = Properties.Resources.ThinSweepThicknessConflictHint;
                    if (IsHoverOverSelection() && settingValue.HasValue)
                    {
                        this.Thickness.DefaultValue = settingValue.Value;
                    }
                }
                else if (settingValue.HasValue)
                {
                    // Any stored value, including 0, becomes the default; unlike the defeature
                    // size, the sign is not tested.
                    this.Thickness.DefaultValue = settingValue.Value;
                    this.Thickness.IsUserModified = this.GetUserModifiedStatus(AnalysisMeshValidationSettings.GetPropertyName<double?>(() => this.Handler.CurrentMeshSettings.Thickness));
                }
            }
        }
        protected bool IsSweepNumDivisionsInitialized { get; set; }
        /// <summary>
        /// Uses the same add/drop rules as the thickness module: it creates the control once on
        /// add, only clears the flag on drop, and ignores every other combination.
        /// </summary>
        protected void InitializeSweepNumDivisionsModule(bool add)
        {
            if (!add && IsSweepNumDivisionsInitialized)
            {
                IsSweepNumDivisionsInitialized = false;
                return;
            }

            if (IsSweepNumDivisionsInitialized || !add)
            {
                return;
            }

            // The spin input created below accepts integers from 0 through 100000, and its default
            // of 0 is the unset state.
            SweepNumDivisionsContainer = CreateItemContainer();
            // SpinInput WatermarkDisplayText has to be initialized 1st, otherwise will get exception
            SweepNumDivisions = CreateIntegerSpinInputWithDefault(SweepNumDivisionsContainer.SubItems, 
                                                        () => $"{Properties.Resources.ThinSweepNumDivisions}:", 
                                                        Handler, 0, 100000, SweepNumDivisionsId);
            SweepNumDivisions.ShowDefaultWatermark = true;
            SweepNumDivisions.Hint = Properties.Resources.ThinSweepNumDivisionsHint;
            SweepNumDivisions.DefaultValue = 0.0;
            SweepNumDivisions.WatermarkDisplayText = Properties.Resources.TextInputDefaultWatermark;

            SubItems.Add(SweepNumDivisionsContainer);
            // Registers the value-changed handler for the spin control and adds its refresh to the
            // list of update handlers.
            this.ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(this.SweepNumDivisions, this.HandleSweepNumDivisionsValueChanged));
            this.ModuleUpdateHandlers.AddUnique(new ModuleUpdateHandler(this.UpdateSweepNumDivisionsValue));
            IsSweepNumDivisionsInitialized = true;
        }

        /// <summary>
        /// Follows the same steps as the thickness handler, but compares integers exactly. Example:
        /// stored 4, new 4, no conflict: skipped. New 5: applied. The control is then refreshed.
        /// </summary>
        private void HandleSweepNumDivisionsValueChanged()
        {
            AmiMeshInputsValidationHelper.ValidatePropertyValueChange(AnalysisMeshSettingsParameterType.SweepNumDivisions, GetCurrentValuesForValidation(AnalysisMeshSettingsParameterType.SweepNumDivisions), this.SweepNumDivisions.Value);

            int? ignoreValue = null;
            bool isSettingExistInConflictDictionary = false;
            if (this.Handler.CurrentMeshSettings != null)
            {
                isSettingExistInConflictDictionary = this.Handler.CurrentMeshSettings.TryGetValue(AnalysisMeshValidationSettings.GetPropertyName<int?>(() => this.Handler.CurrentMeshSettings.SweepNumDivisions),
                        this.Handler.CurrentMeshSettings.SweepNumDivisions,
                        out ignoreValue);
            }

            if (!ignoreValue.HasValue | isSettingExistInConflictDictionary || (this.SweepNumDivisions.Value != ignoreValue.Value))
            {
                this.ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.SweepNumDivisions,
                                        Convert.ToString(this.SweepNumDivisions.Value),
                                       ResolveSelectionForSettingsChange());
                if (isSettingExistInConflictDictionary)
                {
                    this.Handler.CurrentMeshSettings.Conflicts.Remove(AnalysisMeshValidationSettings.GetPropertyName<int?>(() => this.Handler.CurrentMeshSettings.SweepNumDivisions));
                }
            }

            UpdateSweepNumDivisionsValue();
        }

        /// <summary>
        /// Rebuilds the sweep-division control with the same rules as thickness. It is visible only
        /// for ThinSweep, and enabled only when settings exist and no blocking is selected. The
        /// value is then kept, or rebuilt from the stored or conflicting setting.
        /// </summary>
        private void UpdateSweepNumDivisionsValue()
        {
            // if not initialized, simply return.
            if (!IsSweepNumDivisionsInitialized)
            {
                return;
            }

            // Window must be non-null here, and its RootContext must implement IHasSelection.
            ICollection<IEvaluation> selection = ((IHasSelection)Window.RootContext).Selection;
            this.SweepNumDivisions.HasConflicts = false;
            this.SweepNumDivisions.ShowDefaultWatermark = false;
            this.SweepNumDivisions.IsUserModified = false;
            this.SweepNumDivisions.Visible = false;
            this.SweepNumDivisions.Enabled = false;
            this.SweepNumDivisions.WatermarkDisplayText = Properties.Resources.TextInputDefaultWatermark;

            // get division count from mesh settings first.
            int? settingValue = null;
            bool isSettingExistInConflictDictionary = false;
            bool isSweepNumDivisionsEnabled = false;
            if (this.Handler.CurrentMeshSettings != null)
            {
                isSettingExistInConflictDictionary = this.Handler.CurrentMeshSettings.TryGetValue(AnalysisMeshValidationSettings.GetPropertyName<int?>(() => this.Handler.CurrentMeshSettings.SweepNumDivisions),
                        this.Handler.CurrentMeshSettings.SweepNumDivisions,
                        out settingValue);
                isSweepNumDivisionsEnabled = true;
            }

            // If blockings are selected, no need update division count.
            var blockingList = selection.OfType<IBlocking>();
            if (blockingList.Any())
            {
                isSweepNumDivisionsEnabled = false;
            }

            if (this.ActiveBlockingDecomposition != null && (this.ActiveBlockingDecomposition == BlockingDecompositionType.ThinSweep))
            {
                this.SweepNumDivisions.Visible = true;
                this.SweepNumDivisions.Enabled = isSweepNumDivisionsEnabled;
            }

            // Only a positive division count is kept when nothing is stored; the spin's minimum
            // of 0 does not count as a value to keep.
            if (this.Handler.IsValidMeshingSelection && (!settingValue.HasValue) && (this.SweepNumDivisions.Value > 0.0d))
            {
                this.SweepNumDivisions.IsUserModified = true;
            }
            else
            {
                this.SweepNumDivisions.ClearValue();
                // Resetting the default to 0 drops a count left over from the previous selection
                // before the stored setting is consulted.
                this.SweepNumDivisions.DefaultValue = 0.0;
                if (isSettingExistInConflictDictionary)
                {
                    // For sweep divisions, a conflict sets only the conflict flag. The stored
                    // count becomes the default only while the pointer hovers over the selection.
                    this.SweepNumDivisions.HasConflicts = true;
                    if (IsHoverOverSelection() && settingValue.HasValue)
                    {
                        this.SweepNumDivisions.DefaultValue = settingValue.Value;
                    }
                }
                else if (settingValue.HasValue)
                {
                    // Any stored count, including 0, becomes the default, and the user-modified
                    // flag comes from GetUserModifiedStatus.
                    this.SweepNumDivisions.DefaultValue = settingValue.Value;
                    this.SweepNumDivisions.IsUserModified = this.GetUserModifiedStatus(AnalysisMeshValidationSettings.GetPropertyName<int?>(() => this.Handler.CurrentMeshSettings.SweepNumDivisions));
                }
            }
        }

        protected bool IsCartesianSizeInitialized { get; set; }

        /// <summary>
        /// Creates the Cartesian size input under the same add/drop rules as the other modules. It
        /// starts with the Auto watermark, and the Cartesian pre-validation handler is hooked up so
        /// that Auto and Off words or sentinels are accepted.
        /// </summary>
        protected void InitializeCartesianSizeModule(bool add)
        {
            if (!add && IsCartesianSizeInitialized)
            {
                IsCartesianSizeInitialized = false;
                return;
            }

            if (IsCartesianSizeInitialized || !add)
            {
                return;
            }

            CartesianSizeContainer = CreateItemContainer();
            CartesianSize = CreateTextInputWithDefault(CartesianSizeContainer.SubItems, OptionValueType.Positive, () => Properties.Resources.CartesianSize, Handler, CartesianSizeId);
            CartesianSize.ShowDefaultWatermark = true;
            CartesianSize.WatermarkDisplayText = Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextAuto;
            // The subscription is made on the newly created control, so each created control
            // receives it once.
            CartesianSize.PreValidate += OnCartesianPreValidateWithAutoAndOffDefaults;

            CartesianSize.Hint = Properties.Resources.CartesianSizeHint;
            CartesianSize.DecimalPlaces = 6;
            SubItems.Add(CartesianSizeContainer);
            this.ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(this.CartesianSize, this.HandleCartesianSizeValueChanged));
            this.ModuleUpdateHandlers.AddUnique(new ModuleUpdateHandler(this.UpdateCartesianSizeValues));
            IsCartesianSizeInitialized = true;
        }

        /// <summary>
        /// Performs the same text-to-sentinel conversion as the defeature pre-validation, using the
        /// same Auto and Off resource texts. The matched mode is written to CartesianSizeType
        /// instead of MeshBasedDefeaturing.
        /// </summary>
        private void OnCartesianPreValidateWithAutoAndOffDefaults(object sender, PreValidationEventArgs e)
        {
            var numericInput = sender as INumericInputOptionWithDefault;
            if (numericInput == null)
            {
                return;
            }

            string userInput = e.NewValue;
            // Empty input returns here, because StartsWith with an empty string would match both
            // texts.
            if (string.IsNullOrEmpty(userInput))
            {
                return;
            }

            bool isAutoDisiplayText = false;
            bool isOffDisiplayText = false;
            double doubleInput;

            // Only exactly 0 or -1 map to a mode. Other numbers, and text matching neither prefix,
            // pass through unchanged.
            if (double.TryParse(e.NewValue, out doubleInput))
            {
                if (doubleInput.Equals(0))
                {
                    isOffDisiplayText = true;
                }
                else if (doubleInput.Equals(-1))
                {
                    isAutoDisiplayText = true;
                }
            }
            else
            {
                isAutoDisiplayText =
                        Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextAuto.StartsWith(userInput, StringComparison.CurrentCultureIgnoreCase);
                isOffDisiplayText =
                        Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextOff.StartsWith(userInput, StringComparison.CurrentCultureIgnoreCase);
            }

            if (isAutoDisiplayText || isOffDisiplayText)
            {
                // The sentinel -1 means Auto and 0 means Off. The value is forced through and is
                // not counted as user-modified.
                e.NewValue = isAutoDisiplayText ? Convert.ToString(-1.0d) : Convert.ToString(0.0d);
                e.ForceValueChanged = true;
                e.IsUserModified = false;
                numericInput.WatermarkDisplayText = isAutoDisiplayText
                        ? Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextAuto
                        : Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextOff;

                // Without a settings object only the control text and watermark change.
                if (Handler.CurrentMeshSettings != null)
                {
                    Handler.CurrentMeshSettings.CartesianSizeType = isAutoDisiplayText
                            ? CartesianSizeType.Auto
                            : CartesianSizeType.Off;
                }
            }
        }
        /// <summary>
        /// Writes a new Cartesian size under the same rules as the defeature size, comparing with
        /// EqualLengths. The conflict entry is removed once the value is applied, and the control
        /// is not refreshed here.
        /// </summary>
        protected virtual void HandleCartesianSizeValueChanged()
        {
            AmiMeshInputsValidationHelper.ValidatePropertyValueChange(AnalysisMeshSettingsParameterType.CartesianSize, GetCurrentValuesForValidation(AnalysisMeshSettingsParameterType.CartesianSize), CartesianSize.Value);
            double? ignoreValue = null;
            bool isSettingExistInConflictDictionary = false;
            if (this.Handler.CurrentMeshSettings != null)
            {
                isSettingExistInConflictDictionary = this.Handler.CurrentMeshSettings.TryGetValue(AnalysisMeshValidationSettings.GetPropertyName<double?>(() => this.Handler.CurrentMeshSettings.CartesianSize),
                        this.Handler.CurrentMeshSettings.CartesianSize,
                        out ignoreValue);
            }

            // Example: stored 0.01, new 0.01, no conflict: nothing is written. Stored 0.01, new
            // 0.02: applied. When nothing is stored, the first test is true and ignoreValue.Value
            // is never read.
            if (!ignoreValue.HasValue | isSettingExistInConflictDictionary || !Accuracy.EqualLengths(this.CartesianSize.Value, ignoreValue.Value))
            {
                this.ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.CartesianSize,
                                         Convert.ToString(this.CartesianSize.Value),
                                        ResolveSelectionForSettingsChange());
                if (isSettingExistInConflictDictionary)
                {
                    // Reached only when TryGetValue reported a conflict, which requires
                    // CurrentMeshSettings to be non-null.
                    this.Handler.CurrentMeshSettings.Conflicts.Remove(AnalysisMeshValidationSettings.GetPropertyName<double?>(() => this.Handler.CurrentMeshSettings.CartesianSize));
                }
            }
        }
    }
}
