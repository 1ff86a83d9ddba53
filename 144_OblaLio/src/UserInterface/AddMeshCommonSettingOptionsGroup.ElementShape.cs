/*
 * Keeps part of the AddMesh options panel in step with the current mesh settings held by Handler.
 * It maps blocking decomposition values to display labels and refreshes the grid spacing and block
 * material combos. It also builds the element shape button group, then sets each button's checked
 * and enabled state from the selection, the pick filter, the physics type and the decomposition.
 * The Update methods do nothing until the matching Is...Initialized flag is set, so the group must
 * be built first. UpdateElementShapeValues runs the filter-based adjustment before the beam
 * adjustment, so the beam pass gets the final say, and it then writes default shapes back into
 * Handler.CurrentMeshSettings.
 */
using Unity;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Geometry.Internal;
using OblaLio.UICommands;
using System;
using System.Collections.Generic;
using System.Linq;
using Enumerable = System.Linq.Enumerable;
using Math = System.Math;
using InteractionFilter = OblaLio.UserInterface.PickBoxFilter;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// AddMesh common group builder, that creates the common settings group in the options panel
    /// </summary>
    internal partial class AddMeshCommonSettingOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region Decomposition Option
        /// <summary>
        /// Maps a decomposition value to its resource label. The three Standard variants share the
        /// Standard label, and a value with no case keeps the None label set at the start.
        /// </summary>
        public string GetCurrentDecompositionString(BlockingDecompositionType blockingDecomposition)
        {
            string newDecomposition = Properties.Resources.MeshingAddMeshToolOptionDecompositionNone;
            switch (blockingDecomposition)
            {
                case BlockingDecompositionType.None:
                    newDecomposition = Properties.Resources.MeshingAddMeshToolOptionDecompositionNone;
                    break;
                case BlockingDecompositionType.Standard:
                    newDecomposition = Properties.Resources.MeshingAddMeshToolOptionDecompositionStandard;
                    break;
                case BlockingDecompositionType.Standard_Depth2:
                    newDecomposition = Properties.Resources.MeshingAddMeshToolOptionDecompositionStandard;
                    break;
                case BlockingDecompositionType.Standard_Depth3:
                    newDecomposition = Properties.Resources.MeshingAddMeshToolOptionDecompositionStandard;
                    break;
                case BlockingDecompositionType.Aggressive:
                    newDecomposition = Properties.Resources.MeshingAddMeshToolOptionDecompositionAggressive;
                    break;
                case BlockingDecompositionType.Free:
                    newDecomposition = Properties.Resources.MeshingAddMeshToolOptionDecompositionFree;
                    break;
                case BlockingDecompositionType.BoundingBox:
                    newDecomposition = Properties.Resources.MeshingAddMeshToolOptionDecompositionBoundingBox;
                    break;
                case BlockingDecompositionType.Load:
                    newDecomposition = Properties.Resources.MeshingAddMeshToolOptionDecompositionLoad;
                    break;
                case BlockingDecompositionType.Cartesian:
                    newDecomposition = Properties.Resources.MeshingAddMeshToolOptionDecompositionCartesian;
                    break;
                case BlockingDecompositionType.ThinSweep:
                    newDecomposition = Properties.Resources.MeshingAddMeshToolOptionDecompositionThinSweep;
                    break;
                case BlockingDecompositionType.BlockingAutomatic:
                    newDecomposition = Properties.Resources.MeshingAddMeshToolOptionDecompositionBlockingAutomatic;
                    break;
                default:
                    // Do nothing.
                    break;
            }
            return newDecomposition;
        }

        /// <summary>
        /// The enum is stored as its integer text, so Keypoint is written as its underlying number
        /// rather than its name, before any tolerance handling.
        /// </summary>
        public void SwitchCartesianGridSpacingValues(CartesianGridSpacingType gridSpacing)
        {
            UpdateCurrentSettingValue(AnalysisMeshSettingsParameterType.CartesianGridSpacing, Convert.ToString((int)gridSpacing), true);
            if (gridSpacing == CartesianGridSpacingType.Keypoint)
            {
                double? keyPointTolerance = null;
                // If CurrentMeshSettings is null, the ?. chain yields null, which is not equal to
                // true, so foundKeyPointTolerance is false and keyPointTolerance stays null.
                // Control then takes the else branch.
                bool foundKeyPointTolerance = Handler.CurrentMeshSettings?.TryGetValue(AnalysisMeshValidationSettings.GetPropertyName(() => Handler.CurrentMeshSettings.KeyPointTolerance), Handler.CurrentMeshSettings.KeyPointTolerance, out keyPointTolerance) == true;
                // The value read by TryGetValue is used only when the lookup returned false yet
                // still filled the out value. In every other case the KeyPointTolerance property
                // supplies the tolerance.
                if ((!foundKeyPointTolerance) && keyPointTolerance.HasValue)
                {
                    UpdateCurrentSettingValue(AnalysisMeshSettingsParameterType.KeyPointTolerance, Convert.ToString(keyPointTolerance.Value), true);
                }
                else
                {
                    UpdateCurrentSettingValue(AnalysisMeshSettingsParameterType.KeyPointTolerance, Convert.ToString(KeyPointTolerance.Value), true);
                }
            }

            // Runs after both settings are written, so the decomposition refresh sees the new
            // spacing and tolerance.
            UpdateNewDecompositionValues();
        }

        private void UpdateCartesianGridSpacingValues()
        {
            // The combo is not created before initialization, so touching it here would fail.
            if (!IsGridSpacingInitialized)
                return;

            // Visibility is reset on every call and set again only for Cartesian decomposition, so
            // switching away from Cartesian hides the combo.
            GridSpacingCombo.Visible = false;
            if (ActiveBlockingDecomposition == BlockingDecompositionType.Cartesian)
            {
                GridSpacingCombo.Visible = true;
            }

            CartesianGridSpacingType? activeGridSpacingType = null;
            CartesianGridSpacingType? defaultGridSpacingType = (CartesianGridSpacingType?)GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.CartesianGridSpacing);

            // Settings value first, then the setting default. If both are null the method returns
            // with only the visibility updated.
            activeGridSpacingType = Handler.CurrentMeshSettings?.CartesianGridSpacing ??
                defaultGridSpacingType;

            if (activeGridSpacingType == null)
                return;

            // Only Uniform maps to the uniform label, so any other spacing value, not only
            // Keypoint, shows the keypoint-splits label.
            var newGridSpacing = (CartesianGridSpacingType?)activeGridSpacingType == CartesianGridSpacingType.Uniform
                ? Properties.Resources.BlockingCartesianGridSpacingUniform
                : Properties.Resources.BlockingCartesianGridSpacingKeypointSplits;

            var validItems = new List<string>
            {
                Properties.Resources.BlockingCartesianGridSpacingUniform,
                Properties.Resources.BlockingCartesianGridSpacingKeypointSplits
            };

            // The item list is replaced only when it differs from the two valid labels; otherwise
            // only a changed value is set, so an unchanged combo is not touched.
            if ((GridSpacingCombo.Items != null) && !GridSpacingCombo.Items.SequenceEqual(validItems))
            {
                // Replaces the whole item list and selects the label in one call. When Items is
                // null this branch is skipped, and only the value is set below.
                GridSpacingCombo.SetItems(validItems, newGridSpacing);
            }
            else if (GridSpacingCombo.Value != newGridSpacing)
            {
                GridSpacingCombo.SetValue(newGridSpacing);
            }
        }
        #endregion

        #region Body filter Option
        public void SwitchBlockMaterialOptionValues(BlockMaterialOptionType blockMaterialOption)
        {
            // Stores the option as its integer text. The combo itself is refreshed separately by
            // UpdateBlockMaterialOptionValues.
            UpdateCurrentSettingValue(AnalysisMeshSettingsParameterType.BlockMaterialOption, Convert.ToString((int)blockMaterialOption), true);
        }
        private void UpdateBlockMaterialOptionValues()
        {
            if (!IsBlockMaterialOptionInitialized)
                return;

            // Starts from shown and enabled each time, so a later change in the advanced-tools
            // setting or in the decomposition is picked up.
            BlockMaterialOptionCombo.Visible = true;
            BlockMaterialOptionCombo.Enabled = true;

            if (!UserSettings.Default.BlockingSettings.EnableAdvancedTools ||
                    (ActiveBlockingDecomposition == BlockingDecompositionType.None))
            {
                BlockMaterialOptionCombo.Visible = BlockMaterialOptionCombo.Enabled = false;
            }

            BlockMaterialOptionType? activeBlockMaterialOption = null;
            BlockMaterialOptionType? defaultBlockMaterialOption = (BlockMaterialOptionType?)GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.BlockMaterialOption);

            // When the selection is valid and the settings carry no block material value, the
            // option the user picked earlier is kept instead of being replaced by the default.
            if (Handler.IsValidMeshingSelection &&
                ActiveBlockMaterialOption != null &&
                Handler.CurrentMeshSettings != null &&
                Handler.CurrentMeshSettings.BlockMaterialOption == null)
            {
                activeBlockMaterialOption = ActiveBlockMaterialOption;
            }
            else
            {
                // Otherwise the cached ActiveBlockMaterialOption is refreshed from the settings,
                // falling back to the default. This keeps the cache equal to what the combo shows.
                ActiveBlockMaterialOption = Handler.CurrentMeshSettings?.BlockMaterialOption ??
                    defaultBlockMaterialOption;
                activeBlockMaterialOption = ActiveBlockMaterialOption;
            }

            if (activeBlockMaterialOption == null)
                return;

            // InsideCylinder selects index 0 and every other option selects index 1. The index is
            // written only when it changes.
            var value = activeBlockMaterialOption == BlockMaterialOptionType.InsideCylinder ? 0 : 1;
            if (value != BlockMaterialOptionCombo.SelectedIndex)
            {
                BlockMaterialOptionCombo.SelectedIndex = value;
            }
        }
        #endregion

        #region Element Shape Option
        protected bool IsElementShapeInitialized { get; set; }
        protected bool IsElementOrderInitialized { get; set; }

        protected bool IsFilterByBody()
        {
            // Each filter test checks that its flag bit is set, so several of these can be true at
            // once when the filter combines flags.
            return (Handler.SelectionFilter & InteractionFilter.SolidBody) == InteractionFilter.SolidBody;
        }
        protected bool IsFilterByBeam()
        {
            return (Handler.SelectionFilter & InteractionFilter.BeamBody) == InteractionFilter.BeamBody;
        }
        protected bool IsFilterByFaces()
        {
            // Face and sweep-face filtering share the Face bit and differ only by
            // SelectSweepFaces, so at most one of these two is true.
            return ((Handler.SelectionFilter & InteractionFilter.Face) == InteractionFilter.Face) && !Handler.SelectSweepFaces;
        }
        protected bool IsFilterBySweepFaces()
        {
            return ((Handler.SelectionFilter & InteractionFilter.Face) == InteractionFilter.Face) && Handler.SelectSweepFaces;
        }
        protected bool IsFilterByEdges()
        {
            return (Handler.SelectionFilter & InteractionFilter.Edge) == InteractionFilter.Edge;
        }

        /// <summary>
        /// Calling with add false on a built group only clears the flag; the controls already added
        /// stay in SubItems. Calling with add true on a built group does nothing.
        /// </summary>
        protected void InitializeElementShapeModule(bool add)
        {
            if (!add && IsElementShapeInitialized)
            {
                IsElementShapeInitialized = false;
                return;
            }

            if (IsElementShapeInitialized || !add)
                return;

            _shapeContainer = CreateItemContainer(OptionGroupOrientation.Horizontal);
            var elementShapeContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
            _elementShapeLabel = CreateLabel(() => Properties.Resources.ElementShapeLabel);
            _elementShapeLabel.Hint = Properties.Resources.ElementShapeHint;

            elementShapeContainer.SubItems.Add(_elementShapeLabel);

            // The same command identifiers are looked up through UICommandManager in the update
            // methods to read and set each button's checked and enabled state.
            _shapeBeam = CreateButton("Ami.SettingOptionsBeam");
            _shapeQuadDominant = CreateButton("Ami.SettingOptions2DShapeQuad");
            _shapeAllQuad = CreateButton("Ami.SettingOptions2DShapeAllQuad");
            _shapeTriangle = CreateButton("Ami.SettingOptions2DShapeTri");
            _shapeHexahedral = CreateButton("Ami.SettingOptions3DShapeHex");
            _shapeTetrahedral = CreateButton("Ami.SettingOptions3DShapeTet");

            // Buttons are stacked vertically: beam and the three surface shapes, then a spacer,
            // then tetrahedral and hexahedral.
            elementShapeContainer.SubItems.AddRange(new IOption[] { _shapeBeam, _shapeQuadDominant, _shapeAllQuad, _shapeTriangle, CreateHorizontalSpacer(5) , _shapeTetrahedral, _shapeHexahedral });

            _shapeContainer.SubItems.AddRange(new IOption[] { elementShapeContainer, CreateVerticalSpacer(5) });
            SubItems.Add(_shapeContainer);

            IsElementShapeInitialized = true;
        }

        /// <summary>
        /// Updates the UI to reflect the current settings and mesher type
        /// </summary>
        private void UpdateElementShapeValues()
        {
            // Later steps dereference CurrentMeshSettings without checks, and this guard is what
            // makes those writes possible.
            if (!IsElementShapeInitialized || Handler.CurrentMeshSettings is null || !Handler.IsActive)
                return;

            IOptionGroup shapeContainer = _shapeContainer;

            // The chained assignment sets Enabled and then Visible to true, undoing any hiding or
            // disabling from an earlier call.
            _shapeContainer.Visible = shapeContainer.Enabled = true;

            UICommand beamEnabled = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsBeam");
            UICommand autoPilotEnabled = UICommandManager.Instance.GetUICommand("Ami.SettingOptions2DShapeQuad");
            UICommand autoPilotQuadOption = UICommandManager.Instance.GetUICommand("Ami.SettingOptions2DShapeAllQuad");
            UICommand autoPilotTriangleOption = UICommandManager.Instance.GetUICommand("Ami.SettingOptions2DShapeTri");
            UICommand freeHexEnabled = UICommandManager.Instance.GetUICommand("Ami.SettingOptions3DShapeHex");
            UICommand freeTetEnabled = UICommandManager.Instance.GetUICommand("Ami.SettingOptions3DShapeTet");

            var selectedGeometry = AmiToolHelper.GetGeometryFromSelection();

            var selectedBodyType = Handler.MeshingType;

            // With a selection, the answer is whether any selected nominal body is solid. With no
            // selection, the whole model in Window is checked for solid bodies.
            bool isAutoPilotAvailable = selectedGeometry.Any()
                ? selectedGeometry.OfType<INominalBody>().Any(body => AmiMeshSettingsHelper.IsSolidBody(body))
                : AmiMeshSettingsHelper.CheckModelHasSolidBodies(Window); //Check if current context has 3D body

            bool show2DElements = (CurrentSelectionHasOnlySheetFaces() || CurrentSelectionHasOnlySheetBodies() ||
                (IsFilterByFaces() && !IsFilterBySweepFaces()));

            // If this is an edit operation without selection make sure that 3D elements are shown
            if (!selectedGeometry.Any() &&
                ((Handler.CurrentMeshSettings.ElementShape == null) &&
                 (Handler.CurrentMeshSettings.SolidElementShape == null)))
            {
                SurfaceElementShapeEnabled = true;

                if (AmiMeshHelper.GetPhysicsType() != PhysicsType.Structural)
                {
                    autoPilotEnabled.Checked = true;
                    autoPilotQuadOption.Checked = autoPilotTriangleOption.Checked = false;
                }
                else
                {
                    autoPilotQuadOption.Checked = true;
                    autoPilotEnabled.Checked = autoPilotTriangleOption.Checked = false;
                }
                freeHexEnabled.Checked = UserSettings.Default.AmiMeshSettings.FreeMeshTypeOption == AmiMeshSettings.FreeMeshType.Hexa;
                freeTetEnabled.Checked = UserSettings.Default.AmiMeshSettings.FreeMeshTypeOption == AmiMeshSettings.FreeMeshType.Tetra;

                // & binds tighter than ||, so this is (IsFilterByBody() & isAutoPilotAvailable) ||
                // IsLegacy(1.322). The non-short-circuit & evaluates both operands.
                SolidElementShapeEnabled = IsFilterByBody() & isAutoPilotAvailable || LegacyBehavior.IsLegacy(1.322);
                return;
            }

            SolidElementShapeEnabled = IsFilterByBody() & isAutoPilotAvailable || LegacyBehavior.IsLegacy(1.322);

            bool showSolidElements = true;

            _shapeContainer.Enabled = true;

            // A conflict recorded for either the surface shape or the solid shape greys out the
            // whole group, while the buttons keep their checked state.
            if (Handler.CurrentMeshSettings?.Conflicts.Contains(AnalysisMeshValidationSettings.GetPropertyName(() =>
                    Handler.CurrentMeshSettings.ElementShape)) == true ||
                    Handler.CurrentMeshSettings?.Conflicts.Contains(AnalysisMeshValidationSettings.GetPropertyName(() =>
                    Handler.CurrentMeshSettings.SolidElementShape)) == true)
            {
                _shapeContainer.Enabled = false;
            }

            ElementShapeType? elementShape =
                Handler.CurrentMeshSettings?.ElementShape ?? null,
                elementShape3D = Handler.CurrentMeshSettings?.SolidElementShape ?? null;

            // Only the three surface buttons are cleared first. The beam button keeps its earlier
            // state unless the Mixed case sets it.
            if (elementShape != null)
            {
                //Uncheck all buttons first
                autoPilotEnabled.Checked = autoPilotQuadOption.Checked = autoPilotTriangleOption.Checked = false;

                switch ((ElementShapeType)elementShape)
                {
                    case ElementShapeType.Mixed:
                        // Mixed is shown according to context. With a face filter under AutoPilot,
                        // sheet-only faces check quad-dominant and solid-only faces check
                        // triangle, while a mixed face selection checks nothing. With a face
                        // filter under another mesher, quad-dominant is checked. Otherwise, sheet
                        // bodies check quad-dominant and a beam selection checks beam.
                        if (IsFilterByFaces())
                        {
                            if (Handler.MeshingType == MeshingType.AutoPilot)
                            {
                                if (CurrentSelectionHasOnlySheetFaces())
                                {
                                    autoPilotEnabled.Checked = true;
                                }
                                else if (CurrentSelectionHasOnlySolidFaces())
                                {
                                    autoPilotTriangleOption.Checked = true;
                                }
                            }
                            else
                            {
                                autoPilotEnabled.Checked = true;
                            }
                        }
                        else if (CurrentSelectionHasOnlySheetBodies())
                        {
                            autoPilotEnabled.Checked = true;
                        }
                        else if (AmiMeshSettingsHelper.isBeamSelected(Window.RootContext.Selection))
                        {
                            beamEnabled.Checked = true;
                        }
                        break;
                    case ElementShapeType.Quad:
                        autoPilotEnabled.Checked = true;
                        break;
                    case ElementShapeType.AllQuad:
                        autoPilotQuadOption.Checked = true;
                        break;
                    case ElementShapeType.Triangle:
                        autoPilotTriangleOption.Checked = true;
                        break;
                    default:
                        //Do nothing
                        break;
                }
            }
            if (elementShape3D != null)
            {
                // Both buttons are derived from the one stored value, so any solid shape other
                // than Hexa or Tetra leaves both unchecked.
                freeHexEnabled.Checked = (ElementShapeType)elementShape3D == ElementShapeType.Hexa;
                freeTetEnabled.Checked = (ElementShapeType)elementShape3D == ElementShapeType.Tetra;

                // Unlike the earlier assignment, this one does not require a solid body to be
                // available once a solid shape is stored.
                SolidElementShapeEnabled = IsFilterByBody() || LegacyBehavior.IsLegacy(1.322);
            }

            // By position, isAutoPilotAvailable becomes threeDModel, show2DElements becomes
            // twoDContextOnly, and showSolidElements, which is true here, becomes the callee's
            // show2DElements.
            AdjustElementShapeOptionsBasedOnSelectionFilterAndMeshingType(isAutoPilotAvailable, show2DElements, showSolidElements);
            AdjustElementShapeOptionsForBeam();

            // ThinSweep or BlockingAutomatic sets the hex flag, and only BlockingAutomatic sets
            // the tet flag. For example, BlockingAutomatic disables the solid and the surface
            // buttons, while ThinSweep disables only the solid ones. These run after the filter
            // and beam passes, so they override them.
            bool blockingDecompositionIsSetValidHex = Handler.CurrentMeshSettings?.BlockingDecomposition == BlockingDecompositionType.ThinSweep ||
                Handler.CurrentMeshSettings?.BlockingDecomposition == BlockingDecompositionType.BlockingAutomatic ||
                false,
                blockingDecompositionIsSetValidTet = Handler.CurrentMeshSettings?.BlockingDecomposition == BlockingDecompositionType.BlockingAutomatic ||
                false;

            if (blockingDecompositionIsSetValidHex)
            {
                freeHexEnabled.Enabled = freeTetEnabled.Enabled = false;
            }
            if (blockingDecompositionIsSetValidHex)
            {
                SolidElementShapeEnabled = false;
            }
            if (blockingDecompositionIsSetValidTet)
            {
                autoPilotEnabled.Enabled = autoPilotQuadOption.Enabled = autoPilotTriangleOption.Enabled =
                    beamEnabled.Enabled = false;
            }

            if (blockingDecompositionIsSetValidTet)
            {
                SurfaceElementShapeEnabled = false;
            }

            if ((Handler.CurrentMeshSettings?.SolidElementShape ?? null) == null)
            {
                // Keep attached settings consistent with selection
                Handler.CurrentMeshSettings.SolidElementShape = elementShape3D;
            }

            // When the settings still have no solid shape, one is seeded from the checked button.
            // Hexa wins if both are checked, and nothing is written if neither is checked.
            if ((Handler.CurrentMeshSettings?.SolidElementShape ?? null) == null)
            {
                if (freeHexEnabled.Checked)
                {
                    Handler.CurrentMeshSettings.SolidElementShape = ElementShapeType.Hexa;
                }
                else if (freeTetEnabled.Checked)
                {
                    Handler.CurrentMeshSettings.SolidElementShape = ElementShapeType.Tetra;
                }
            }

            // The surface shape is filled in only from the quad-dominant button. An all-quad or
            // triangle check leaves a null ElementShape unchanged.
            if ((Handler.CurrentMeshSettings?.ElementShape ?? null) == null && autoPilotEnabled.Checked)
            {
                Handler.CurrentMeshSettings.ElementShape = ElementShapeType.Quad;
            }
        }

        /// <summary>
        /// Returns false whenever the MelmedexAutoMeshing option is off. Otherwise it checks the
        /// selection if there is one, or the whole model if there is none.
        /// </summary>
        private bool CheckBeamButtonEnabled()
        {
            if (!IncubatorOptions.MelmedexAutoMeshing)
            {
                return false;
            }

            // A non-empty selection decides on its own. The model-wide beam check is used only
            // when nothing is selected.
            var selection = Window.RootContext.Selection;
            if (selection.Any())
            {
                return AmiMeshSettingsHelper.isBeamSelected(selection);
            }
            else
            {
                return AmiMeshSettingsHelper.CheckModelHasBeamBodies(Window);
            }
        }

        private void AdjustElementShapeOptionsForBeam()
        {
            // Only the panel of the active window is adjusted, so a panel for an inactive window
            // keeps whatever the earlier passes set.
            if (Window != InteractionWindow.ActiveWindow)
            {
                return;
            }

            if (!AmiMeshSettingsHelper.CheckModelHasBeamBodies(Window))
            {
                return;
            }

            // A model made only of beams hides the group entirely. Any mix with other bodies shows
            // it again, undoing an earlier hide.
            if (AmiMeshSettingsHelper.IsBeamOnlyModel(Window))
            {
                // Make element shapes hidden for Beam Only Models
                _shapeContainer.Visible = false;
            }
            else
            {   // Make element shapes visible for other Beam Mixed cases
                _shapeContainer.Visible = true;
            }

            UICommand beamEnabled = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsBeam");
            UICommand autoPilotEnabled = UICommandManager.Instance.GetUICommand("Ami.SettingOptions2DShapeQuad");
            UICommand autoPilotQuadOption = UICommandManager.Instance.GetUICommand("Ami.SettingOptions2DShapeAllQuad");
            UICommand autoPilotTriangleOption = UICommandManager.Instance.GetUICommand("Ami.SettingOptions2DShapeTri");
            UICommand freeHexEnabled = UICommandManager.Instance.GetUICommand("Ami.SettingOptions3DShapeHex");
            UICommand freeTetEnabled = UICommandManager.Instance.GetUICommand("Ami.SettingOptions3DShapeTet");

            if (Window.RootContext.Selection.Any())
            {
                // When only beams are selected, every shape button except beam is disabled and
                // both shape sections are turned off. The beam button keeps the enabled state set
                // by the filter pass.
                if (AmiMeshSettingsHelper.isBeamSelectOnly(Window.RootContext.Selection))
                {
                    _shapeContainer.Enabled = true;
                    autoPilotQuadOption.Enabled = autoPilotQuadOption.Enabled =
                    autoPilotTriangleOption.Enabled = freeHexEnabled.Enabled =
                    freeTetEnabled.Enabled = autoPilotEnabled.Enabled = false;
                    SurfaceElementShapeEnabled = false;
                    SolidElementShapeEnabled = false;
                    return;
                }
                else
                {
                    _shapeContainer.Enabled = true;
                }
            }
        }

        private void AdjustElementShapeOptionsBasedOnSelectionFilterAndMeshingType(bool threeDModel, bool twoDContextOnly, bool show2DElements)
        {
            UICommand beamEnabled = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsBeam");
            UICommand autoPilotEnabled = UICommandManager.Instance.GetUICommand("Ami.SettingOptions2DShapeQuad");
            UICommand autoPilotQuadOption = UICommandManager.Instance.GetUICommand("Ami.SettingOptions2DShapeAllQuad");
            UICommand autoPilotTriangleOption = UICommandManager.Instance.GetUICommand("Ami.SettingOptions2DShapeTri");
            UICommand freeHexEnabled = UICommandManager.Instance.GetUICommand("Ami.SettingOptions3DShapeHex");
            UICommand freeTetEnabled = UICommandManager.Instance.GetUICommand("Ami.SettingOptions3DShapeTet");

            // Solid shapes need a body or sweep-face filter, a 3D context and no 2D-only context.
            // For example, body filter true, threeDModel true and twoDContextOnly false enables
            // tet, hex and the solid section, while twoDContextOnly true disables all three.
            bool isFilterByBodyOrSweepFace = IsFilterByBody() || IsFilterBySweepFaces();

            freeTetEnabled.Enabled = isFilterByBodyOrSweepFace && threeDModel && !twoDContextOnly;
            freeHexEnabled.Enabled = isFilterByBodyOrSweepFace && threeDModel && !twoDContextOnly;

            autoPilotTriangleOption.Enabled = autoPilotQuadOption.Enabled = autoPilotEnabled.Enabled = show2DElements;

            // The beam button depends only on whether the model has beam bodies, and not on the
            // filter or the selection.
            beamEnabled.Enabled = AmiMeshSettingsHelper.CheckModelHasBeamBodies(Window); //Check if current context has Beam body

            SolidElementShapeEnabled = isFilterByBodyOrSweepFace && threeDModel && !twoDContextOnly;
            SurfaceElementShapeEnabled = show2DElements;
        }

        private void AdjustDecompositonBasedOnSolidElementShapeAndMeshingType(ElementShapeType elementShape3D)
        {
            // Returns when there are no settings, or when no decomposition is stored and the shape
            // is not Hexa. A None decomposition with a non-Hexa shape passes this guard but
            // changes nothing below.
            if (Handler.CurrentMeshSettings == null ||
                ((Handler.CurrentMeshSettings.BlockingDecomposition == null) &&
                elementShape3D != ElementShapeType.Hexa))
            {
                return;
            }

            BlockingDecompositionType? defaultBlockingDecomposition = (BlockingDecompositionType?)GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.BlockingDecomposition);

            // A missing or None decomposition is replaced with the setting default only for a Free
            // mesher with Hexa shape. For example, None plus Free plus Hexa applies the default
            // through ApplyMeshSettingsChange, as its integer text. A null default leaves the
            // settings unchanged.
            if (Handler.CurrentMeshSettings?.BlockingDecomposition == null ||
                Handler.CurrentMeshSettings?.BlockingDecomposition == BlockingDecompositionType.None)
            {
                if (Handler.MeshingType == MeshingType.Free &&
                    elementShape3D == ElementShapeType.Hexa)
                {
                    if (defaultBlockingDecomposition != null)
                        ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.BlockingDecomposition, Convert.ToString((int)defaultBlockingDecomposition), null);
                }
            }
        }
        #endregion
    }
}
