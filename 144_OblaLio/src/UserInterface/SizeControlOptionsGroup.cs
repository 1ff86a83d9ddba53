/*
 * Builds and runs the size control section of a tool options panel. The edge inputs (element size
 * or division count, soft or hard behaviour) are created in the constructor. The face inputs
 * (defeature size, growth rate and height, curvature and proximity size function settings) are
 * created the first time the edges-and-faces selection mode is seen. User edits arrive through
 * OnValueChanged and the UI command handlers that SetCommandHandlers registers. They are copied
 * into the shared ISizeControlOptionsGroupAdapter, and UpdateSizeOptionsGroupPanel then recomputes
 * visibility, enabled and conflict state from that adapter and the current selection. Setting
 * SizeControlChanged to true when the selection has no mesh data runs CreateLocalSizeControl at
 * once, which builds SizeControlInputs and executes an edge, beam, face or block command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using OblaLio.UICommands;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.BlockModeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Defines the options group for the size control settings.
    /// </summary>
    internal sealed class SizeControlOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {        
        /// <summary>
        /// Adapter shared with the tool. The size mode, cached size and division, behaviour, size
        /// function, proximity settings and the list of conflicted properties are read from and
        /// written to it rather than stored in this group.
        /// </summary>
        private readonly ISizeControlOptionsGroupAdapter handler;
        /// <summary>
        /// Source of the live selection. Several properties return false when it or its RootContext
        /// is null, while OnValueChanged exits before doing any work.
        /// </summary>
        private readonly IInteractionWindow window;
        /// <summary>
        /// buttonsContainer holds the four command buttons. UpdateSizeOptionsGroupPanel toggles the
        /// other two containers so that only the input for the current size mode is visible.
        /// </summary>
        private readonly IOptionGroup buttonsContainer, elementSizeContainer, edgeDivisionContainer;
        /// <summary>
        /// Created from command names that SetCommandHandlers binds to the _Execute and _Update
        /// handlers. UpdateSizeOptionsGroupPanel also disables all four directly in
        /// SelectSourceEdge mode.
        /// </summary>
        private readonly IButtonOption elementSizeButtonItem, edgeDivisionButtonItem, behaviorButton, behaviorButtonHard;
        /// <summary>
        /// Set once, at the end of the first ChangeAdvancedSizingModuleVisibility call in
        /// edges-and-faces mode. Every face input and container field below stays null until then,
        /// which is why ClearSizingValues and OnValidationChanged return early while it is false.
        /// </summary>
        private bool IsAdvancedSizingInitialized = false;

        //Face sizing
        private INumericInputOptionWithDefault DefeatureSize;
        private IOptionGroup DefeatureSizeContainer;
        private INumericInputOptionWithDefault _growthRate;
        private IOptionGroup _growthRateContainer;
        private INumericInputOptionWithDefault _growthHeight;
        private IOptionGroup _growthHeightContainer;
        // curvature inputs
        private ICheckBoxOption _curvatureSfCheckBox;
        private INumericInputOptionWithDefault _curvatureMinimumSize;
        private INumericInputOptionWithDefault _curvatureNormalAngle;
        /// <summary>
        /// Read-only alias of _curvatureMinimumSize, used by ResumeExistingSizeControl. Both names
        /// refer to the same input.
        /// </summary>
        private INumericInputOptionWithDefault CurvatureMinimumSize => _curvatureMinimumSize;
        private IOptionGroup _curvatureSizingContainer, _curvMinimumSizeContainer, _curvNormAngleContainer;
        // proximity inputs
        private ICheckBoxOption _proximitySfCheckBox;
        private ICheckBoxOption _proximityDirectionInwards;
        private ICheckBoxOption _proximityDirectionOutwards;
        private INumericInputOptionWithDefault _proximityMinimumSize;
        private ISpinInputOptionWithDefault _numCellsAcrossGap;
        private ICheckBoxOption _proximitySourcesFaces;
        private ICheckBoxOption _proximitySourcesEdges;
        /// <summary>
        /// Local copy of the proximity direction. UpdateProximityDirectionCheckBoxes loads it from
        /// the adapter or the model default, the two direction command handlers step it to a new
        /// value, and each step is written back to handler.ProximityDirection.
        /// </summary>
        private ProximityDirectionType _proximityDirection;
        /// <summary>
        /// Local copy of the proximity sources value, kept like _proximityDirection.
        /// UpdateProximitySourcesCheckBoxes loads it, the edges and faces command handlers step it,
        /// and the result is pushed to handler.ProximitySizeFunctionSources.
        /// </summary>
        private ProximitySizeFunctionSourcesType _proximitySources;
        private IOptionGroup _proximitySizingContainer, _proximityDirectionContainer;
        private IOptionGroup _numCellsAcrossGapContainer, _proximityOptionsContainer, _proximitySourcesContainer;

        private Image behaviorLockedImage, behaviorUnLockedImage;

        /// <summary>
        /// Backing field for SizeControlChanged. It is written only by the setter's else branch, so
        /// a true request that triggers control creation never stores true here.
        /// </summary>
        private bool _sizeControlChanged;

        /// <summary>
        /// Builds the edge sizing inputs: the size mode buttons (element size or divisions) with the
        /// behaviour buttons (soft or hard, one shown at a time), then the element size (index 0)
        /// and the division count (index 1, at least 1). The face inputs come later, from
        /// ChangeAdvancedSizingModuleVisibility.
        /// </summary>
        public SizeControlOptionsGroup(IDynamicToolOptionsPanel panel, IInteractionWindow window, ISizeControlOptionsGroupAdapter handler)
            : base(panel)
        {
            this.window = window;
            this.handler = handler;

            buttonsContainer = CreateItemContainer(OptionGroupOrientation.HorizontalWrap);
            elementSizeButtonItem = CreateButton("ElementSizeButtonItem");
            edgeDivisionButtonItem = CreateButton("EdgeDivisionButtonItem");
            behaviorButton = CreateButton("BehaviorButtonItem");
            behaviorButtonHard = CreateButton("BehaviorButtonHard");
            buttonsContainer.SubItems.AddRange(new IOption[] { elementSizeButtonItem, edgeDivisionButtonItem, CreateHorizontalSpacer(5), behaviorButton, behaviorButtonHard });
            SubItems.Add(buttonsContainer);

            elementSizeContainer = CreateItemContainer(OptionGroupOrientation.HorizontalWrap);
            // ElementSize and EdgeDivision are assigned here and never replaced, so the other
            // methods use them without null checks, unlike the face inputs.
            ElementSize = CreateTextInputWithDefault(elementSizeContainer.SubItems, OptionValueType.Length, () => OblaLio.Properties.Resources.AmiAddMeshElementSizeOptionLabel, handler, 0);
            SubItems.Add(elementSizeContainer);

            edgeDivisionContainer = CreateItemContainer(OptionGroupOrientation.HorizontalWrap);
            EdgeDivision = CreateIntegerSpinInputWithDefault(edgeDivisionContainer.SubItems, () => OblaLio.Properties.Resources.AmiNumberOfDivisions, handler, 1, null, 1);
            SubItems.Add(edgeDivisionContainer);
        }

        /// <summary>
        /// Gets or sets the OptionsMode.
        /// </summary>
        public BriveVik.MeshModeler.OptionsGroupMode OptionsMode { get; set; }

        /// <summary>
        /// Gets the window.
        /// </summary>
        public IInteractionWindow Window { get { return window; } }
        
        /// <summary>
        /// Creates the face inputs on the first call made in SelectEdgesAndFaces mode and only
        /// shows or hides them on later calls. Before creation, a call in any other mode does
        /// nothing, because there is nothing to hide. UpdateSizeOptionsGroupPanel calls this itself
        /// when the mode needs face inputs that do not yet exist.
        /// </summary>
        public void ChangeAdvancedSizingModuleVisibility(ISizeControlOptionsGroupAdapter handler)
        {
            if (handler.SizeToolSelectionMode == AmiSizeControlToolHandler.SizeToolMode.SelectEdgesAndFaces && !IsAdvancedSizingInitialized)
            {
                // Example: in PlanarSize mode the seven face inputs are numbered 103 through 109
                // (defeature, growth rate, growth height, curvature minimum size, normal angle,
                // proximity minimum size, cells across gap); in any other mode they are numbered 3
                // through 9.
                var groupStartIndex = OptionsMode == BriveVik.MeshModeler.OptionsGroupMode.PlanarSize ? 103 : 3;

                #region Face Sizing Inputs
                // Defeature size input
                DefeatureSizeContainer = CreateItemContainer();
                // The post-increment passes the current number and then advances it, so each face
                // input gets the next number in creation order after the edge inputs' 0 and 1.
                DefeatureSize = CreateTextInputWithDefault(DefeatureSizeContainer.SubItems, OptionValueType.Length, () => OblaLio.Properties.Resources.AmiAddMeshDefeatureSizeOptionLabel, handler, groupStartIndex++);
                DefeatureSize.ShowDefaultWatermark = true;
                // With DefaultValue 0 and the watermark on, an untouched defeature input shows the
                // automatic text rather than a number. CreateFaceSizeControl sends null for it
                // until the user edits it.
                DefeatureSize.WatermarkDisplayText = OblaLio.Properties.Resources.DirectMeshDefeatureSizeWaterMarkDisplayTextAuto;
                DefeatureSize.Hint = OblaLio.Properties.Resources.DefeaturingToleranceHint;
                DefeatureSize.DefaultValue = 0;
                SubItems.Add(DefeatureSizeContainer);

                _growthRateContainer = CreateItemContainer();
                _growthRate = CreateTextInputWithDefault(_growthRateContainer.SubItems, OptionValueType.Real, () => OblaLio.Properties.Resources.AmiCommonSettingsGrowthRateOptionLabel, handler, groupStartIndex++);
                _growthRate.ShowDefaultWatermark = true;
                _growthRate.Hint = OblaLio.Properties.Resources.ElementGrowthRateHint;
                // The growth rate input accepts values from 1 to 5. It is typed as Real, not
                // Length, so no length units apply.
                _growthRate.MaximumValue = 5;
                _growthRate.MinimumValue = 1;
                _growthRate.DefaultValue = 0;
                SubItems.Add(_growthRateContainer);

                _growthHeightContainer = CreateItemContainer();
                _growthHeight = CreateTextInputWithDefault(_growthHeightContainer.SubItems, OptionValueType.Length, () => OblaLio.Properties.Resources.AmiCommonSettingsGrowthHeightOptionLabel, handler, groupStartIndex++);
                _growthHeight.ShowDefaultWatermark = true;
                _growthHeight.Hint = OblaLio.Properties.Resources.ElementGrowthHeightHint;
                _growthHeight.DefaultValue = 0;
                SubItems.Add(_growthHeightContainer);
                #endregion Face Sizing Inputs

                //Curvature sizing subitems
                _curvatureSizingContainer = CreateItemContainer();

                #region Second-order Curvature

                // The curvature section has a horizontal row holding only the curvature checkbox,
                // followed by an indented block with minimum size and normal angle. Visibility
                // changes elsewhere act on the outer _curvatureSizingContainer or on the two inner
                // containers.
                var curvatureModeContainer = this.CreateItemContainer(OptionGroupOrientation.HorizontalWrap);

                // Second-order Curvature
                _curvatureSfCheckBox = CreateCheckBox("AmiSizeControlSFCurvature");
                curvatureModeContainer.SubItems.AddRange(new IOption[] { _curvatureSfCheckBox });

                var curvSizeControlContainer = CreateItemContainer();

                #region Second-order Curvature Input Setup

                // Minimum Size
                _curvMinimumSizeContainer = CreateItemContainer(OptionGroupOrientation.HorizontalWrap);
                _curvatureMinimumSize = CreateTextInputWithDefault(_curvMinimumSizeContainer.SubItems, OptionValueType.Length, () => OblaLio.Properties.Resources.AmiCommonSettingsMinSizeOptionLabel, this.handler, groupStartIndex++);
                _curvatureMinimumSize.ShowDefaultWatermark = true;
                _curvatureMinimumSize.Hint = OblaLio.Properties.Resources.MinSizeHint;
                _curvatureMinimumSize.DefaultValue = 0;
                // Starts at 0. UpdateCurvatureSizeFunctionValues treats any value that is not
                // above zero as empty, clears it and shows the watermark, so this 0 is never sent
                // as a user value.
                _curvatureMinimumSize.SetValue(0);

                // Normal Angle
                _curvNormAngleContainer = CreateItemContainer(OptionGroupOrientation.HorizontalWrap);
                _curvatureNormalAngle = CreateTextInputWithDefault(_curvNormAngleContainer.SubItems, OptionValueType.Angle, () => OblaLio.Properties.Resources.AmiCommonSettingsNormalAngleOptionLabel, this.handler, groupStartIndex++);
                _curvatureNormalAngle.ShowDefaultWatermark = true;
                _curvatureNormalAngle.Hint = OblaLio.Properties.Resources.NormalAngleHint;
                _curvatureNormalAngle.MinimumValue = 0;
                // The normal angle is limited to 0 to 180 in the Angle value type.
                _curvatureNormalAngle.MaximumValue = 180;
                _curvatureNormalAngle.DefaultValue = 0;

                curvSizeControlContainer.SubItems.AddRange(new IOption[] { _curvMinimumSizeContainer, _curvNormAngleContainer });

                #endregion Second-order Curvature Input Setup

                // The five-unit vertical spacer separates the curvature block from the growth
                // inputs above it, and the inputs are indented under their checkbox.
                _curvatureSizingContainer.SubItems.AddRange(new IOption[] { CreateVerticalSpacer(5), curvatureModeContainer, CreateIndentedContainer(curvSizeControlContainer) });
                SubItems.Add(_curvatureSizingContainer);

                #endregion Second-order Curvature
                AddAlignmentGroup(new IOption[] { _curvatureMinimumSize, _curvatureNormalAngle });

                //Proximity sizing subitems
                _proximitySizingContainer = CreateItemContainer();

                #region Proximity

                // The proximity section follows the same layout as curvature: a checkbox row, then
                // an indented _proximityOptionsContainer. UpdateProximitySizeFunctionValues shows
                // or hides that options container as a whole.
                var proximityModeContainer = this.CreateItemContainer(OptionGroupOrientation.HorizontalWrap);

                // Proximity sizing
                _proximitySfCheckBox = this.CreateCheckBox("AmiSizeControlSFProximity");
                proximityModeContainer.SubItems.Add(_proximitySfCheckBox);

                _proximityOptionsContainer = CreateItemContainer();

                # region Proximity Direction
                _proximityDirectionContainer = CreateItemContainer();

                // Label for the direction row. The inwards and outwards checkboxes are placed
                // beside each other in an indented row, with three-unit vertical spacers above and
                // below.
                _proximityDirectionContainer.SubItems.AddRange(new IOption[] { CreateVerticalSpacer(3), CreateLabel(() => OblaLio.Properties.Resources.AmiCommonSettingsDirToCheckProximityOptionLabel) });

                var proximityDirectionContainer = CreateItemContainer(OptionGroupOrientation.HorizontalWrap);
                _proximityDirectionInwards = CreateCheckBox("AmiSizeControlProxDirectionInwards");
                _proximityDirectionOutwards = CreateCheckBox("AmiSizeControlProxDirectionOutwards");
                proximityDirectionContainer.SubItems.AddRange(new IOption[] { _proximityDirectionInwards, CreateHorizontalSpacer(5), _proximityDirectionOutwards });
                _proximityDirectionContainer.SubItems.AddRange(new IOption[] { CreateVerticalSpacer(3), CreateIndentedContainer(proximityDirectionContainer), CreateVerticalSpacer(3) });

                #endregion Proximity Direction

                //Minimum Size
                var proximity_MinSizeContainer = CreateItemContainer(OptionGroupOrientation.HorizontalWrap);
                _proximityMinimumSize = CreateTextInputWithDefault(proximity_MinSizeContainer.SubItems, OptionValueType.Length, () => OblaLio.Properties.Resources.AmiCommonSettingsMinSizeOptionLabel, this.handler, groupStartIndex++);
                _proximityMinimumSize.ShowDefaultWatermark = true;
                _proximityMinimumSize.Hint = OblaLio.Properties.Resources.ProximityMinSizeHint;
                _proximityMinimumSize.DefaultValue = 0;

                //Cells Across Gap
                _numCellsAcrossGapContainer = CreateItemContainer(OptionGroupOrientation.HorizontalWrap);
                // Integer spin input limited to 1 to 100. Its watermark starts off, and
                // UpdateProximitySizeFunctionValues turns it on whenever the value is cleared.
                _numCellsAcrossGap = CreateIntegerSpinInputWithDefault(_numCellsAcrossGapContainer.SubItems, () => OblaLio.Properties.Resources.AmiCommonSettingsCellsAcrossGapsOptionLabel, handler, 1, 100, groupStartIndex++);
                _numCellsAcrossGap.ShowDefaultWatermark = false;
                _numCellsAcrossGap.WatermarkDisplayText = OblaLio.Properties.Resources.TextInputDefaultWatermark;
                _numCellsAcrossGap.Hint = OblaLio.Properties.Resources.CellsAcrossGapsHint;
                _numCellsAcrossGap.DefaultValue = 0;

                #region Proximity Sources

                _proximitySourcesContainer = CreateItemContainer();
                _proximitySourcesContainer.SubItems.AddRange(new IOption[] { CreateVerticalSpacer(3), CreateLabel(() => OblaLio.Properties.Resources.AmiCommonSettingsProximityFunctionSourcesOptionLabel) });

                var proxSourcesContainer = CreateItemContainer(OptionGroupOrientation.HorizontalWrap);
                _proximitySourcesEdges = CreateCheckBox("AmiSizeControlProxSourcesEdges");
                _proximitySourcesFaces = CreateCheckBox("AmiSizeControlProxSourcesFaces");
                proxSourcesContainer.SubItems.AddRange(new IOption[] { _proximitySourcesEdges, CreateHorizontalSpacer(5), _proximitySourcesFaces });
                _proximitySourcesContainer.SubItems.AddRange(new IOption[] { CreateVerticalSpacer(3), CreateIndentedContainer(proxSourcesContainer), CreateVerticalSpacer(3) });

                #endregion

                // Order in the panel: direction row, minimum size, cells across gap, sources row.
                // Explicit physics hides the direction and cells containers later, but not minimum
                // size or sources.
                _proximityOptionsContainer.SubItems.AddRange(new IOption[] { _proximityDirectionContainer, proximity_MinSizeContainer,_numCellsAcrossGapContainer, _proximitySourcesContainer });
                _proximitySizingContainer.SubItems.AddRange(new IOption[] { CreateVerticalSpacer(5), proximityModeContainer, CreateIndentedContainer(_proximityOptionsContainer) });
                SubItems.Add(_proximitySizingContainer);
                AddAlignmentGroup(new IOption[] { _proximityMinimumSize, _numCellsAcrossGap });

                #endregion Proximity

                // Set only after every face field is assigned, so later calls take the show or
                // hide branch below instead of building a second set of inputs.
                IsAdvancedSizingInitialized = true;
            }
            else
            {
                // Once the inputs exist, this mode shows the face containers.
                // UpdateSizeOptionsGroupPanel later hides the defeature, curvature and proximity
                // containers again whenever block faces are selected.
                if (handler.SizeToolSelectionMode == AmiSizeControlToolHandler.SizeToolMode.SelectEdgesAndFaces)
                {
                    var blockFaces = Window.RootContext.Selection.OfType<IBlockFace>();
                    if (blockFaces.Any())
                    {
                        DefeatureSizeContainer.Visible = false;
                        _growthRateContainer.Visible = true;
                        _growthHeightContainer.Visible = true;
                        _curvatureSizingContainer.Visible = false;
                        _proximitySizingContainer.Visible = false;
                    }

                    DefeatureSizeContainer.Visible = true;
                    _growthRateContainer.Visible = true;
                    _growthHeightContainer.Visible = true;
                    _curvatureSizingContainer.Visible = true;
                    _proximitySizingContainer.Visible = true;
                }
                else
                {
                    // Outside edges-and-faces mode the face containers are hidden, but only when
                    // they exist. The guard avoids touching fields that are still null.
                    if (IsAdvancedSizingInitialized)
                    {
                        DefeatureSizeContainer.Visible = false;
                        _growthRateContainer.Visible = false;
                        _growthHeightContainer.Visible = false;
                        _curvatureSizingContainer.Visible = false;
                        _proximitySizingContainer.Visible = false;
                    }
                }
                    
            }
        }

        /// <summary>
        /// If the OptionsGroupBox value changed Raises the ValueChanged event, notifying the adapter that the value has been changed from the UI.
        /// </summary>
        public override void OnValueChanged(IOption source)
        {
            //Exit early under specific circumstances
            if (IsDisposed || window == null || window.RootContext == null || UndoManagerBase.Instance.IsRolling)
                return;

            // Any edit to a numeric input marks it user-modified. CreateFaceSizeControl relies on
            // this flag to send a value rather than null. Element size and division are cached on
            // the adapter before the selection check, so an edit made with nothing selected still
            // becomes the starting value that UpdateSizeOptionsGroupPanel and the mode buttons
            // show later.
            if (source is INumericInputOptionWithDefault)
            {
                (source as INumericInputOptionWithDefault).IsUserModified = true;
                if (source == ElementSize)
                    handler.CachedElementSize = ElementSize.Value;
                else if (source == EdgeDivision)
                    handler.CachedDivision = EdgeDivision.GetIntegerValue();
            }

            // Only perform size control adjustments if we have a selection
            if (!Window.RootContext.Selection.Any())
                return;            

            // Editing a conflicted input counts as resolving its conflict. After that,
            // UpdateSizeOptionsGroupPanel stops clearing the input and marking it as conflicted.
            if (source == ElementSize)
            {
                handler.MarkPropertyConflictAsResolved(BriveVik.MeshModeler.AnalysisSizeControlParameterType.ELEMENT_SIZE);
            }
            else if (source == EdgeDivision)
            {
                handler.MarkPropertyConflictAsResolved(BriveVik.MeshModeler.AnalysisSizeControlParameterType.NUMBER_DIVISIONS);
            }

            // When the selection has no mesh data, the setter builds the control immediately. The
            // adapter then pulls the group's values and the panel is recalculated to match.
            SizeControlChanged = true;
            handler.UpdateValuesFromGroup();
            UpdateSizeOptionsGroupPanel();

            // Update the local dimension scheme for planar meshing
            if (OptionsMode == BriveVik.MeshModeler.OptionsGroupMode.PlanarSize)
            {
                // In planar mode the mesh control panel is flagged for update, the local control
                // is rebuilt from the current values, and dimensions are refreshed with false as
                // the argument.
                handler.MeshControlOptionsPanelNeedsUpdate = true;
                CreateLocalSizeControl();
                handler.UpdateDimensions(false);
            }
        }

        /// <summary>
        /// Header text and icon come from the resource classes and are fixed for this group.
        /// </summary>
        protected override string HeaderText => OblaLio.Properties.Resources.AmiSizeControlOptionsGroupHeader;

        protected override Image HeaderImage => OblaLio.Properties.ImageResources.AmiSizeControl16;

        /// <summary>
        /// Gets or sets the element size.
        /// </summary>
        public INumericInputOptionWithDefault ElementSize { get; set; }
        
        /// <summary>
        /// Division count input created in the constructor with a minimum of 1 and no upper bound.
        /// </summary>
        public ISpinInputOptionWithDefault EdgeDivision { get; set; }

        /// <summary>
        /// Pushes a division count from outside into the spin input and reports whether anything
        /// changed. Example: the input holds 4 and newValue is 6, so it is set to 6, the watermark
        /// is hidden, it is marked user-modified unless 6 equals its default, SizeControlChanged is
        /// set (which may create the control), and true is returned. If newValue is 4, nothing
        /// changes and false is returned.
        /// </summary>
        public bool UpdateEdgeDivision(int newValue)
        {
            if (EdgeDivision.GetIntegerValue() != newValue)
            {
                EdgeDivision.SetValue(newValue);
                EdgeDivision.ShowDefaultWatermark = false;
                // DefaultValue is compared as a double, so the integer is widened before Equals.
                // Otherwise a boxed int would never equal the stored double.
                if (!EdgeDivision.DefaultValue.Equals((double)newValue))
                    EdgeDivision.IsUserModified = true;
                SizeControlChanged = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same pattern as UpdateEdgeDivision for the element size. Geometry.Accuracy.EqualLengths
        /// decides whether the two lengths count as equal, so a change within that length tolerance
        /// returns false and leaves the input and the change flag alone.
        /// </summary>
        public bool UpdateElementSize(double newValue)
        {
            if (!Geometry.Accuracy.EqualLengths(ElementSize.Value, newValue))
            {
                ElementSize.SetValue(newValue);
                ElementSize.ShowDefaultWatermark = false;
                if (!ElementSize.DefaultValue.Equals(newValue))
                    ElementSize.IsUserModified = true;
                SizeControlChanged = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when at least one block edge is selected. The soft and hard behaviour buttons
        /// apply only to block edges, and UpdateBehaviorButton hides both otherwise.
        /// </summary>
        public bool BehaviorButtonEnable
        {
            get
            {
                if (Window == null || Window.RootContext == null) return false;

                var boundaryEdges = Window.RootContext.Selection.OfType<IBlockEdge>();

                return boundaryEdges.Any();
            }
        }

        /// <summary>
        /// False as soon as the selection contains a nominal face, nominal body or face mesh
        /// control. The mode buttons are then greyed out even if edges are also selected.
        /// </summary>
        public bool SizeControlButtonsEnable
        {
            get
            {
                if (Window == null || Window.RootContext == null) return false;

                // The selection is cast to IEnumerable<IEvaluation> so that the type tests in Any
                // run over the evaluation items.
                var selection = (IEnumerable<IEvaluation>)this.Window.RootContext.Selection;

                return !selection.Any(item => (item is INominalFace || item is INominalBody || item is IAnalysisMeshFaceControl));
            }
        }

        /// <summary>
        /// Visible when the tool is in edge selection mode with nothing selected yet, or when
        /// AmiMeshControlHelper accepts the selection as an edge size control selection. Otherwise
        /// the mode buttons are hidden.
        /// </summary>
        public bool SizeControlButtonsVisible
        {
            get
            {
                if (Window == null || Window.RootContext == null) return false;

                var selection = this.Window.RootContext.Selection;

                return (handler.SizeToolSelectionMode == AmiSizeControlToolHandler.SizeToolMode.SelectEdges && !selection.Any()) || OblaLio.Commands.AmiMeshControlHelper.IsValidEdgeSizeControlSelection(selection);
            }
        }

        public bool SizeControlChanged
        {
            get
            {
                return _sizeControlChanged;
            }
            set
            {
                // A true value with no mesh data on the selection or its associated entities
                // builds the control straight away. CreateLocalSizeControl ends by assigning
                // false, which goes through the else branch, so the stored flag ends up false.
                // Only false values, or true when mesh data exists, are stored as given. The
                // nested call cannot recurse again because it assigns false.
                if (value && !AmiSizeControlToolHandler.DoesSelectionOrAssociatedEntitiesHaveMeshData(Window))
                {
                    CreateLocalSizeControl();
                }
                else
                {
                    _sizeControlChanged = value;
                }
            }
        }

        /// <summary>
        /// Passes the same add flag to every registration, so a single call binds or unbinds all
        /// ten command name pairs together. The names must match those used to create the buttons
        /// and checkboxes.
        /// </summary>
        public void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ElementSizeButtonItem", ElementSizeButtonItem_Execute, ElementSizeButtonItem_Update, add);
            UICommandHelper.SetCommandHandlers("EdgeDivisionButtonItem", EdgeDivisionButtonItem_Execute, EdgeDivisionButtonItem_Update, add);
            UICommandHelper.SetCommandHandlers("BehaviorButtonItem", BehaviorButton_Execute, BehaviorButton_Update, add);
            UICommandHelper.SetCommandHandlers("BehaviorButtonHard", BehaviorButtonHard_Execute, BehaviorButtonHard_Update, add);

            UICommandHelper.SetCommandHandlers("AmiSizeControlSFCurvature", AmiSizeControlSFCurvature_Execute, AmiSizeControlSFCurvature_Update, add);
            UICommandHelper.SetCommandHandlers("AmiSizeControlSFProximity", AmiSizeControlSFProximity_Execute, AmiSizeControlSFProximity_Update, add);
            UICommandHelper.SetCommandHandlers("AmiSizeControlProxDirectionInwards", AmiSizeControlProxDirectionInwards_Execute, AmiSizeControlProxDirectionInwards_Update, add);
            UICommandHelper.SetCommandHandlers("AmiSizeControlProxDirectionOutwards", AmiSizeControlProxDirectionOutwards_Execute, AmiSizeControlProxDirectionOutwards_Update, add);
            UICommandHelper.SetCommandHandlers("AmiSizeControlProxSourcesEdges", AmiSizeControlProxSourcesEdges_Execute, AmiSizeControlProxSourcesEdges_Update, add);
            UICommandHelper.SetCommandHandlers("AmiSizeControlProxSourcesFaces", AmiSizeControlProxSourcesFaces_Execute, AmiSizeControlProxSourcesFaces_Update, add);
        }

        /// <summary>
        /// Switches to element-size mode. The cached element size becomes the input's default, any
        /// behaviour mode conflict is marked resolved, and the behaviour is set to Hard before the
        /// panel and dimensions are updated.
        /// </summary>
        private void ElementSizeButtonItem_Execute(object sender, UICommandEventArgs e)
        {            
            if (!handler.IsActive)
                return;

            handler.ElementSizeMode = BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.ELEMENT_SIZE;
            handler.DivisionDefaultSetting = false;
            ElementSize.DefaultValue = handler.CachedElementSize;
            handler.MarkPropertyConflictAsResolved(BriveVik.MeshModeler.AnalysisSizeControlParameterType.BehaviorMode);
            // Evaluates to true only when an edge, edge mesh control or block edge is selected, so
            // the setter can build a control. Otherwise false is stored and nothing is built.
            SizeControlChanged = Window.RootContext.Selection.Any(t => t is INominalEdge || t is IAnalysisMeshEdgeControl || t is IBlockEdge);
            handler.Behavior = BriveVik.MeshModeler.AnalysisSizeControlBehavior.Hard;
            UpdateSizeOptionsGroupPanel();
            handler.UpdateDimensions(true);
        }

        /// <summary>
        /// Refreshes the element-size button. Its enabled and visible states come from the
        /// selection properties above. It shows as checked only in element-size mode when the
        /// behaviour mode is not in conflict, so during a conflict neither mode button appears
        /// checked.
        /// </summary>
        private void ElementSizeButtonItem_Update(object sender, EventArgs e)
        {
            if (!handler.IsActive)
                return;

            var button = sender as UICommand;
            if (button == null)
                return;

            // updating enable/visibility based on selection
            button.Enabled = SizeControlButtonsEnable;
            button.Visible = SizeControlButtonsVisible;

            // updating the checked state.
            button.Checked =    handler.ElementSizeMode == BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.ELEMENT_SIZE
                                && !handler.GetPropertiesWithConflict().Contains(BriveVik.MeshModeler.AnalysisSizeControlParameterType.BehaviorMode);
        }

        /// <summary>
        /// Mirror of ElementSizeButtonItem_Execute for division mode. It seeds the division default
        /// from CachedDivision, sets DivisionDefaultSetting to true, and sets the behaviour to Soft
        /// instead of Hard.
        /// </summary>
        private void EdgeDivisionButtonItem_Execute(object sender, UICommandEventArgs e)
        {
            if (!handler.IsActive)
                return;

            handler.ElementSizeMode = BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.NUMBER_DIVISIONS;
            handler.DivisionDefaultSetting = true;
            EdgeDivision.DefaultValue = handler.CachedDivision;
            handler.MarkPropertyConflictAsResolved(BriveVik.MeshModeler.AnalysisSizeControlParameterType.BehaviorMode);
            SizeControlChanged = Window.RootContext.Selection.Any(t => t is INominalEdge || t is IAnalysisMeshEdgeControl || t is IBlockEdge);
            handler.Behavior = BriveVik.MeshModeler.AnalysisSizeControlBehavior.Soft;
            UpdateSizeOptionsGroupPanel();
            handler.UpdateDimensions(true);
        }

        /// <summary>
        /// Same rules as ElementSizeButtonItem_Update, with the checked state tied to
        /// NUMBER_DIVISIONS mode.
        /// </summary>
        private void EdgeDivisionButtonItem_Update(object sender, EventArgs e)
        {
            if (!handler.IsActive)
                return;

            var button = sender as UICommand;
            if (button == null)
                return;

            // updating enable/visibility based on selection
            button.Enabled = SizeControlButtonsEnable;
            button.Visible = SizeControlButtonsVisible;

            // updating the checked state.
            button.Checked =    handler.ElementSizeMode == BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.NUMBER_DIVISIONS
                                && !handler.GetPropertiesWithConflict().Contains(BriveVik.MeshModeler.AnalysisSizeControlParameterType.BehaviorMode);
        }
        
        /// <summary>
        /// Sets the behaviour to Soft. It acts only when handler.SelectedObjects contains a block
        /// edge, matching BehaviorButtonEnable, which is computed from the window selection.
        /// UpdateBehaviorButton shows this button only while the behaviour is Hard, so a click
        /// makes it disappear and the Hard button appear.
        /// </summary>
        private void BehaviorButton_Execute(object sender, UICommandEventArgs e)
        {
            if (!handler.IsActive)
                return;

            // Reads the adapter's selected objects rather than the window selection used by the
            // enable check.
            var boundaryEdges = handler.SelectedObjects.OfType<IBlockEdge>();

            if (!boundaryEdges.Any())
                return;

            handler.Behavior = BriveVik.MeshModeler.AnalysisSizeControlBehavior.Soft;
            SizeControlChanged = true;            
            UpdateSizeOptionsGroupPanel();
        }

        private void BehaviorButton_Update(object sender, EventArgs e)
        {
            if (!handler.IsActive)
                return;            
        }

        /// <summary>
        /// Counterpart of BehaviorButton_Execute that sets Hard. It is shown only while the
        /// behaviour is Soft.
        /// </summary>
        private void BehaviorButtonHard_Execute(object sender, UICommandEventArgs e)
        {
            if (!handler.IsActive)
                return;

            var boundaryEdges = handler.SelectedObjects.OfType<IBlockEdge>();

            if (!boundaryEdges.Any())
                return;

            handler.Behavior = BriveVik.MeshModeler.AnalysisSizeControlBehavior.Hard;
            SizeControlChanged = true;
            UpdateSizeOptionsGroupPanel();
        }

        private void BehaviorButtonHard_Update(object sender, EventArgs e)
        {
            if (!handler.IsActive)
                return;
        }

        /// <summary>
        /// Turns curvature sizing on or off by moving the size function to its paired value, then
        /// refreshes the curvature inputs. The proximity half of the setting is kept.
        /// </summary>
        private void AmiSizeControlSFCurvature_Execute(object sender, UICommandEventArgs e)
        {
            var curvSfUIcommand = sender as UICommand;
            if (curvSfUIcommand == null || !handler.IsActive)
                return;

            var defaultSizeFuncForSelections = GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.SIZE_FUNCTION);
            // Fallback chain: the adapter's value, then the model-based default, then Both.
            // Example: with no adapter value and a model of only solid bodies under non-thermal
            // physics, the default gives Proximity.
            var sizeFunctionType = handler.SizeFunction ?? (SizeFunctionType)(defaultSizeFuncForSelections ?? (int)SizeFunctionType.Both);
            // Each value has one partner, and the command's Checked state decides whether to move
            // to it. For example, Both with the command unchecked becomes Proximity, and Standard
            // with it checked becomes Enhanced. A value not listed here, such as Off, is written
            // back unchanged.
            switch (sizeFunctionType)
            {
                case SizeFunctionType.Both:
                    if (!curvSfUIcommand.Checked)
                        sizeFunctionType = SizeFunctionType.Proximity;
                    break;
                case SizeFunctionType.Proximity:
                    if (curvSfUIcommand.Checked)
                        sizeFunctionType = SizeFunctionType.Both;
                    break;
                case SizeFunctionType.Enhanced:
                    if (!curvSfUIcommand.Checked)
                        sizeFunctionType = SizeFunctionType.Standard;
                    break;
                case SizeFunctionType.Standard:
                    if (curvSfUIcommand.Checked)
                        sizeFunctionType = SizeFunctionType.Enhanced;
                    break;
            }
            handler.SizeFunction = sizeFunctionType;
            UpdateCurvatureSizeFunctionValues();
            // When the update leaves the curvature minimum size disabled, the group is redrawn so
            // that the disabled inputs appear at once.
            if (!_curvatureMinimumSize.Enabled)
            {
                Refresh();
            }

            if (window != null)
            {
                // Only a selection containing face controls or nominal faces sets the change flag.
                // Edge-only selections record the new size function on the adapter without
                // building anything.
                bool selectionContainsFaces = window.RootContext.Selection.Any(t => t is IAnalysisMeshFaceControl || t is INominalFace);
                if (selectionContainsFaces)
                    SizeControlChanged = true;
            }
        }

        private void AmiSizeControlSFCurvature_Update(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Turns proximity sizing on or off by moving the size function to its paired value, then
        /// refreshes the proximity inputs. The curvature half of the setting is kept.
        /// </summary>
        private void AmiSizeControlSFProximity_Execute(object sender, UICommandEventArgs e)
        {
            var proxSfUIcommand = sender as UICommand;
            if (proxSfUIcommand == null || !handler.IsActive)
                return;

            var defaultSizeFuncForSelections = GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.SIZE_FUNCTION);
            var sizeFunctionType = handler.SizeFunction ?? (SizeFunctionType)(defaultSizeFuncForSelections ?? (int)SizeFunctionType.Both);
            // Pairs for proximity: Both and Enhanced, Proximity and Standard. For example,
            // Enhanced with the command checked becomes Both, and Proximity with it unchecked
            // becomes Standard. Any other value passes through unchanged.
            switch (sizeFunctionType)
            {
                case SizeFunctionType.Both:
                    if (!proxSfUIcommand.Checked)
                        sizeFunctionType = SizeFunctionType.Enhanced;
                    break;
                case SizeFunctionType.Proximity:
                    if (!proxSfUIcommand.Checked)
                        sizeFunctionType = SizeFunctionType.Standard;
                    break;
                case SizeFunctionType.Enhanced:
                    if (proxSfUIcommand.Checked)
                        sizeFunctionType = SizeFunctionType.Both;
                    break;
                case SizeFunctionType.Standard:
                    if (proxSfUIcommand.Checked)
                        sizeFunctionType = SizeFunctionType.Proximity;
                    break;
            }
            handler.SizeFunction = sizeFunctionType;
            UpdateProximitySizeFunctionValues();
            // Redraws when the proximity minimum size ends up disabled, as the curvature handler
            // does for its own input.
            if (!_proximityMinimumSize.Enabled)
            {
                Refresh();
            }

            if (window != null)
            {
                bool selectionContainsFaces = window.RootContext.Selection.Any(t => t is IAnalysisMeshFaceControl || t is INominalFace);
                if (selectionContainsFaces)
                    SizeControlChanged = true;
            }
        }

        private void AmiSizeControlSFProximity_Update(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Steps _proximityDirection according to the inwards checkbox's Checked state, stores the
        /// result on the adapter, and reloads the proximity inputs from it.
        /// </summary>
        private void AmiSizeControlProxDirectionInwards_Execute(object sender, UICommandEventArgs e)
        {
            var dirInwardUIcommand = sender as UICommand;
            if (dirInwardUIcommand == null || !handler.IsActive)
                return;
            // Transitions: Both with checked goes to Outward, Outward with unchecked goes to Both,
            // and Inward with checked goes to Outward. All other combinations leave the direction
            // unchanged.
            switch (_proximityDirection)
            {
                case ProximityDirectionType.Both:
                    if (dirInwardUIcommand.Checked)
                        _proximityDirection = ProximityDirectionType.Outward;
                    break;
                case ProximityDirectionType.Outward:
                    if (!dirInwardUIcommand.Checked)
                        _proximityDirection = ProximityDirectionType.Both;
                    break;
                case ProximityDirectionType.Inward:
                    if (dirInwardUIcommand.Checked)
                        _proximityDirection = ProximityDirectionType.Outward;
                    break;
            }

            handler.ProximityDirection = _proximityDirection;

            //using actual value to load the proper values into the SizeFunction dialog
            UpdateProximitySizeFunctionValues();

            if (window != null)
            {
                bool selectionContainsFaces = window.RootContext.Selection.Any(t => t is IAnalysisMeshFaceControl || t is INominalFace);
                if (selectionContainsFaces)
                    SizeControlChanged = true;
            }
        }

        private void AmiSizeControlProxDirectionInwards_Update(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Outwards counterpart of the inwards handler, with the same write-back and refresh steps.
        /// </summary>
        private void AmiSizeControlProxDirectionOutwards_Execute(object sender, UICommandEventArgs e)
        {
            var dirOutUIcommand = sender as UICommand;
            if (dirOutUIcommand == null || !handler.IsActive)
                return;

            // Transitions: Both or Outward with checked goes to Inward, and Inward with unchecked
            // goes to Both. All other combinations leave the direction unchanged.
            switch (_proximityDirection)
            {
                case ProximityDirectionType.Both:
                    if (dirOutUIcommand.Checked)
                        _proximityDirection = ProximityDirectionType.Inward;
                    break;
                case ProximityDirectionType.Outward:
                    if (dirOutUIcommand.Checked)
                        _proximityDirection = ProximityDirectionType.Inward;
                    break;
                case ProximityDirectionType.Inward:
                    if (!dirOutUIcommand.Checked)
                        _proximityDirection = ProximityDirectionType.Both;
                    break;
            }

            handler.ProximityDirection = _proximityDirection;

            //using actual value to load the proper values into the SizeFunction dialog
            UpdateProximitySizeFunctionValues();

            if (window != null)
            {
                bool selectionContainsFaces = window.RootContext.Selection.Any(t => t is IAnalysisMeshFaceControl || t is INominalFace);
                if (selectionContainsFaces)
                    SizeControlChanged = true;
            }
        }

        private void AmiSizeControlProxDirectionOutwards_Update(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Steps _proximitySources according to the edges checkbox's Checked state, pushes the
        /// result to the adapter, and reloads the proximity inputs.
        /// </summary>
        private void AmiSizeControlProxSourcesEdges_Execute(object sender, UICommandEventArgs e)
        {
            var confirmUIcommand = sender as UICommand;
            if (confirmUIcommand == null || !handler.IsActive)
                return;

            // Transitions: Both with checked goes to Faces, Faces with unchecked goes to None, and
            // None with checked goes to Faces. All other combinations leave the value unchanged.
            switch (_proximitySources)
            {
                case ProximitySizeFunctionSourcesType.Both:
                    if (confirmUIcommand.Checked)
                        _proximitySources = ProximitySizeFunctionSourcesType.Faces;
                    break;
                case ProximitySizeFunctionSourcesType.Faces:
                    if (!confirmUIcommand.Checked)
                        _proximitySources = ProximitySizeFunctionSourcesType.None;
                    break;
                case ProximitySizeFunctionSourcesType.None:
                    if (confirmUIcommand.Checked)
                        _proximitySources = ProximitySizeFunctionSourcesType.Faces;
                    break;
            }


            handler.ProximitySizeFunctionSources = _proximitySources;
            //using actual value to load the proper values into the SizeFunction dialog
            UpdateProximitySizeFunctionValues();

            if (window != null)
            {
                bool selectionContainsFaces = window.RootContext.Selection.Any(t => t is IAnalysisMeshFaceControl || t is INominalFace);
                if (selectionContainsFaces)
                    SizeControlChanged = true;
            }
        }

        private void AmiSizeControlProxSourcesEdges_Update(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Faces checkbox counterpart of the edges handler, with the same write-back and refresh
        /// steps.
        /// </summary>
        private void AmiSizeControlProxSourcesFaces_Execute(object sender, UICommandEventArgs e)
        {
            var confirmUIcommand = sender as UICommand;
            if (confirmUIcommand == null || !handler.IsActive)
                return;
            // Transitions: Both with unchecked goes to None, and Faces or None with checked goes
            // to Both. All other combinations leave the value unchanged.
            switch (_proximitySources)
            {
                case ProximitySizeFunctionSourcesType.Both:
                    if (!confirmUIcommand.Checked)
                        _proximitySources = ProximitySizeFunctionSourcesType.None;
                    break;
                case ProximitySizeFunctionSourcesType.Faces:
                    if (confirmUIcommand.Checked)
                        _proximitySources = ProximitySizeFunctionSourcesType.Both;
                    break;
                case ProximitySizeFunctionSourcesType.None:
                    if (confirmUIcommand.Checked)
                        _proximitySources = ProximitySizeFunctionSourcesType.Both;
                    break;
            }

            handler.ProximitySizeFunctionSources = _proximitySources;
            //using actual value to load the proper values into the SizeFunction dialog
            UpdateProximitySizeFunctionValues();

            if (window != null)
            {
                bool selectionContainsFaces = window.RootContext.Selection.Any(t => t is IAnalysisMeshFaceControl || t is INominalFace);
                if (selectionContainsFaces)
                    SizeControlChanged = true;
            }
        }

        private void AmiSizeControlProxSourcesFaces_Update(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Updates the SizeOptionsGroupPanel to reflect any changes in state
        /// </summary>
        /// <param name="clearValues"> Whether the face sizing values are cleared </param>
        public void UpdateSizeOptionsGroupPanel(bool clearValues = false)
        {
            // determine if we have a window before we do any real work
            if (Window == null) return;

            // The conflict list is read once, before any of the updates below, and that snapshot
            // drives the mode input branches.
            var propertiesWithConflict = handler.GetPropertiesWithConflict();

            UpdateSizeOptionsButtonItems();

            if (handler.SizeToolSelectionMode == AmiSizeControlToolHandler.SizeToolMode.SelectEdgesAndFaces)
            {
                // The face inputs are created on demand here, so the curvature and proximity
                // updates below never meet null fields in this mode.
                if (!IsAdvancedSizingInitialized)
                    ChangeAdvancedSizingModuleVisibility(handler);

                UpdateCurvatureSizeFunctionValues();
                UpdateProximitySizeFunctionValues();

                // Clearing keeps the old value as the default shown in the field. Example: a
                // growth height of 2 is cleared and then shown as a default of 2, no longer
                // counting as typed. If the field had no value, the watermark is shown instead.
                if (clearValues)
                {
                    double? currentVal = null;
                    currentVal = DefeatureSize.Value;
                    DefeatureSize.ClearValue();
                    if (currentVal != null)
                        DefeatureSize.DefaultValue = (double)currentVal;
                    else
                        DefeatureSize.ShowDefaultWatermark = true;

                    currentVal = null;
                    currentVal = _growthRate.Value;
                    _growthRate.ClearValue();
                    if (currentVal != null)
                        _growthRate.DefaultValue = (double)currentVal;
                    else
                        _growthRate.ShowDefaultWatermark = true;

                    currentVal = null;
                    currentVal = _growthHeight.Value;
                    _growthHeight.ClearValue();
                    if (currentVal != null)
                        _growthHeight.DefaultValue = (double)currentVal;
                    else
                        _growthHeight.ShowDefaultWatermark = true;
                }
            }
            
            // The mode buttons are disabled when the adapter reports that the selection already
            // has a mesh sizing group. The same test disables whichever size input is active
            // further down.
            buttonsContainer.Enabled = !handler.HasExistingMeshSizingGroupForSelection();
            buttonsContainer.Visible = true;
            // A behaviour mode conflict means the selection mixes element-size and division
            // controls. Both inputs are disabled until a mode button resolves the conflict, as
            // AllowOverrideSizeModeConflict allows.
            if (propertiesWithConflict.Contains(BriveVik.MeshModeler.AnalysisSizeControlParameterType.BehaviorMode))
            {
                edgeDivisionContainer.Enabled = false;
                EdgeDivision.Enabled = false;

                elementSizeContainer.Enabled = false;
                ElementSize.Enabled = false;
            }
            else
            {
                edgeDivisionContainer.Enabled = true;
                elementSizeContainer.Enabled = true;
                ElementSize.HasConflicts = false;
                EdgeDivision.HasConflicts = false;
                // In element-size mode only the element size container is shown, and the division
                // input is disabled as well as hidden.
                if (handler.ElementSizeMode == BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.ELEMENT_SIZE)
                {
                    edgeDivisionContainer.Visible = false;
                    EdgeDivision.Enabled = false;

                    elementSizeContainer.Visible = true;
                    ElementSize.Enabled = !handler.HasExistingMeshSizingGroupForSelection();
                    // A conflicted element size is shown blank, without a watermark. It is marked
                    // as conflicting only when the inputs are editable, that is, when there is no
                    // existing sizing group.
                    if (propertiesWithConflict.Contains(BriveVik.MeshModeler.AnalysisSizeControlParameterType.ELEMENT_SIZE))
                    {
                        ElementSize.ClearValue();
                        ElementSize.ShowDefaultWatermark = false;
                        ElementSize.HasConflicts = !handler.HasExistingMeshSizingGroupForSelection();
                    }
                    else if (handler.CachedElementSize != null && !ElementSize.IsUserModified)
                    {
                        ElementSize.ShowDefaultWatermark = false;
                        ElementSize.DefaultValue = handler.CachedElementSize;
                    }
                    else if (ElementSize.DefaultValue == null && !ElementSize.IsUserModified)
                    {
                        ElementSize.ShowDefaultWatermark = true;
                        ElementSize.DefaultValue = 0.0;
                    }
                }
                else // NUMBER_DIVISIONS
                {
                    elementSizeContainer.Visible = false;
                    ElementSize.Enabled = false;

                    edgeDivisionContainer.Visible = true;
                    EdgeDivision.Enabled = !handler.HasExistingMeshSizingGroupForSelection();
                    if (propertiesWithConflict.Contains(BriveVik.MeshModeler.AnalysisSizeControlParameterType.NUMBER_DIVISIONS))
                    {
                        EdgeDivision.ClearValue();
                        EdgeDivision.ShowDefaultWatermark = false;
                        EdgeDivision.HasConflicts = !handler.HasExistingMeshSizingGroupForSelection();
                    }
                    else if (handler.CachedDivision > 0 && !EdgeDivision.IsUserModified)
                    {
                        EdgeDivision.ShowDefaultWatermark = false;
                        EdgeDivision.DefaultValue = handler.CachedDivision;
                    }
                    else if (EdgeDivision.DefaultValue == null && !EdgeDivision.IsUserModified)
                    {
                        EdgeDivision.ShowDefaultWatermark = true;
                        EdgeDivision.DefaultValue = 0;
                    }
                }
            }                       

            if (handler.SizeToolSelectionMode == AmiSizeControlToolHandler.SizeToolMode.SelectEdgesAndFaces)
            {
                // Block faces do not use defeature, curvature or proximity settings here, so those
                // three groups are hidden whenever any block face is selected. Growth rate and
                // height stay as they are.
                var blockFaces = Window.RootContext.Selection.Any(t => t is IBlockFace);
                DefeatureSizeContainer.Visible = !blockFaces;
                _curvatureSizingContainer.Visible = !blockFaces;
                _proximitySizingContainer.Visible = !blockFaces;
            }

            // Source edge picking disables every size input and button after the branches above,
            // overriding whatever they enabled.
            if (handler.SizeToolSelectionMode == AmiSizeControlToolHandler.SizeToolMode.SelectSourceEdge)
            {
                buttonsContainer.Enabled = false;
                edgeDivisionContainer.Enabled = false;
                EdgeDivision.Enabled = false;
                elementSizeContainer.Enabled = false;
                ElementSize.Enabled = false;
                elementSizeButtonItem.Enabled = false;
                edgeDivisionButtonItem.Enabled = false;
                behaviorButton.Enabled = false;
                behaviorButtonHard.Enabled = false;
            }
            
            // A single Refresh at the end applies all the visibility and enabled changes made
            // above.
            Refresh();
        }

        /// <summary>
        /// This resumes an existing size control.  It sets settings values based on the existing control.
        /// </summary>
        /// <param name="control"> The existing control to resume </param>
        public void ResumeExistingSizeControl(IAnalysisMeshFaceControl control)
        {
            // Each setting is copied only when the control carries it. Values above zero are
            // marked user-modified, so CreateFaceSizeControl later sends them rather than null. A
            // carried value of 0 is loaded but still treated as unset.
            if (control.ElementSize != null) // esize or divisions related
            {
                ElementSize.SetValue(control.ElementSize.Value);
                if (ElementSize.Value > 0)
                    ElementSize.IsUserModified = true;
            }
            // The face fields used from here on are assigned only by
            // ChangeAdvancedSizingModuleVisibility, so this relies on that having run whenever the
            // control carries face values.
            if (control.DefeatureSize != null) // face specific
            {
                DefeatureSize.SetValue(control.DefeatureSize.Value);
                if (DefeatureSize.Value > 0)
                    DefeatureSize.IsUserModified = true;
            }
            if (control.GrowthRate != null) // face specific
            {
                _growthRate.SetValue(control.GrowthRate.Value);
                if (_growthRate.Value > 0)
                    _growthRate.IsUserModified = true;
            }
            if (control.GrowthHeight != null) // face specific
            {
                _growthHeight.SetValue(control.GrowthHeight.Value);
                if (_growthHeight.Value > 0)
                    _growthHeight.IsUserModified = true;
            }
            // Enum settings go to the adapter, not to an input. UpdateCurvatureSizeFunctionValues
            // and UpdateProximitySizeFunctionValues later turn them into checkbox states.
            if (control.SizeFunction != null) // face specific
            {
                handler.SizeFunction = control.SizeFunction;                
            }
            if (control.CurvatureMinimumSize != null) // face specific
            {
                CurvatureMinimumSize.SetValue(control.CurvatureMinimumSize.Value);
                if (CurvatureMinimumSize.Value > 0)
                    CurvatureMinimumSize.IsUserModified = true;
            }
            if (control.CurvatureNormalAngle != null) // face specific
            {
                _curvatureNormalAngle.SetValue(control.CurvatureNormalAngle.Value);
                if (_curvatureNormalAngle.Value > 0)
                    _curvatureNormalAngle.IsUserModified = true;
            }
            if (control.ProximityDirection != null) // face specific
            {
                handler.ProximityDirection = control.ProximityDirection;
            }
            if (control.ProximitySizeFunctionSource != null) // face specific
            {
                handler.ProximitySizeFunctionSources = control.ProximitySizeFunctionSource;
            }
            if (control.ProximityMinimumSize != null) // face specific
            {
                _proximityMinimumSize.SetValue(control.ProximityMinimumSize.Value);
                if (_proximityMinimumSize.Value > 0)
                    _proximityMinimumSize.IsUserModified = true;
            }
            if (control.NumCellsAcrossGaps != null) // face specific
            {
                _numCellsAcrossGap.SetValue(control.NumCellsAcrossGaps.Value);
                if (_numCellsAcrossGap.Value > 0)
                    _numCellsAcrossGap.IsUserModified = true;
            }
        }

        /// <summary>
        /// Blanks and disables the element size and division inputs, including their watermark and
        /// user-modified flag, and disables the mode buttons. The face inputs are not touched.
        /// </summary>
        public void MakeSizeOptionsGroupReadOnly()
        {
            //set values to blank.
            ElementSize.HasConflicts = false;
            ElementSize.ShowDefaultWatermark = false;
            ElementSize.IsUserModified = false;
            ElementSize.Enabled = false;
            EdgeDivision.Enabled = false;
            EdgeDivision.HasConflicts = false;
            EdgeDivision.ShowDefaultWatermark = false;
            EdgeDivision.IsUserModified = false;
            buttonsContainer.Enabled = false;
        }

        /// <summary>
        /// Passes true to IsUICommandEnabled for each of the two mode commands that the manager
        /// returns. A name that yields null is skipped, and the behaviour buttons are then updated.
        /// </summary>
        private void UpdateSizeOptionsButtonItems()
        {
            var elementSizeButtoncommand = UICommandManager.Instance.GetUICommand("ElementSizeButtonItem");
            var edgeDivisionButtoncommand = UICommandManager.Instance.GetUICommand("EdgeDivisionButtonItem");

            List<UICommand> buttonCommands = new List<UICommand>() { elementSizeButtoncommand, edgeDivisionButtoncommand };

            foreach (UICommand item in buttonCommands.Where(item => item != null))
            {
                UICommandManager.Instance.IsUICommandEnabled(item, true);
            }

            UpdateBehaviorButton();
        }

        /// <summary>
        /// At most one behaviour button is enabled and visible at a time. Example: with a block
        /// edge selected and behaviour Hard, the soft button shows and the hard button is hidden.
        /// Without any block edge both are hidden, whatever the behaviour is.
        /// </summary>
        private void UpdateBehaviorButton()
        {
            var behaviorSoftCommand = UICommandManager.Instance.GetUICommand("BehaviorButtonItem");
            behaviorSoftCommand.Enabled = BehaviorButtonEnable && handler.Behavior == BriveVik.MeshModeler.AnalysisSizeControlBehavior.Hard;
            behaviorSoftCommand.Visible = BehaviorButtonEnable && handler.Behavior == BriveVik.MeshModeler.AnalysisSizeControlBehavior.Hard;

            var behaviorHardCommand = UICommandManager.Instance.GetUICommand("BehaviorButtonHard");
            behaviorHardCommand.Enabled = BehaviorButtonEnable && handler.Behavior == BriveVik.MeshModeler.AnalysisSizeControlBehavior.Soft;
            behaviorHardCommand.Visible = BehaviorButtonEnable && handler.Behavior == BriveVik.MeshModeler.AnalysisSizeControlBehavior.Soft;
        }
        
        /// <summary>
        /// Acts only when the behaviour mode is in conflict. It enables both mode buttons and
        /// unchecks both, so the user can choose a mode for the mixed selection.
        /// </summary>
        public void AllowOverrideSizeModeConflict()
        {
            var propsInConflict = handler.GetPropertiesWithConflict();

            if (!propsInConflict.Contains(BriveVik.MeshModeler.AnalysisSizeControlParameterType.BehaviorMode))
                return;

            var elementSizeButton = UICommandManager.Instance.GetUICommand("ElementSizeButtonItem");
            var edgeDivisionButton = UICommandManager.Instance.GetUICommand("EdgeDivisionButtonItem");

            elementSizeButton.Enabled = edgeDivisionButton.Enabled = true;
            elementSizeButton.Checked = edgeDivisionButton.Checked = false;
        }
        
        /// <summary>
        /// Picks the kind of control from the filtered selection. Edges, block edges, edge mesh
        /// controls, beams or beam controls lead to CreateEdgeSizeControl, and anything else leads
        /// to the face path. The flag is cleared afterwards.
        /// </summary>
        public void CreateLocalSizeControl()
        {
            var selObjects = handler.SelectedObjects;
            var secondAndBeyondObjects = handler.SelectedSecondaryObjects;

            // Get a copy of the selection
            selObjects = AmiToolHelper.GetValidMeshSelection(selObjects);

            bool containsNomEdges = selObjects.OfType<INominalEdge>().Any();
            bool containsBlockEdges = selObjects.OfType<IBlockEdge>().Any();
            bool containsMeshCtrlEdges = selObjects.OfType<IAnalysisMeshEdgeControl>().Any();

            // Edges take priority. A selection holding both edges and faces builds only the edge
            // control.
            if (containsNomEdges || containsBlockEdges || containsMeshCtrlEdges)
            {
                CreateEdgeSizeControl();
            }
            else if (selObjects.OfType<IBeam>().Any() || selObjects.OfType<IAnalysisMeshBeamSizeControl>().Any())
            {
                CreateEdgeSizeControl();
            }
            else
            {
                CreateFaceOrBodySizeControl();
            }

            // This assignment goes through the setter's else branch, storing false without a
            // second creation.
            SizeControlChanged = false;
        }

        /// <summary>
        /// Builds a SizeControlInputs from the mode inputs and any bias settings, updates the
        /// adapter cache, and then executes up to three commands: beams, nominal edges expanded by
        /// topology, and block edges.
        /// </summary>
        public void CreateEdgeSizeControl()
        {
            // Stops when element-size mode has a cached size of zero or less. A null cached size
            // compares false under lifted comparison, so it does not stop here.
            if (handler.ElementSizeMode == BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.ELEMENT_SIZE && handler.CachedElementSize <= 0)
                return;

            var selObjects = handler.SelectedObjects;

            // Get a copy of the selection
            selObjects = AmiToolHelper.GetValidMeshSelection(selObjects);

            var blockEdges = selObjects.OfType<IBlockEdge>().ToList();
            var secondaryBlockEdge = handler.SelectedSecondaryObjects.OfType<IBlockEdge>().FirstOrDefault();
            // Edges of selected edge mesh controls are the source edges. Distinct removes edges
            // shared by several selected controls.
            var sourceEdges = selObjects.OfType<IAnalysisMeshEdgeControl>().SelectMany(mc => mc.Edges).Distinct().ToList();
            var nominalEdges = selObjects.OfType<INominalEdge>().ToList();
            var beams = selObjects.OfType<IBeam>().ToList();
            var meshBeams = selObjects.OfType<IAnalysisMeshBeamSizeControl>().SelectMany(mc => mc.Beams).Distinct().ToList(); 

            if (!sourceEdges.Any() && !blockEdges.Any() && !nominalEdges.Any() && !beams.Any() && !meshBeams.Any())
                return;

            // Non-block edges get Hard in element-size mode and Soft in division mode. Block edges
            // keep the adapter's behaviour chosen with the behaviour buttons.
            BriveVik.MeshModeler.AnalysisSizeControlBehavior behaviorMode = BriveVik.MeshModeler.AnalysisSizeControlBehavior.Soft;
            if (handler.ElementSizeMode == BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.ELEMENT_SIZE)
                behaviorMode = BriveVik.MeshModeler.AnalysisSizeControlBehavior.Hard;

            SizeControlInputs inputs = new SizeControlInputs
            {
                SizeMode = handler.ElementSizeMode,
                ElementSize = ElementSize.Value,
                Behavior = blockEdges.Any() ? handler.Behavior : behaviorMode,
                NumberDivision = EdgeDivision.GetIntegerValue(),
            };

            // The bias type is taken only when a bias options group exists. Otherwise inputs.Bias
            // keeps whatever default SizeControlInputs sets.
            if (handler.EdgeBiasToolOptionsGroup != null)
                inputs.Bias = handler.EdgeBiasToolOptionsGroup.BiasType;
            
            if ((inputs.Bias != BriveVik.MeshModeler.AnalysisMeshControlBiasType.None) && (handler.EdgeBiasToolOptionsGroup != null))
            {
                // The number-of-divisions option sends the entered bias factor. When existing edge
                // controls are selected, the bias growth rate is also set to 0.
                if (handler.EdgeBiasToolOptionsGroup.BiasOptions == BriveVik.MeshModeler.BiasOptions.NumberOfDivisions)
                {
                    inputs.BiasOption = BriveVik.MeshModeler.BiasOptions.NumberOfDivisions;
                    inputs.BiasFactor = Convert.ToDouble(handler.EdgeBiasToolOptionsGroup.BiasFactor.Value);
                    if (sourceEdges.Any())
                        inputs.BiasGrowthRate = Convert.ToDouble(0);
                }
                else if (handler.EdgeBiasToolOptionsGroup.BiasOptions == BriveVik.MeshModeler.BiasOptions.BiasOneDirection)
                {
                    // A one-direction bias is sent as the number-of-divisions option with a factor
                    // of 1.0.
                    inputs.BiasOption = BriveVik.MeshModeler.BiasOptions.NumberOfDivisions;
                    inputs.BiasFactor = 1.0;
                }
                else if (handler.EdgeBiasToolOptionsGroup.BiasOptions == BriveVik.MeshModeler.BiasOptions.HeightAndGrowthRate)
                {
                    // The height and growth rate option sends separate spacing and growth values
                    // for the left and right ends.
                    inputs.BiasOption = BriveVik.MeshModeler.BiasOptions.HeightAndGrowthRate;
                    inputs.LeftSpacing = handler.EdgeBiasToolOptionsGroup.LeftHeight.Value;
                    inputs.RightSpacing = handler.EdgeBiasToolOptionsGroup.RightHeight.Value;
                    inputs.LeftGrowthRate = handler.EdgeBiasToolOptionsGroup.LeftGrowthRatio.Value;
                    inputs.RightGrowthRate = handler.EdgeBiasToolOptionsGroup.RightGrowthRatio.Value;
                }
            }

            // Only a value that differs from the default is cached, so a default shown from the
            // cache is not written back to it.
            if (handler.ElementSizeMode == BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.ELEMENT_SIZE && !ElementSize.IsDefault)
                handler.CachedElementSize = ElementSize.Value;

            if (handler.ElementSizeMode == BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.NUMBER_DIVISIONS && !EdgeDivision.IsDefault)
                handler.CachedDivision = EdgeDivision.GetIntegerValue();

            var selection = new List<IEvaluation>();

            // ----- Process Beams ------
            if (beams.Any() || meshBeams.Any())
            {
                // Exclude beams from selection so they are not unlinked from existing controls inadvertantly
                foreach (var beam in beams)
                {
                    selObjects.Remove(beam);
                }

                foreach (var meshBeam in meshBeams)
                {
                    selObjects.Remove(meshBeam);
                }

                // meshBeams is passed as CreateBeamSizeControl's second list. That method may
                // clear and refill it, so its contents after this call are not the original
                // controls' beams.
                CreateBeamSizeControl(beams, meshBeams, inputs);
            }
            // ------ End beam -------

            bool noNewEdges = sourceEdges.Any() && !nominalEdges.Any();

            // Exclude (or at least not unlink) edges that are already part of an edge size control if there would be no new source edges.
            CollectionHelper.AddUnique<IEvaluation>(selection, sourceEdges);
            // Nominal edges that already belong to an edge control are collected with the source
            // edges. When there are new edges, everything collected is unlinked from its old
            // control before the new control is created. When only existing controls are selected
            // (noNewEdges), nothing is unlinked.
            foreach (INominalEdge nominalEdge in nominalEdges)
            {
                if (AnalysisMeshEdgeControl.GetControl(nominalEdge) != null)
                {
                    CollectionHelper.AddUnique<IEvaluation>(selection, nominalEdge);
                }
            }


            if (!noNewEdges)
            {                
                if (selection.Any())
                {
                    // When some selected edges are already controlled, all collected edges are
                    // unlinked and the new nominal edges are merged into the source edges for one
                    // combined control.
                    AmiMeshingToolHelper.UnlinkFromExistingSizeControl(selObjects, selection);
                    foreach (INominalEdge nomEdge in nominalEdges)
                    {
                        CollectionHelper.AddUnique(sourceEdges, nomEdge);
                    }
                }
                else
                {
                    // When none of the nominal edges are controlled, the source edges are unlinked
                    // from their controls and the nominal edges are then appended.
                    var existingControlEvaluations = new List<IEvaluation>(Walk.Convert<INominalEdge, IEvaluation>((IEnumerable<INominalEdge>)sourceEdges, nomEdge => { return nomEdge; }));
                    AmiMeshingToolHelper.UnlinkFromExistingSizeControl(selObjects, existingControlEvaluations);
                    CollectionHelper.AddUnique(sourceEdges, nominalEdges);
                }
            }

            ICollection<INominalEdge> allConnectedEdges = new System.Collections.ObjectModel.Collection<INominalEdge>();
            // Expands the source edges to all topologically connected edges in the active window.
            // The command runs only when that set is not empty.
            AmiMeshHelper.GetAllTopologyEdges(sourceEdges, InteractionWindow.ActiveWindow, out allConnectedEdges);

            if (allConnectedEdges.Any())
            {
                var command = new AmiCreateEdgeSizeControlCommand(Window, allConnectedEdges, inputs);                
                Session.Current.ExecuteCommand(command);
            }

            if (blockEdges.Any())
            {
                // The DisableCommandCompleted flag is set around the block edge command and
                // cleared afterwards. The command is given master edges, the copy-to-parallel
                // choice, the secondary block edge (possibly null) and the source edge bunching
                // value from the bias group.
                BlockingHelper.DisableCommandCompleted = true;

                var masterEdges = Occurrence.GetMasters(blockEdges);
                bool copyToParallel = handler.EdgeBiasToolOptionsGroup.CopyToParallel == BlockEdgeCopyToParallel.Yes;
                int sourceBunching = (int)handler.EdgeBiasToolOptionsGroup.SourceEdgeBunching;
                var command = new BlockEdgeMeshParamsCommand(Window, masterEdges, inputs, copyToParallel, secondaryBlockEdge, sourceBunching);
                Session.Current.ExecuteCommand(command);
                BlockingHelper.DisableCommandCompleted = false;
            }
        }

        /// <summary>
        /// selectBeams are beams picked directly, and beams are the beams of selected beam
        /// controls. The second list is changed here and then used as the final beam set for the
        /// command.
        /// </summary>
        public void CreateBeamSizeControl(IList<IBeam> selectBeams, IList<IBeam> beams, SizeControlInputs inputs)
        {
            ICollection<IEvaluation> selection = new System.Collections.ObjectModel.Collection<IEvaluation>();

            // Exclude beams (or at least not unlink) beams that are already part of an beam size control if there would be no new source beams.
            if (beams.Any())
            {
                // noNewBeams becomes true when any directly picked beam already belongs to a
                // selected control. That beam is added to the unlink set, and the loop moves to
                // the next beam.
                bool noNewBeams = false;
                foreach (var beam in selectBeams)
                {
                    if (beams.Contains(beam))
                    {
                        CollectionHelper.AddUnique<IEvaluation>(selection, beam);
                        noNewBeams = true;
                        continue;
                    }

                    if (AnalysisMeshBeamSizeControl.GetControl(beam) != null)
                    {
                        CollectionHelper.AddUnique<IEvaluation>(selection, beam);
                    }
                }

                // When something must be unlinked and no picked beam was already part of a
                // selected control, the control beams are unlinked too. When noNewBeams is true,
                // the control beam list is emptied after unlinking, so only the picked beams
                // remain in it.
                if (selection.Any())
                {
                    if (!noNewBeams)
                    {
                        // add the other beams to the list of evals to unlink from existing mesh control
                        CollectionHelper.AddUnique<IEvaluation>(selection, beams);
                    }

                    AmiMeshingToolHelper.UnlinkFromExistingSizeControl(handler.SelectedObjects, selection);

                    if (noNewBeams)
                    {
                        // since we are adding to the existing controls, make sure beams is clear of all previous beams
                        beams.Clear();
                    }

                    foreach (IBeam selectBeam in selectBeams)
                    {
                        CollectionHelper.AddUnique(beams, selectBeam);
                    }
                }
                else
                {
                    // With nothing to unlink individually, the control beams are unlinked as a
                    // group and the picked beams are added to them. Example: control beams {B1,
                    // B2} plus picked {B3} become {B1, B2, B3}.
                    var existingControlEvaluations = new List<IEvaluation>(Walk.Convert<IBeam, IEvaluation>((IEnumerable<IBeam>)beams, beam => { return beam; }));
                    AmiMeshingToolHelper.UnlinkFromExistingSizeControl(handler.SelectedObjects, existingControlEvaluations);
                    CollectionHelper.AddUnique(beams, selectBeams);
                }
            }
            else
            {
                // With no control beams selected, picked beams that already have a control are
                // unlinked, and every beam in the adapter's selection is added.
                foreach (var beam in selectBeams)
                {
                    if (AnalysisMeshBeamSizeControl.GetControl(beam) != null)
                    {
                        CollectionHelper.AddUnique<IEvaluation>(selection, beam);
                    }
                }

                if (selection.Any())
                {
                    AmiMeshingToolHelper.UnlinkFromExistingSizeControl(handler.SelectedObjects, selection);
                }

                CollectionHelper.AddUnique(beams, handler.SelectedObjects.OfType<IBeam>().ToList());
            }

            if (beams.Any())
            {
                var command = new AmiCreateEdgeSizeControlCommand(Window, beams, inputs);
                Session.Current.ExecuteCommand(command);
            }
        }

        /// <summary>
        /// Face and body selections share the same path, because bodies are expanded to their faces
        /// inside CreateFaceSizeControl.
        /// </summary>
        public void CreateFaceOrBodySizeControl()
        {
            CreateFaceSizeControl();
        }

        public void CreateFaceSizeControl()
        {
            // Faces of selected face controls are the source faces. Selected nominal faces and
            // block faces are gathered separately.
            List<INominalFace> sourceFaces = handler.SelectedObjects.OfType<IAnalysisMeshFaceControl>().SelectMany(mc => mc.Faces).Distinct().ToList();
            List<INominalFace> nominalFaces = handler.SelectedObjects.OfType<INominalFace>().ToList();
            var nominalBodies = handler.SelectedObjects.OfType<INominalBody>().ToList();

            // Body faces are added only when no face is picked directly. Picking a body together
            // with a face sizes just that face.
            if (!nominalFaces.Any() && nominalBodies.Any())
            {
                // Add all faces of selected bodies to the selection
                foreach (var b in nominalBodies)
                {
                    CollectionHelper.AddUnique(nominalFaces, b.Faces);
                }
            }

            List<IBlockFace> blockFaces = handler.SelectedObjects.OfType<IBlockFace>().ToList();

            if (!sourceFaces.Any() && !nominalFaces.Any() && !blockFaces.Any())
                return;

            // Resolves the size function from the adapter or, when the adapter has none, from the
            // model default. The result can still be null for a model with both sheet and solid
            // bodies.
            SizeFunctionType? sizeFunctionType = handler.SizeFunction;
            if (!sizeFunctionType.HasValue)
            {
                var value = GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.SIZE_FUNCTION);
                sizeFunctionType = value == null ? null : (SizeFunctionType?)value.Value;
            }
            else
            {
                sizeFunctionType = handler.SizeFunction;
            }

            SizeControlInputs inputs = new SizeControlInputs();
            inputs.SizeMode = handler.ElementSizeMode;
            // An element size the user has not edited is sent as its default, which may be null;
            // an edited one is sent as typed.
            double? elementSize = !ElementSize.IsUserModified ? ElementSize.DefaultValue == null ? (double?)null : ElementSize.DefaultValue : ElementSize.Value;
            inputs.ElementSize = elementSize;

            // Face controls are always created with Hard behaviour.
            inputs.Behavior = BriveVik.MeshModeler.AnalysisSizeControlBehavior.Hard;

            if (IsAdvancedSizingInitialized)
            {
                // The size function is sent only when the adapter held one. A value resolved from
                // the model default is kept locally but sent as null.
                inputs.SizeFunction = (handler.SizeFunction == null) ? (SizeFunctionType?)null : sizeFunctionType.Value;
                // Each face value is sent only when the user edited it, or when
                // ResumeExistingSizeControl marked it; otherwise null is sent.
                double? defeatureVal = !DefeatureSize.IsUserModified ? (double?)null : DefeatureSize.Value;
                inputs.DefeatureSize = defeatureVal;

                double? growthRateValue = !_growthRate.IsUserModified ? (double?)null : _growthRate.Value;
                inputs.GrowthRate = growthRateValue;
                double? growthHeightValue = !_growthHeight.IsUserModified ? (double?)null : _growthHeight.Value;
                inputs.GrowthHeight = growthHeightValue;
                // set up the inputs for the curvature size function
                if (sizeFunctionType == SizeFunctionType.Proximity || sizeFunctionType == SizeFunctionType.Standard)
                {
                    // Curvature values are sent only for Proximity or Standard, the same values
                    // that check the curvature box in UpdateCurvatureSizeFunctionValues.
                    double? minimumSize = !_curvatureMinimumSize.IsUserModified ? (double?)null : _curvatureMinimumSize.Value;
                    double? normalAngle = !_curvatureNormalAngle.IsUserModified ? (double?)null : _curvatureNormalAngle.Value;

                    inputs.CurvatureMinSize = minimumSize;
                    inputs.CurvatureNormalAngle = normalAngle;
                }

                // set up the inputs for the proximity size function
                if (sizeFunctionType == SizeFunctionType.Enhanced || sizeFunctionType == SizeFunctionType.Standard)
                {
                    // Proximity settings are sent only for Enhanced or Standard. Direction and
                    // sources fall back to model defaults when the adapter has none.
                    ProximityDirectionType? proximityDirectionType = handler.ProximityDirection == null
                       ? GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.PROXIMITY_DIRECTION) != null
                          ? (ProximityDirectionType?)GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.PROXIMITY_DIRECTION).Value
                          : null
                       : handler.ProximityDirection;

                    ProximitySizeFunctionSourcesType? proximityFunctionType = handler.ProximitySizeFunctionSources == null
                       ? GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.PROXIMITY_SFSOURCE) != null
                          ? (ProximitySizeFunctionSourcesType?)GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.PROXIMITY_SFSOURCE).Value
                          : null
                       : handler.ProximitySizeFunctionSources;

                    double? minimumSize = !_proximityMinimumSize.IsUserModified ? (double?)null : _proximityMinimumSize.Value;
                    int? cellsPerGap = !_numCellsAcrossGap.IsUserModified ? (int?)null : (int)_numCellsAcrossGap.Value;

                    inputs.ProximityDirection = proximityDirectionType;
                    inputs.ProximitySizeFunctionSource = proximityFunctionType;
                    inputs.ProximityMinSize = minimumSize;
                    inputs.NumCellsAcrossGap = cellsPerGap;
                }

                // The resolved values are written back to the adapter, so the next panel update
                // and the checkbox states follow what was sent.
                handler.SizeFunction = sizeFunctionType;
                handler.ProximityDirection = inputs.ProximityDirection;
                handler.ProximitySizeFunctionSources = inputs.ProximitySizeFunctionSource;
            }
            
            // True when only existing face controls are selected, with no picked faces. In that
            // case nothing is unlinked and the command updates those faces as they are.
            var noNewFaces = sourceFaces.Any() && !nominalFaces.Any();

            // Exclude faces that are already part of a face size control if there would be no new source faces.
            var selection = new System.Collections.ObjectModel.Collection<IEvaluation>();
            // Faces that are both in a selected control and picked directly go into the unlink set
            // first. Picked faces belonging to any other control are added below.
            var curvProxFaces = sourceFaces.Intersect(nominalFaces);
            if (curvProxFaces.Any())
            {
                CollectionHelper.AddUnique<IEvaluation>(selection, curvProxFaces);
            }

            foreach (INominalFace nominalFace in nominalFaces)
            {
                if (AnalysisMeshFaceControl.GetControl(nominalFace) != null)
                {
                    CollectionHelper.AddUnique<IEvaluation>(selection, nominalFace);
                }
            }

            if (!noNewFaces)
            {
                if (selection.Any())
                {
                    // The control faces are unlinked along with the collected faces. The picked
                    // faces are then merged into the source faces so that one control covers them
                    // all.
                    CollectionHelper.AddUnique<IEvaluation>(selection, sourceFaces);
                    AmiMeshingToolHelper.UnlinkFromExistingSizeControl(handler.SelectedObjects, selection);
                    foreach (INominalFace nomFace in nominalFaces)
                    {
                        CollectionHelper.AddUnique(sourceFaces, nomFace);
                    }
                }
                else
                {
                    var existingControlEvaluations = new List<IEvaluation>(Walk.Convert<INominalFace, IEvaluation>((IEnumerable<INominalFace>)sourceFaces, nomFace => { return nomFace; }));
                    AmiMeshingToolHelper.UnlinkFromExistingSizeControl(handler.SelectedObjects, existingControlEvaluations);
                    CollectionHelper.AddUnique(sourceFaces, nominalFaces);
                }
            }
            
            ICollection<INominalFace> allConnectedFaces = new System.Collections.ObjectModel.Collection<INominalFace>();
            // Expands the source faces to all topologically connected faces in the active window.
            // No face command runs when that set is empty.
            AmiMeshHelper.GetAllTopologyFaces(sourceFaces, InteractionWindow.ActiveWindow, out allConnectedFaces);

            if (allConnectedFaces.Any())
            {
                var command = new AmiCreateFaceSizeControlCommand(Window, allConnectedFaces, inputs);                
                Session.Current.ExecuteCommand(command);
            }

            if (blockFaces.Any())
            {
                // Block faces go through BlockFaceMeshParamsCommand on their master faces with the
                // same inputs. DisableCommandCompleted is set around the command, as on the block
                // edge path.
                BlockingHelper.DisableCommandCompleted = true;

                var masterFaces = Occurrence.GetMasters(blockFaces);
                var command = new BlockFaceMeshParamsCommand(Window, masterFaces, inputs);
                Session.Current.ExecuteCommand(command);

                BlockingHelper.DisableCommandCompleted = false;
            }
        }

        // this method clears any selected faces or edges.  When this occurs, the dialog
        // should gracefully go back to preselection mode, showing the faces panel.
        public void CleanUpSelection()
        {
            // Works on a copy so that the filtering does not change the live selection. Only
            // nominal faces and edges are removed, and the other selected items are assigned back.
            var selection = new List<IEvaluation>(Window.RootContext.Selection);
            CollectionHelper.RemoveItems(selection, eval => eval is INominalFace);
            CollectionHelper.RemoveItems(selection, eval => eval is INominalEdge);
            Window.RootContext.Selection = selection;

            if (handler.DimScheme != null)
                handler.DimScheme.Reset(); // clear the dimension scheme.

            handler.UpdateOptionsPanel(); // update the options panel

            // update the scene to clear any remaining visualization of prior selection.
            Window.UpdateScenes(UpdateSceneType.Future, false, true);
        }

        /// <summary>
        /// Recalculates the whole proximity section from the adapter and model defaults. It shows
        /// the section, resolves the size function, sets the direction and sources checkboxes,
        /// clears non-positive values, and finally enables the options only when proximity is
        /// active.
        /// </summary>
        public void UpdateProximitySizeFunctionValues()
        {
            PhysicsType physicsEnum = AmiMeshHelper.GetPhysicsType();

            _proximitySizingContainer.Enabled = true;
            _proximitySizingContainer.Visible = true;

            bool sfEnabled = false;

            // Handle Size Function Values
            // get the current size function setting
            if (!handler.SizeFunction.HasValue)
            {
                // assume the settings dialog is loading existing controls, and go find the active setting.
                handler.SizeFunction = FindActiveSizeFunctionOnSelection();
            }

            // find the default value to assume in case we fail to get that from the adapter.
            var defaultSizeFuncForSelections = GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.SIZE_FUNCTION);

            // Current size function will be set to the adapter value if it exists, otherwise use the default.
            SizeFunctionType? currentSizeFunc = handler.SizeFunction == null ? defaultSizeFuncForSelections == null ? (SizeFunctionType?)null : (SizeFunctionType?)defaultSizeFuncForSelections.Value : null;
            // When the adapter had no value, the model default is used and stored on the adapter.
            // When no default exists either (mixed sheet and solid bodies), everything stays null
            // and the inputs below remain enabled.
            SizeFunctionType? sizeFunctionType = (handler.SizeFunction == null) ? currentSizeFunc : (SizeFunctionType?)handler.SizeFunction;

            // set the type to the adapter if we found a size function type that wasn't null.
            if (handler.SizeFunction == null && sizeFunctionType != null)
                handler.SizeFunction = sizeFunctionType;

            // Proximity counts as active only for Enhanced or Standard.
            sfEnabled = (sizeFunctionType != null) && (sizeFunctionType.Value == SizeFunctionType.Enhanced || sizeFunctionType.Value == SizeFunctionType.Standard);

            // Handle Direction values
            int? proximityDirectionDefaultSetting = null;

            // The direction comes from the adapter when set, otherwise from the model default.
            // Example: a model with only solid bodies under thermal physics defaults to Inward.
            if (handler.ProximityDirection == null)
            {
                proximityDirectionDefaultSetting = GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.PROXIMITY_DIRECTION);
            }
            else
            {
                proximityDirectionDefaultSetting = (int)handler.ProximityDirection;
            }

            // update direction checkboxes to reflect current setting
            UpdateProximityDirectionCheckBoxes(sizeFunctionType != null && sfEnabled, proximityDirectionDefaultSetting);

            // do not show size function controls section on size control panel for explicit
            _proximityDirectionContainer.Visible = (physicsEnum != PhysicsType.Explicit);            

            // Handle Minimum size
            _proximityMinimumSize.HasConflicts = false;
            // The watermark and user-modified flags are reset first, then recalculated from the
            // value below.
            _proximityMinimumSize.ShowDefaultWatermark = false;
            _proximityMinimumSize.IsUserModified = false;
            _proximityMinimumSize.Visible = sizeFunctionType == null || sizeFunctionType.Value != SizeFunctionType.Off;

            double? minSizeCurrentValue = _proximityMinimumSize.Value == null ? (double?)null : _proximityMinimumSize.Value;

            _proximityMinimumSize.Enabled = sizeFunctionType == null || sfEnabled;

            // A null value compares false under lifted comparison, so null and zero both clear the
            // field and show the watermark. Only a positive value stays marked as user-modified.
            if (minSizeCurrentValue > 0)
            {
                _proximityMinimumSize.IsUserModified = true;
            }
            else
            {
                _proximityMinimumSize.ClearValue();
                _proximityMinimumSize.ShowDefaultWatermark = true;
            }

            // Handle Proximity Size Function Sources
            int? proximitySourceDefaultSetting = null;
            if (handler.ProximitySizeFunctionSources == null)
            {
                proximitySourceDefaultSetting = GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.PROXIMITY_SFSOURCE);
            }
            else
            {
                proximitySourceDefaultSetting = (int)handler.ProximitySizeFunctionSources;
            }

            UpdateProximitySourcesCheckBoxes(sizeFunctionType != null && sfEnabled, proximitySourceDefaultSetting);

            // do not show cells across gap section on size control panel for explicit
            _numCellsAcrossGapContainer.Visible = (physicsEnum != PhysicsType.Explicit);            

            // Handle Cells across gap
            _numCellsAcrossGap.HasConflicts = false;
            _numCellsAcrossGap.ShowDefaultWatermark = false;
            _numCellsAcrossGap.IsUserModified = false;
            _numCellsAcrossGap.Visible = sizeFunctionType == null || sizeFunctionType.Value != SizeFunctionType.Off;

            // Treated the same way as the minimum size: a positive count stays as a user value,
            // and zero or null is cleared to the watermark.
            uint? cellsPerGapCurrentValue = _numCellsAcrossGap.Value == null ? (uint?)null : (uint)_numCellsAcrossGap.Value;

            _numCellsAcrossGap.Enabled = sizeFunctionType == null || sfEnabled;

            if (cellsPerGapCurrentValue > 0)
            {
                _numCellsAcrossGap.IsUserModified = true;
            }
            else
            {
                _numCellsAcrossGap.ClearValue();
                _numCellsAcrossGap.ShowDefaultWatermark = true;
            }

            // The proximity checkbox follows the active state, and the options container is shown
            // and enabled only when proximity is active or the size function is unknown.
            UpdateProximitySfCheckBox(sizeFunctionType != null && sfEnabled);
            // finish updating state of the dialog

            _proximityOptionsContainer.Enabled = sizeFunctionType == null || sfEnabled;
            _proximityOptionsContainer.Visible = sizeFunctionType == null || sfEnabled;

            // A positive, enabled proximity minimum size refreshes the lower limits used to
            // validate the other size inputs.
            if (_proximityMinimumSize.Value > 0 && _proximityMinimumSize.Enabled)
            {
                UpdateTempMinSizeValue();
            }
        }        

        /// <summary>
        /// Calculates a temporary minimum size for the three size controls (element, proximity, and curvature).
        /// </summary>
        public void UpdateTempMinSizeValue()
        {
            // Each minimum is computed from the current values of the other inputs. A result of 0
            // means no lower limit was derived.
            ElementSize.MinimumValue = GetTempMinSizeValue(AnalysisMeshSettingsParameterType.MIN_SIZE);
            _curvatureMinimumSize.MinimumValue = GetTempMinSizeValue(AnalysisMeshSettingsParameterType.CURV_MIN_SIZE);
            _proximityMinimumSize.MinimumValue = GetTempMinSizeValue(AnalysisMeshSettingsParameterType.PROXIMITY_MIN_SIZE);
        }

        /// <summary>
        /// Derives a lower bound for one input. The curvature and proximity minimum sizes use the
        /// defeature size when it is positive. The element size uses the larger of the enabled
        /// positive minimum sizes, otherwise the defeature size.
        /// </summary>
        private double GetTempMinSizeValue(AnalysisMeshSettingsParameterType property)
        {
            double tempMinSize = 0;
            switch (property)
            {
                case AnalysisMeshSettingsParameterType.CURV_MIN_SIZE:
                case AnalysisMeshSettingsParameterType.PROXIMITY_MIN_SIZE:
                    if (DefeatureSize.Value > 0)
                        tempMinSize = DefeatureSize.Value;
                    break;
                case AnalysisMeshSettingsParameterType.MIN_SIZE:
                    if (_proximityMinimumSize.Enabled && _curvatureMinimumSize.Enabled)
                    {
                        if (_proximityMinimumSize.Value > 0 && _curvatureMinimumSize.Value > 0)
                        {
                            // Both minimum sizes enabled and positive: the larger applies.
                            // Example: proximity 2 and curvature 3 give a minimum element size of
                            // 3.
                            tempMinSize = Math.Max(_proximityMinimumSize.Value, _curvatureMinimumSize.Value);
                        }
                        else
                        {
                            if (_proximityMinimumSize.Value > 0)
                                tempMinSize = _proximityMinimumSize.Value;

                            if (_curvatureMinimumSize.Value > 0)
                                tempMinSize = _curvatureMinimumSize.Value;
                            else if (DefeatureSize.Value > 0)
                            {
                                // first try to look at other UI values
                                tempMinSize = DefeatureSize.Value;
                            }
                        }
                    }
                    else if (_proximityMinimumSize.Enabled && _proximityMinimumSize.Value > 0)
                    {
                        // Only proximity is enabled with a positive value, so it is compared with
                        // the defeature size. Example: proximity 2 and defeature 0.5 give 2; with
                        // defeature 0 the result is just 2.
                        tempMinSize = DefeatureSize.Value > 0
                                      ? Math.Max(_proximityMinimumSize.Value, DefeatureSize.Value)
                                      : _proximityMinimumSize.Value;
                    }
                    else if (_curvatureMinimumSize.Enabled && _curvatureMinimumSize.Value > 0)
                    {
                        tempMinSize = DefeatureSize.Value > 0
                                      ? Math.Max(_curvatureMinimumSize.Value, DefeatureSize.Value)
                                      : _curvatureMinimumSize.Value;
                    }
                    else if (DefeatureSize.Value > 0)
                    {
                        // first try to look at other UI values
                        tempMinSize = DefeatureSize.Value;
                    }
                    break;
            }

            return tempMinSize;
        }

        /// <summary>
        /// Recalculates the curvature section. It resolves the size function as the proximity
        /// update does, sets the curvature checkbox, and for minimum size and normal angle resets
        /// the flags, keeps positive values as user values and clears the rest.
        /// </summary>
        public void UpdateCurvatureSizeFunctionValues()
        {
            _curvatureSizingContainer.Enabled = true;
            bool defeatureEnabled = true;

            // Handle Size Function Values
            // get the current size function setting
            if (!handler.SizeFunction.HasValue)
            {
                // assume the settings dialog is loading existing controls, and go find the active setting.
                handler.SizeFunction = FindActiveSizeFunctionOnSelection();
            }

            // find the default value to assume in case we fail to get that from the adapter.
            var defaultSizeFuncForSelections = GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.SIZE_FUNCTION);

            // Current size function will be set to the adapter value if it exists, otherwise use the default.
            var currentSizeFunc = handler.SizeFunction == null ? defaultSizeFuncForSelections == null ? (SizeFunctionType?)null : (SizeFunctionType?)defaultSizeFuncForSelections.Value : null;
            var sizeFunctionType = (handler.SizeFunction == null || handler == null) ? currentSizeFunc : (handler.SizeFunction == null || handler == null) ? null : (SizeFunctionType?)handler.SizeFunction;

            // set the type to the adapter if we found a size function type that wasn't null.
            if ((handler == null || handler.SizeFunction == null) && sizeFunctionType != null)
                if (handler != null) handler.SizeFunction = sizeFunctionType;

            // Curvature counts as active only for Proximity or Standard. The variable name aside,
            // it controls the curvature inputs, not the defeature input.
            defeatureEnabled = (sizeFunctionType != null && (sizeFunctionType.Value == SizeFunctionType.Proximity ||
                  sizeFunctionType.Value == SizeFunctionType.Standard));

            UpdateCurvatureSfCheckBox(sizeFunctionType != null && defeatureEnabled);

            // Handle Minimum size
            _curvatureMinimumSize.HasConflicts = false;
            _curvatureMinimumSize.ShowDefaultWatermark = false;
            _curvatureMinimumSize.IsUserModified = false;
            // Both the container and the input are first shown unless the size function is Off.
            // The next assignment then makes the input's visibility and enabled state depend on
            // curvature being active or the size function being unknown.
            _curvatureMinimumSize.Visible = _curvMinimumSizeContainer.Visible = sizeFunctionType == null || sizeFunctionType.Value != SizeFunctionType.Off;

            double? minSizeCurrentValue = _curvatureMinimumSize.Value == null ? (double?)null : _curvatureMinimumSize.Value;
            _curvatureMinimumSize.Visible = _curvatureMinimumSize.Enabled = sizeFunctionType == null || defeatureEnabled;

            if (minSizeCurrentValue > 0)
                _curvatureMinimumSize.IsUserModified = true;
            else
            {
                _curvatureMinimumSize.ClearValue();
                _curvatureMinimumSize.ShowDefaultWatermark = true;
            }

            // update the Normal angle input
            _curvatureNormalAngle.HasConflicts = false;
            _curvatureNormalAngle.ShowDefaultWatermark = false;
            _curvatureNormalAngle.IsUserModified = false;

            _curvatureNormalAngle.Visible = sizeFunctionType == null || sizeFunctionType.Value != SizeFunctionType.Off;
            // The normal angle container is shown only when curvature is active or the size
            // function is unknown.
            _curvNormAngleContainer.Visible = sizeFunctionType == null || defeatureEnabled;

            double? normalAngleCurrentValue = _curvatureNormalAngle.Value == null ? (double?)null : _curvatureNormalAngle.Value;

            _curvatureNormalAngle.Enabled = sizeFunctionType == null || defeatureEnabled;

            // A positive angle stays as a user value, and null or 0 clears to the watermark. An
            // angle of exactly 0 is therefore never kept.
            if (normalAngleCurrentValue > 0)
                _curvatureNormalAngle.IsUserModified = true;
            else
            {
                _curvatureNormalAngle.ClearValue();
                _curvatureNormalAngle.ShowDefaultWatermark = true;
            }
        }

        /// <summary>
        /// Updates the check state of the Curvature checkbox
        /// </summary>
        /// <param name="curvActive"> The value to set the active value </param>
        private void UpdateCurvatureSfCheckBox(bool? curvActive)
        {
            // The callers pass a plain bool, which is never null, so the command is always enabled
            // here and its checked state follows the active flag. A missing command is skipped.
            var curvSfUIcommand = UICommandManager.Instance.GetUICommand("AmiSizeControlSFCurvature");

            if (curvSfUIcommand == null)
                return;

            curvSfUIcommand.Enabled = curvActive != null;
            if (curvActive != null)
            {
                curvSfUIcommand.Checked = (bool)curvActive;
            }
        }

        /// <summary>
        /// Updates the check state of the Proximity checkbox
        /// </summary>
        /// <param name="proxActive"> The value to set the active value </param>
        private void UpdateProximitySfCheckBox(bool? proxActive)
        {
            // Same handling as the curvature checkbox, for the proximity command.
            var proxSfuICommand = UICommandManager.Instance.GetUICommand("AmiSizeControlSFProximity");

            if (proxSfuICommand == null)
                return;

            proxSfuICommand.Enabled = proxActive != null;
            if (proxActive != null)
                proxSfuICommand.Checked = (bool)proxActive;
        }

        /// <summary>
        /// The direction boxes are enabled whenever an active flag is given. A null direction
        /// unchecks both and leaves _proximityDirection unchanged. Otherwise inwards is checked for
        /// Inward or Both and outwards for Outward or Both, and only when proximity is active.
        /// </summary>
        private void UpdateProximityDirectionCheckBoxes(bool? proxActive, int? proxDirection)
        {
            var directionUICinwards = UICommandManager.Instance.GetUICommand("AmiSizeControlProxDirectionInwards");
            var directionUICoutwards = UICommandManager.Instance.GetUICommand("AmiSizeControlProxDirectionOutwards");

            if (directionUICinwards == null || directionUICoutwards == null)
                return;

            directionUICinwards.Enabled = directionUICoutwards.Enabled = proxActive != null;

            if (proxDirection == null)
            {
                directionUICinwards.Checked = directionUICoutwards.Checked = false;
                return;
            }

            _proximityDirection = (ProximityDirectionType)proxDirection;

            directionUICinwards.Checked = proxActive != null && (bool)proxActive && (_proximityDirection == ProximityDirectionType.Inward || _proximityDirection == ProximityDirectionType.Both);
            directionUICoutwards.Checked = proxActive != null && (bool)proxActive && (_proximityDirection == ProximityDirectionType.Outward || _proximityDirection == ProximityDirectionType.Both);

        }

        /// <summary>
        /// The sources boxes are enabled only when both an active flag and a sources value are
        /// given. A null value returns before changing _proximitySources or either checked state.
        /// </summary>
        private void UpdateProximitySourcesCheckBoxes(bool? proxActive, int? proxSources)
        {
            var sourcesUIC1 = UICommandManager.Instance.GetUICommand("AmiSizeControlProxSourcesEdges");
            var sourcesUIC2 = UICommandManager.Instance.GetUICommand("AmiSizeControlProxSourcesFaces");

            if (sourcesUIC1 == null || sourcesUIC2 == null)
                return;

            sourcesUIC1.Enabled = sourcesUIC2.Enabled = proxActive != null && proxSources != null;

            if (proxSources == null)
                return;

            _proximitySources = (ProximitySizeFunctionSourcesType)proxSources;

            sourcesUIC1.Checked = proxActive != null && (bool)proxActive && (_proximitySources == ProximitySizeFunctionSourcesType.Both || _proximitySources == ProximitySizeFunctionSourcesType.None);
            sourcesUIC2.Checked = proxActive != null && (bool)proxActive && (_proximitySources == ProximitySizeFunctionSourcesType.Faces || _proximitySources == ProximitySizeFunctionSourcesType.None);
        }

        /// <summary>
        /// Returns null when the adapter has no selection or no nominal faces are selected.
        /// Otherwise the integer setting resolved over those faces is cast to the enum, and a null
        /// result passes through as null.
        /// </summary>
        private SizeFunctionType? FindActiveSizeFunctionOnSelection()
        {
            if (handler.SelectedObjects == null)
                return null;

            var selection = handler.SelectedObjects.OfType<INominalFace>();

            if (!selection.Any())
                return null;

            var currentSizeFunc = (int?)AmiMeshSettingsHelper.ResolveIntegerProperty(AnalysisMeshSettingsParameterType.SIZE_FUNCTION, selection.ToList());
            return currentSizeFunc == null ? null : (SizeFunctionType?)currentSizeFunc.Value;
        }

        /// <summary>
        /// Model-based defaults. Size function and direction depend on whether the model has sheet
        /// bodies, solid bodies, or both, and on the physics type. A model with both kinds of body,
        /// or with neither, gives null.
        /// </summary>
        private int? GetDefaultValueForSetting(AnalysisMeshSettingsParameterType parameterType)
        {
            bool containsSurfaceBodies = AmiMeshSettingsHelper.CheckModelHasSheetBodies(Window);
            bool containsVolumeBodies = AmiMeshSettingsHelper.CheckModelHasSolidBodies(Window);

            PhysicsType physicsEnum = AmiMeshHelper.GetPhysicsType();

            switch (parameterType)
            {
                case AnalysisMeshSettingsParameterType.SIZE_FUNCTION:
                    {
                        if (containsSurfaceBodies && containsVolumeBodies)
                        {
                            return null;
                        }
                        else if (containsVolumeBodies)
                        {
                            // Solid-only model: Standard under thermal physics, otherwise
                            // Proximity.
                            return (int)(physicsEnum == PhysicsType.Thermal ? SizeFunctionType.Standard : SizeFunctionType.Proximity);
                        }
                        else if (containsSurfaceBodies)
                        {
                            // Sheet-only model: Standard under thermal physics, otherwise Both.
                            return (int)(physicsEnum == PhysicsType.Thermal ? SizeFunctionType.Standard : SizeFunctionType.Both);
                        }
                    }
                    break;
                case AnalysisMeshSettingsParameterType.PROXIMITY_DIRECTION:
                    {
                        if (containsSurfaceBodies && containsVolumeBodies)
                        {
                            return null;
                        }
                        else if (containsVolumeBodies)
                        {
                            return (int)(physicsEnum == PhysicsType.Thermal ? ProximityDirectionType.Inward : ProximityDirectionType.Both);
                        }
                        else if (containsSurfaceBodies)
                        {
                            return (int)ProximityDirectionType.Both; //when surface bodies only, only show size function option
                        }
                    }
                    break;
                case AnalysisMeshSettingsParameterType.PROXIMITY_SFSOURCE:
                    {
                        // The sources default depends only on the selection: more than one nominal
                        // face gives Faces, and one or none gives Both.
                        int nomFaceCount = handler.SelectedObjects.OfType<INominalFace>().Count();

                        if (nomFaceCount > 1)
                            return (int)ProximitySizeFunctionSourcesType.Faces;
                        else
                            return (int)ProximitySizeFunctionSourcesType.Both;
                    }
            }

            return null;
        }

        /// <summary>
        /// Clears every size input to an empty value with the watermark and no conflict. The face
        /// inputs are skipped while they do not exist yet.
        /// </summary>
        public void ClearSizingValues()
        {
            ElementSize.ClearValue();
            ElementSize.HasConflicts = false;
            ElementSize.ShowDefaultWatermark = true;

            EdgeDivision.ClearValue();
            EdgeDivision.HasConflicts = false;
            EdgeDivision.ShowDefaultWatermark = true;

            if (!IsAdvancedSizingInitialized)
                return;

            DefeatureSize.ClearValue();
            DefeatureSize.HasConflicts = false;
            DefeatureSize.ShowDefaultWatermark = true;

            _growthRate.ClearValue();
            _growthRate.HasConflicts = false;
            _growthRate.ShowDefaultWatermark = true;

            _growthHeight.ClearValue();
            _growthHeight.HasConflicts = false;
            _growthHeight.ShowDefaultWatermark = true;

            _curvatureNormalAngle.ClearValue();
            _curvatureNormalAngle.HasConflicts = false;
            _curvatureNormalAngle.ShowDefaultWatermark = true;

            _curvatureMinimumSize.ClearValue();
            _curvatureMinimumSize.HasConflicts = false;
            _curvatureMinimumSize.ShowDefaultWatermark = true;

            _proximityMinimumSize.ClearValue();
            _proximityMinimumSize.HasConflicts = false;
            _proximityMinimumSize.ShowDefaultWatermark = true;

            _numCellsAcrossGap.ClearValue();
            _numCellsAcrossGap.HasConflicts = false;
            _numCellsAcrossGap.ShowDefaultWatermark = true;
        }

        /// <summary>
        /// After base validation, changes to any of the four related sizes recalculate their mutual
        /// limits and conflict flags. This runs only once the face inputs exist.
        /// </summary>
        public override void OnValidationChanged(IOption source)
        {
            base.OnValidationChanged(source);

            if (!IsAdvancedSizingInitialized)
                return;
            
            if (source == _curvatureMinimumSize || source == _proximityMinimumSize || source == ElementSize || source == DefeatureSize)
            {
                // All minimum sizes validate against these three, they are the upper bounds of the minimum sizes
                UpdateTempMinSizeValue();
                // The defeature size may not exceed the smallest active minimum size. Example:
                // proximity 2 and curvature 3 limit it to 2. With neither positive, the element
                // size is used. With none of these, the existing maximum is kept.
                if (_proximityMinimumSize.Enabled && _curvatureMinimumSize.Enabled && _proximityMinimumSize.Value > 0 && _curvatureMinimumSize.Value > 0)
                {
                    DefeatureSize.MaximumValue = Math.Min(_proximityMinimumSize.Value, _curvatureMinimumSize.Value);
                }
                else if (_proximityMinimumSize.Enabled && _proximityMinimumSize.Value > 0)
                {
                    DefeatureSize.MaximumValue = _proximityMinimumSize.Value;
                }
                else if (_curvatureMinimumSize.Enabled && _curvatureMinimumSize.Value > 0)
                {
                    DefeatureSize.MaximumValue = _curvatureMinimumSize.Value;
                }
                else if (ElementSize.Value > 0)
                {
                    DefeatureSize.MaximumValue = ElementSize.Value;
                }

                // All four inputs are validated together, so a change to one can mark another as
                // conflicting.
                bool curvatureValid = _curvatureMinimumSize.Validate();
                bool proximityValid = _proximityMinimumSize.Validate();
                bool elementsValid = ElementSize.Validate();
                bool defeatureValid = DefeatureSize.Validate();

                // The defeature input shows a conflict when any of the four fails. The other three
                // show a conflict when they fail themselves, or when the defeature input fails and
                // they hold a non-default or user-edited value.
                DefeatureSize.HasConflicts = !curvatureValid || !proximityValid || !elementsValid || !defeatureValid;
                _proximityMinimumSize.HasConflicts = !proximityValid || (!defeatureValid && (!_proximityMinimumSize.IsDefault || _proximityMinimumSize.IsUserModified));
                _curvatureMinimumSize.HasConflicts = !curvatureValid || (!defeatureValid && (!_curvatureMinimumSize.IsDefault || _curvatureMinimumSize.IsUserModified));
                ElementSize.HasConflicts = !elementsValid || (!defeatureValid && (!ElementSize.IsDefault || ElementSize.IsUserModified));

                DefeatureSize.ConflictHint = OblaLio.Properties.Resources.Size1ConflictHint;
                _proximityMinimumSize.ConflictHint = OblaLio.Properties.Resources.Size2ConflictHint;
                _curvatureMinimumSize.ConflictHint = OblaLio.Properties.Resources.Size2ConflictHint;
                ElementSize.ConflictHint = OblaLio.Properties.Resources.Size2ConflictHint;
            }
        }
    }
}
