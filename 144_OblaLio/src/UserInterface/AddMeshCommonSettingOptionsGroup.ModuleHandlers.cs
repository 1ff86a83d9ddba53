/*
 * Part of the global mesh settings group. It reports which blocking decomposition is active,
 * exposes a list of decomposition names, resolves a tri-state boolean setting for the current
 * selection, and recomputes conflict flags and hints on the size options when one of them is
 * validated. ResolveBooleanPropertyValue tries the current tetrahedral tool settings first. It
 * then falls back to root settings for an empty selection, and then to per-body or per-face
 * values, returning null for selections it cannot resolve to one kind. OnValidationChanged first
 * derives conflicts from cross-validation, then lets size-control overrides replace them.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Provides a way to configure global mesh settings
    /// </summary>
    internal partial class AddMeshCommonSettingOptionsGroup: DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Static, so every instance shares this one list, and DecompositionValues hands out that
        /// same list rather than a copy.
        /// </summary>
        private static List<string> decompositionValues = new List<string>();

        public bool IsLoadBlocking()
        {
            // With no active decomposition (null) this returns false, just as for any other type.
            if(ActiveBlockingDecomposition.HasValue && ActiveBlockingDecomposition.Value == BlockingDecompositionType.Loads)
            {
                return true;
            }
            return false;
        }

        public bool IsBoundingBoxBlocking()
        {
            if (ActiveBlockingDecomposition.HasValue && ActiveBlockingDecomposition.Value == BlockingDecompositionType.BoundingBox)
            {
                return true;
            }
            return false;
        }

        public IList<string> DecompositionValues
        {
            get
            {
                return decompositionValues;
            }
        }

        protected delegate void ModuleValueChangedHandler();
        protected delegate void ModuleUpdateHandler();

        /// <summary>
        /// Returns null when the answer is indeterminate, for example for a mixed or unrelated
        /// selection.
        /// </summary>
        protected bool? ResolveBooleanPropertyValue(AnalysisMeshSettingsParameterType parameterType)
        {
            var evaluationsToEvaluate = ResolveSelectionForSettingsChange();

            // This shortcut applies only for tetrahedral meshing in Tools mode outside enhanced
            // properties. If the current settings give no value, resolution falls through to the
            // general path below.
            if (Handler.MeshingType == MeshingType.Tetrahedral && Handler.CurrentToolMode == AddMeshToolMode.Tools && !IsFromEnhancedProperties())
            {
                if (evaluationsToEvaluate != null && (evaluationsToEvaluate.OfType<INominalBody>().Any() || evaluationsToEvaluate.OfType<INominalFace>().Any()) && Handler.CurrentMeshSettings != null)
                {
                    var state = AmiMeshSettingsHelper.GetBooleanPropertyFromMeshSettings(parameterType, Handler.CurrentMeshSettings);
                    if(state.HasValue)
                        return state;
                }
            }
            // A null or empty selection reads the root-level value.
            if (evaluationsToEvaluate == null || !evaluationsToEvaluate.Any())
            {
                return AmiMeshSettingsHelper.GetRootBooleanProperty(parameterType);
            }

            var bodies = evaluationsToEvaluate.OfType<INominalBody>().ToList();
            var faces = evaluationsToEvaluate.OfType<INominalFace>().ToList();

            // For example, two bodies plus one face gives null, and a selection holding neither
            // bodies nor faces also gives null.
            if ((!bodies.Any() && !faces.Any()) || (bodies.Any() && faces.Any()))
            {
                return null;
            }

            if (bodies.Any())
            {
                return AmiMeshSettingsHelper.ResolveBooleanProperty(parameterType, bodies);
            }
            if (faces.Any())
            {
                return AmiMeshSettingsHelper.ResolveBooleanProperty(parameterType, faces);
            }

            return default;
        }

        private bool IsHoverOverSelection()
        {
            // A single selected item never counts. With selection {A, B} and preselection {B}, the
            // result is true.
            if (Window.RootContext.Selection.Count < 2)
            {
                return false;
            }
            if (Window.RootContext.PreselectionList == null)
            {
                return false;
            }
            
            return Window.RootContext.PreselectionList.Any(t => Window.RootContext.Selection.Contains(t));
        }

        /// <summary>
        /// On pre validate user input
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        public override void OnPreValidateInput(IOption source, PreValidationEventArgs args)
        {
            base.OnPreValidateInput(source, args);
        }

        /// <summary>
        /// On validation changed
        /// </summary>
        /// <param name="source"></param>
        public override void OnValidationChanged(IOption source)
        {
            base.OnValidationChanged(source);
            // Only these four size options trigger the cross-check. Any other source gets just the
            // base handling.
            if (source == _curvatureMinimumSize || source == _proximityMinimumSize || source == _elementSize || source == DefeatureSize)
            {
                bool vCurvCurvatureMinimumSize = _curvatureMinimumSize.Validate();
                bool vCurvProximityMinimumSize = _proximityMinimumSize.Validate();
                // An element size whose default is 0 is treated as valid whatever its current
                // value.
                bool vCurvElementSize = _elementSize.DefaultValue == 0 ? true : _elementSize.Validate();
                bool vCurvDefeatureSize = DefeatureSize.Validate();

                // The defeature size is flagged if any of the four validations fails.
                this.DefeatureSize.HasConflicts = !vCurvCurvatureMinimumSize || !vCurvProximityMinimumSize || !vCurvElementSize || !vCurvDefeatureSize;
                // Each other size conflicts if its own validation fails. It also conflicts if the
                // defeature size fails and this option is non-default or user-modified. For
                // example, an invalid defeature size leaves an untouched default proximity size
                // unflagged.
                this._proximityMinimumSize.HasConflicts = !vCurvProximityMinimumSize || (!vCurvDefeatureSize && (!this._proximityMinimumSize.IsDefault || this._proximityMinimumSize.IsUserModified));
                this._curvatureMinimumSize.HasConflicts = !vCurvCurvatureMinimumSize || (!vCurvDefeatureSize && (!this._curvatureMinimumSize.IsDefault || this._curvatureMinimumSize.IsUserModified));
                this._elementSize.HasConflicts = !vCurvElementSize || (!vCurvDefeatureSize && (!this._elementSize.IsDefault || this._elementSize.IsUserModified));

                // Hints are cleared to empty when there is no conflict. The defeature size uses
                // the first hint and the other three share the second.
                this.DefeatureSize.ConflictHint = this.DefeatureSize.HasConflicts ? Properties.Resources.Size1ConflictHint : string.Empty;
                this._proximityMinimumSize.ConflictHint = this._proximityMinimumSize.HasConflicts ? Properties.Resources.Size2ConflictHint : string.Empty;
                this._curvatureMinimumSize.ConflictHint = this._curvatureMinimumSize.HasConflicts ? Properties.Resources.Size2ConflictHint : string.Empty;
                this._elementSize.ConflictHint = this._elementSize.HasConflicts ? Properties.Resources.Size2ConflictHint : string.Empty;

                // Hints for controls overridden by size controls
                if (IsElementSizeOverriddenBySizeControlsForCurrentSelection())
                {
                    _elementSize.HasConflicts = true;
                    _elementSize.ConflictHint = Properties.Resources.ElementSizeOverriddenHint;
                }
                // These override checks run after the cross-validation, so they replace its flag
                // and hint. The curvature normal angle and the cells-across-gap options get flags
                // only from here.
                if (IsPropertyOverridenBySizeControl(AnalysisMeshFaceControlParameterType.DefeaturingSize))
                {
                    DefeatureSize.HasConflicts = true;
                    DefeatureSize.ConflictHint = Properties.Resources.ElementSizeOverriddenHint;
                }
                if (IsPropertyOverridenBySizeControl(AnalysisMeshFaceControlParameterType.CurvatureMinSize))
                {
                    _curvatureMinimumSize.HasConflicts = true;
                    _curvatureMinimumSize.ConflictHint = Properties.Resources.ElementSizeOverriddenHint;
                }
                if (IsPropertyOverridenBySizeControl(AnalysisMeshFaceControlParameterType.CurvatureNormalAngle))
                {
                    _curvatureNormalAngle.HasConflicts = true;
                    _curvatureNormalAngle.ConflictHint = Properties.Resources.ElementSizeOverriddenHint;
                }
                if (IsPropertyOverridenBySizeControl(AnalysisMeshFaceControlParameterType.ProximityMinSize))
                {
                    _proximityMinimumSize.HasConflicts = true;
                    _proximityMinimumSize.ConflictHint = Properties.Resources.ElementSizeOverriddenHint;
                }
                if (IsPropertyOverridenBySizeControl(AnalysisMeshFaceControlParameterType.NumberOfCellsAcrossGap))
                {
                    _numCellsAcrossGap.HasConflicts = true;
                    _numCellsAcrossGap.Hint = Properties.Resources.ElementSizeOverriddenHint;
                }

            }
        }
    }
}
