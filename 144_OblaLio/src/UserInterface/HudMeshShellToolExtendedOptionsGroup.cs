/*
 * Builds two panels of option controls for a mesh shell tool, both derived from
 * DynamicToolOptionsPanelGroupBuilder and both driven by a shared MeshShellHandler. The first adds
 * a two-entry command list for thickening inward or outward, plus a keep-source check box. The
 * second creates its group in AddInputControls and lays out a basic infill section of shape,
 * sizing and preview controls. It stores several of the created inputs on the handler so the
 * handler can read and set them. UpdateVisibility must be called only after AddInputControls,
 * since it reads the containers and the shape filter combo created there.
 */
using System.Collections.ObjectModel;
using OblaLio.Collections;
using OblaLio.UICommands;

// ReSharper disable once CheckNamespace
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Builds the extended options of the mesh shell tool.
    /// </summary>
    internal sealed class HudMeshShellToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Receives command selections and control callbacks from the controls this builder
        /// creates; the same handler instance is passed to each Create call.
        /// </summary>
        private readonly MeshShellHandler _handler;

        /// <summary>
        /// Created once in the constructor and kept for AddInputControls, which puts both commands
        /// into one list so that one thickening direction is shown as selected.
        /// </summary>
        private readonly UICommand shellThickenInsideCommand;
        private readonly UICommand shellThickenOutsideCommand;

        /// <summary>
        /// The base constructor receives the panel plus four nulls; the group itself is not created
        /// here but in AddInputControls, on the panel passed there.
        /// </summary>
        public HudMeshShellToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshShellHandler handler)
            : base(extendedOptionsPanel, null, null, null, null)
        {
            _handler = handler;
            // Each command is obtained by a key string, with a resource text as its label.
            shellThickenInsideCommand = MeshShellHandler.GetOrAddCommand("MeshShellThickenInside", Properties.Resources.AdditiveMfgMeshShellInside);
            shellThickenOutsideCommand = MeshShellHandler.GetOrAddCommand("MeshShellThickenOutside", Properties.Resources.AdditiveMfgMeshShellOutside);
        }

        /// <summary>
        /// Gets the header text. 
        /// </summary>
        protected override string HeaderText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Builds one group holding a command list and a vertical container, and appends the
        /// container last so the keep-source check box comes after the command list.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            var group = extendedOptionsPanel.CreateGroup(true);

            // Vertical container that ends up holding only the keep-source check box; it is added
            // to the group at the end of the method.
            var shell = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            // Order matters: the list index used below is taken from this collection, so inside is
            // index 0 and outside is index 1.
            var commands = new Collection<UICommand>()
            {
                shellThickenInsideCommand,
                shellThickenOutsideCommand,
            };

            // The group's own sub-item collection is passed as the target and the label function
            // returns an empty string; the two zeros and false are passed through as given, and
            // the handler receives the chosen command.
            var inputCommand = group.CreateCommandListInput(
                ((IOptionGroup)group).SubItems,
                () => "",
                commands,
                _handler,
                0,
                0,
                false);

            // Items are refreshed, then the selection is set to the inside command, which is index
            // 0 with this collection order, so a fresh panel starts on thickening inside.
            inputCommand.UpdateItems(commands);
            inputCommand.UpdateIndex(commands.IndexOf(shellThickenInsideCommand));

            // The keep-source check box starts unchecked.
            shell.SubItems.Add(group.CreateCheckBox("MeshShellKeepSource", false));

            ((IOptionGroup)group).SubItems.Add(shell);
        }
    }

    /// <summary>
    /// Builds the expanded infill options of the mesh shell tool.
    /// </summary>
    internal sealed class HudMeshShellToolExpandedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Shared handler; this builder also writes several created inputs onto it (percent,
        /// increment, thickness, the shape filter and slice direction combos, and the smooth
        /// transition radius), so the handler holds references to controls built here.
        /// </summary>
        private readonly MeshShellHandler _handler;

        /// <summary>
        /// These three commands make up the trim choice list of the lattice section, in this order.
        /// </summary>
        private readonly UICommand _noTrimLatticeCommand;
        private readonly UICommand _removePartialSegmentsCommand;
        private readonly UICommand _boundaryConformingCommand;
        /// <summary>
        /// Serves as the item list of the shape filter combo; index 0 is selected when the combo is
        /// built.
        /// </summary>
        private readonly string[] _filters;

        public HudMeshShellToolExpandedOptionsGroup(IDynamicToolOptionsPanel expandedOptionsPanel, MeshShellHandler handler)
            : base(expandedOptionsPanel, null, null, null, null)
        {
            _handler = handler;
            // The first two labels are literal strings; the third comes from resources.
            _noTrimLatticeCommand = MeshShellHandler.GetOrAddCommand("MeshInfillNoTrimLattice", "No trim");
            _removePartialSegmentsCommand = MeshShellHandler.GetOrAddCommand("MeshInfillRemovePartialSegments", "Remove partial segments");
            _boundaryConformingCommand = MeshShellHandler.GetOrAddCommand("MeshInfillConformLatticeToBounds", Properties.Resources.MeshInfillConformLatticeToBounds);
            // The order matches the shape containers in UpdateVisibility: extrusions, lattices,
            // minimal surfaces.
            _filters = new[]
            {
                Properties.Resources.MeshShellShapeFilterThreeDShapes,
                Properties.Resources.MeshShellShapeFilterLattices,
                Properties.Resources.MeshShellShapeFilterMinimalSurf,
            };
        }

        /// <summary>
        /// Null until AddInputControls runs; both Initialize methods return early while it is null,
        /// so nothing is built before that call.
        /// </summary>
        private IDynamicToolOptionsPanelGroup _expandedOptions;

        /// <summary>
        /// Created in AddInputControls; UpdateVisibility reads the basic infill state from the
        /// handler's MeshInfillBasic rather than from this field.
        /// </summary>
        private ICheckBoxOption _meshInfillBasicCheckBox;
        
        /// <summary>
        /// Parent of the shape, sizing and preview sections; UpdateVisibility shows it only when
        /// the handler's MeshInfillBasic is true.
        /// </summary>
        private IOptionGroup _basicInfillOptionContainer;
        /// <summary>
        /// Parent of the layout, sizing and fill sections built by
        /// InitializeCustomInfillToolsOptions.
        /// </summary>
        private IOptionGroup _customInfillOptionContainer;
        
        private IOptionGroup _shapeSettings;
        /// <summary>
        /// Assigned by both Initialize methods, so it refers to whichever sizing section was built
        /// last.
        /// </summary>
        private IOptionGroup _sizingSettings;
        private IOptionGroup _previewSettings;
        
        private IOptionGroup _layoutSettings;
        private IOptionGroup _customSettings;
        private IOptionGroup _incrementContainerCustom;

        /// <summary>
        /// UpdateVisibility makes exactly one of these three containers visible for shape filter
        /// indices 0, 1 and 2.
        /// </summary>
        private IOptionGroup _extrusionTypeContainer;
        private IOptionGroup _latticeTypeContainer;
        private IOptionGroup _minimalSurfaceTypeContainer;
        private ICheckBoxOption _smoothTransitionCheckBox;
        /// <summary>
        /// Lattice trim choice, created with the no-trim command selected.
        /// </summary>
        private IComboExtendedOption<UICommand> _trimLatticeOptionButtons;

        /// <summary>
        /// Slice offset slider and its reset button belong to the preview section.
        /// </summary>
        private IButtonOption _resetSliceOffset;
        private ISliderOption<int> _sliceOffset;
        private IButtonOption _addPattern;
        /// <summary>
        /// Scale-to-fit check box of the custom section; the increment row beside it is shown or
        /// hidden from the handler's MeshInfillScaleToFit.
        /// </summary>
        private ICheckBoxOption _sizeToFit;
        /// <summary>
        /// Gets the header text. 
        /// </summary>
        protected override string HeaderText
        {
            get { return string.Empty; }
        }

        
        /// <summary>
        /// Builds the basic infill section into _expandedOptions: a shape section with a filter
        /// combo and three type containers, a sizing section with percent, increment and thickness
        /// inputs, and a preview section with slice direction and offset controls. The whole
        /// section is then appended to the group.
        /// </summary>
        private void InitializeBasicInfillToolsOptions()
        {
            if (_expandedOptions == null)
                return;

            // Ids start at 1 here and each input takes the next: transition radius 1, shape filter
            // 2, percent 3, increment 4, increment slider 5, thickness 6, thickness slider 7,
            // slice direction 8.
            int itemId = 1;
            // All pattern buttons in this section share this image size.
            OptionImageSize imageSize = OptionImageSize.SmallWithStandardSpacing;

            // Created first but filled last, once its three sections exist.
            _basicInfillOptionContainer = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);

            // Extrusion type options
            _extrusionTypeContainer = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            //Extrusion options
            var options = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Horizontal, false);

            // Four extrusion pattern buttons placed in one horizontal row, each keyed by a command
            // name.
            var extrusionOptionSet = new Set<IOption>
            {
                _expandedOptions.CreateButton("MeshSquarePattern", imageSize),
                _expandedOptions.CreateButton("MeshTrianglePattern", imageSize),
                _expandedOptions.CreateButton("MeshHexPattern", imageSize),
                _expandedOptions.CreateButton("MeshHex3DPattern", imageSize),
            };
            options.SubItems.AddRange(extrusionOptionSet);
            _extrusionTypeContainer.SubItems.Add(options);

            // Lattice structures options
            _latticeTypeContainer = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            
            // Lattice buttons are split over rows of five, five, five and one, each row a
            // horizontal container stacked in the vertical lattice container.
            var escv1 = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            var escv1Set = new Set<IOption>
            {
                _expandedOptions.CreateButton("MeshLatticePattern", imageSize),
                _expandedOptions.CreateButton("MeshRegularLatticeCube", imageSize),
                _expandedOptions.CreateButton("MeshInfillCubeLatticeWithCenter", imageSize),
                _expandedOptions.CreateButton("MeshInfillCubeLatticeWithSideCenter", imageSize),
                _expandedOptions.CreateButton("MeshInfillCubeLatticeWithSideCenterDiagonal", imageSize)
                
            };
            escv1.SubItems.AddRange(escv1Set);
            _latticeTypeContainer.SubItems.Add(escv1);

            var escv2 = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            var escv2Set = new Set<IOption>
            {
                _expandedOptions.CreateButton("MeshInfillCubeLatticeWithBottomCenter", imageSize),
                _expandedOptions.CreateButton("MeshInfillCubeLatticeWithBottomCenterWithoutVerticals", imageSize),
                _expandedOptions.CreateButton("DoublePyramidLattice", imageSize),
                _expandedOptions.CreateButton("DoublePyramidLatticeWithCross", imageSize),
                _expandedOptions.CreateButton("DiamondLattice", imageSize)
            };
            escv2.SubItems.AddRange(escv2Set);
            _latticeTypeContainer.SubItems.Add(escv2);

            var escv3 = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            var escv3Set = new Set<IOption>
            {
                _expandedOptions.CreateButton("DoublePyramidLatticeAndFaceDiagonals", imageSize),
                _expandedOptions.CreateButton("MeshInfillOctahedral1Lattice", imageSize),
                _expandedOptions.CreateButton("MeshInfillOctahedral2Lattice", imageSize),
                _expandedOptions.CreateButton("MeshTetLatticePattern", imageSize),
                _expandedOptions.CreateButton("MeshTriangleSurfaceLatticePattern", imageSize)
            };
            escv3.SubItems.AddRange(escv3Set);
            _latticeTypeContainer.SubItems.Add(escv3);

            var escv4 = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            var escv4Set = new Set<IOption>
            {
                _expandedOptions.CreateButton("MeshHexagonSurfaceLatticePattern", imageSize),
            };
            escv4.SubItems.AddRange(escv4Set);
            _latticeTypeContainer.SubItems.Add(escv4);

            // Order here fixes the indices of the trim list: no trim 0, remove partial segments 1,
            // conform to bounds 2.
            var commands = new Collection<UICommand>()
            {
                _noTrimLatticeCommand,
                _removePartialSegmentsCommand,
                _boundaryConformingCommand,
            };

            var escv5 = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            // The command list goes into escv5's sub-items, so it comes after the four lattice
            // button rows inside the lattice container.
            _trimLatticeOptionButtons = _expandedOptions.CreateCommandListInput(
                escv5.SubItems,
                () => "",
                commands,
                _handler,
                0,
                0,
                false);

            _trimLatticeOptionButtons.UpdateItems(commands);
            // Starts on no trim, which is index 0 with the collection order above.
            _trimLatticeOptionButtons.UpdateIndex(commands.IndexOf(_noTrimLatticeCommand));
            _latticeTypeContainer.SubItems.Add(escv5);


            // Minimal Surface options
            _minimalSurfaceTypeContainer = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
           
            var minsurf = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            var escv5Set = new Set<IOption>
            {
                _expandedOptions.CreateButton("MeshGyroidLatticePattern", imageSize),
                _expandedOptions.CreateButton("MeshSchwarzPLatticePattern", imageSize),
                _expandedOptions.CreateButton("MeshSchwarzDLatticePattern", imageSize),
                _expandedOptions.CreateButton("MeshNeoviusLatticePattern", imageSize),
                _expandedOptions.CreateButton("MeshLidinoidLatticePattern", imageSize)
            };
            minsurf.SubItems.AddRange(escv5Set);
            _minimalSurfaceTypeContainer.SubItems.Add(minsurf);

            var shell = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            // Check box and radius input share the vertical shell container, so the radius input
            // comes directly after the check box.
            _smoothTransitionCheckBox = _expandedOptions.CreateCheckBox("MeshShellingTransitionRadius", false);
            shell.SubItems.Add(_smoothTransitionCheckBox);

            // Called on the builder itself with a default of 15 and item id 1; the result is
            // stored on the handler so the handler can read the radius.
            _handler.InfillSmoothTransitionRadius = CreateTextInputWithDefault(
                shell.SubItems,
                OptionValueType.Length,
                () => Properties.Resources.MeshShellBoundaryTransitionRadius,
                _handler,
                itemId++,
                15);
            _handler.InfillSmoothTransitionRadius.OverlayHelpId = "MeshShellSmoothTransistionRadiusInput";
            _minimalSurfaceTypeContainer.SubItems.Add(shell);

            // Shape options
            var genericShapeFilterOption = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            // The combo takes the three filter labels; after this assignment the handler holds the
            // control, and UpdateVisibility reads its SelectedIndex.
            _handler.InfillBasicShapeFilter = _expandedOptions.CreateComboInput(
                genericShapeFilterOption.SubItems,
                () => Properties.Resources.AdditiveMfgShellInfillShape,
                _filters,
                _handler,
                itemId++);
            foreach (var filter in _filters)
            {
                _handler.InfillBasicShapeFilter.SetItems(_filters, filter);
            }

            // Index 0 selects the first filter, so on a fresh panel UpdateVisibility shows the
            // extrusion container.
            _handler.InfillBasicShapeFilter.SelectedIndex = 0;
            _handler.InfillBasicShapeFilter.OverlayHelpId = "MeshShellBasicShapeFilter";

            // All three type containers are added here; afterwards only their visibility changes,
            // not their membership.
            var additiveManufacturingShellInfillTypeOptions = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);

            additiveManufacturingShellInfillTypeOptions.SubItems.Add(_extrusionTypeContainer);
            additiveManufacturingShellInfillTypeOptions.SubItems.Add(_latticeTypeContainer);
            additiveManufacturingShellInfillTypeOptions.SubItems.Add(_minimalSurfaceTypeContainer);
            

            // Both parts of the shape section are wrapped in indented containers.
            _shapeSettings = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            _shapeSettings.SubItems.AddRange(new IOption[]
            {
                _expandedOptions.CreateIndentedContainer(genericShapeFilterOption),
                _expandedOptions.CreateIndentedContainer(additiveManufacturingShellInfillTypeOptions),
            });

            //Sizing
            var label1 = _expandedOptions.CreateLabel(() => Properties.Resources.AdditiveMfgShellInfillSizing);
            var percentInputOption = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            // The percent input is unitless; the 0 and the two trailing true flags are passed as
            // given.
            _handler.InfillPercent = _expandedOptions.CreateTextInput(
                percentInputOption.SubItems,
                OptionValueType.Unitless,
                () => Properties.Resources.AdditiveMfgShellInfillPercent,
                _handler,
                itemId++,
                0,
                true,
                true);
            // These bounds limit the percent input to the range 0.0 through 1.0.
            _handler.InfillPercent.MinimumValue = 0.0;
            _handler.InfillPercent.MaximumValue = 1.0;
            _handler.InfillPercent.OverlayHelpId = "MeshShellPercentageTextInput";

            var incrementInputOption = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            _handler.InfillIncrement = _expandedOptions.CreateTextInputWithDefault(
                incrementInputOption.SubItems,
                OptionValueType.Length,
                () => Properties.Resources.AdditiveMfgShellInfillIncrement,
                _handler,
                itemId++,
                0);
            // Lower bound for the increment length; the custom section sets the same bound on its
            // own increment input.
            _handler.InfillIncrement.MinimumValue = 0.0001;
            _handler.InfillIncrement.OverlayHelpId = "MeshShellIncrementTextInput";

            // Slider dropdown beside the increment input, created with item id 5; its value
            // changes are routed to the handler through the three subscriptions below.
            var incrementSliderDefBtn = _expandedOptions.CreateSliderDropdownButton(
                _handler, itemId++, null, 8, true);

            // Before-change, changing and changed events are wired separately, so the handler is
            // called when a change starts, while it is in progress and when it ends.
            incrementSliderDefBtn.ValueBeforeChange += _handler.SliderDropDownForIncrement_MouseDown;
            incrementSliderDefBtn.ValueChanging += _handler.SliderDropDownForIncrement_OnValueChanging;
            incrementSliderDefBtn.ValueChanged += _handler.SliderDropDownForIncrement_OnValueChanged;

            incrementInputOption.SubItems.Add(incrementSliderDefBtn);

            var thicknessInputOption = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            _handler.InfillThickness = _expandedOptions.CreateTextInputWithDefault(
                thicknessInputOption.SubItems,
                OptionValueType.Length,
                () => Properties.Resources.AdditiveMfgShellInfillThickness,
                _handler,
                itemId++,
                0);
            // The thickness lower bound is ten times smaller than the increment lower bound.
            _handler.InfillThickness.MinimumValue = 0.00001;
            _handler.InfillThickness.OverlayHelpId = "MeshShellThicknessTextInput";

            // Same pattern as the increment slider, with item id 7 and the thickness handler
            // methods.
            var thicknessSliderDefBtn = _expandedOptions.CreateSliderDropdownButton(
                _handler, itemId++, null, 8, true);

            thicknessSliderDefBtn.ValueBeforeChange += _handler.SliderDropDownForThickness_MouseDown;
            thicknessSliderDefBtn.ValueChanging += _handler.SliderDropDownForThickness_OnValueChanging;
            thicknessSliderDefBtn.ValueChanged += _handler.SliderDropDownForThickness_OnValueChanged;

            thicknessInputOption.SubItems.Add(thicknessSliderDefBtn);

            // Sizing section: a label followed by the three input rows, each indented.
            _sizingSettings = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            _sizingSettings.SubItems.AddRange(new IOption[]
            {
                label1,
                _expandedOptions.CreateIndentedContainer(percentInputOption),
                _expandedOptions.CreateIndentedContainer(incrementInputOption),
                _expandedOptions.CreateIndentedContainer(thicknessInputOption),
            });
            
            //Preview
            var label = _expandedOptions.CreateLabel(() => Properties.Resources.AdditiveMfgShellInfillPreview);
            var previewExpander = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            var previewSlider = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            
            // Four slice directions: the X, Y and Z axes and the screen direction, in that order.
            string[] sliceDirectionItems = new string[] 
            {
                Properties.Resources.AdditiveMfgShellInfillSliceDirectionX,
                Properties.Resources.AdditiveMfgShellInfillSliceDirectionY,
                Properties.Resources.AdditiveMfgShellInfillSliceDirectionZ,
                Properties.Resources.AdditiveMfgShellInfillSliceDirectionScreen,
            };
            
            // Stored on the handler, which reads the chosen slice direction from it.
            _handler.InfillSliceDirection = _expandedOptions.CreateComboInput(
                previewSlider.SubItems,
                () => Properties.Resources.AdditiveMfgShellInfillSliceDirection,
                sliceDirectionItems,
                _handler,
                itemId++);
            foreach (var item in sliceDirectionItems)
            {
                _handler.InfillSliceDirection.SetItems(sliceDirectionItems, item);
            }
            _handler.InfillSliceDirection.OverlayHelpId = "MeshShellSliceDirection";

            

            // The lock button sits in the same row as the direction combo.
            var lockDirectionButton = _expandedOptions.CreateButton("MeshInfillLockSliceDirection");
            previewSlider.SubItems.Add(lockDirectionButton);

            previewExpander.SubItems.Add(previewSlider);

            var previewSliceSlider = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Horizontal, false);

            _sliceOffset = _expandedOptions.CreateSliderDropdownButton(
                _handler,
                3,
                null,
                8,
                true);
            // Only the before-change and changing events are wired, both to handler methods.
            _sliceOffset.ValueBeforeChange += _handler.SliceOffset_Execute;
            _sliceOffset.ValueChanging += _handler.SliceOffset_OnValueChanging;

            _resetSliceOffset = _expandedOptions.CreateButton("MeshInfillResetSliceOffset");

            var labelOffset = CreateLabel(() => Properties.Resources.AdditiveMfgShellInfillSliceOffset);
            
            // The row reads label, slider, then reset button.
            previewSliceSlider.SubItems.AddRange(new IOption[] 
            {
                labelOffset,
                _sliceOffset,
                _resetSliceOffset,
            });

            previewExpander.SubItems.Add(previewSliceSlider);

            // Preview section: the label, then the direction row and the offset row stacked and
            // indented.
            _previewSettings = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            _previewSettings.SubItems.AddRange(new IOption[] 
            {
                label,
                _expandedOptions.CreateIndentedContainer(previewExpander),
            });

            // The three sections are stacked in this order: shape, sizing, preview.
            _basicInfillOptionContainer.SubItems.AddRange(new IOption[]
            {
                _shapeSettings,
                _sizingSettings,
                _previewSettings,
            });

            ((IOptionGroup)_expandedOptions).SubItems.Add(_basicInfillOptionContainer);
        }

        
        /// <summary>
        /// Builds a custom infill section of layout, sizing and fill controls, using the builder's
        /// own Create methods instead of those of _expandedOptions, and appends it to the group.
        /// </summary>
        private void InitializeCustomInfillToolsOptions()
        {
            if (_expandedOptions == null)
                return;

            // Ids here start at 0: increment takes 0 and thickness takes 1.
            int itemId = 0;

            _customInfillOptionContainer = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            
            var label = CreateLabel(()=>Properties.Resources.AdditiveMfgShellInfillLayout);
            var gridLayout = CreateButton("MeshGridLayout", OptionImageSize.SmallWithDoubleSpacing);
            var rectangularLayout = CreateButton("MeshRectangularLayout", OptionImageSize.SmallWithDoubleSpacing);
            var placingOptions = CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            // Grid and rectangular layout buttons sit side by side.
            placingOptions.SubItems.AddRange(new [] {gridLayout, rectangularLayout});
            
            _layoutSettings = CreateItemContainer(OptionGroupOrientation.Vertical, false);
            _layoutSettings.SubItems.AddRange(new IOption[]
            {
                label,
                CreateIndentedContainer(placingOptions)
            });

            var sizingLabel = CreateLabel(() => Properties.Resources.AdditiveMfgShellInfillSizing);
            
            var sizingOptions = CreateItemContainer(OptionGroupOrientation.Vertical, false);

            _sizeToFit = CreateCheckBox("MeshInfillScaleToFit", false);

            _incrementContainerCustom = CreateItemContainer(OptionGroupOrientation.Horizontal, false);

            // Replaces the handler's InfillIncrement with this input, so once this method runs the
            // handler reads the custom section's increment rather than the basic one;
            // InfillThickness below is replaced the same way.
            _handler.InfillIncrement = CreateTextInputWithDefault(
                _incrementContainerCustom.SubItems,
                OptionValueType.Length,
                () => Properties.Resources.AdditiveMfgShellInfillIncrement,
                _handler,
                itemId++,
                0,
                true);
            _handler.InfillIncrement.MinimumValue = 0.0001;
            
            var thicknessContainer = CreateItemContainer(OptionGroupOrientation.Horizontal, false);

            _handler.InfillThickness = CreateTextInputWithDefault(
                thicknessContainer.SubItems,
                OptionValueType.Length,
                () => Properties.Resources.AdditiveMfgShellInfillThickness,
                _handler,
                itemId++,
                0,
                true);
            _handler.InfillThickness.MinimumValue = 0.00001;

            // The increment row is visible only if the handler's scale-to-fit flag is true at
            // build time; this method does not subscribe to later changes of the check box.
            if (_handler.MeshInfillScaleToFit)
            {
                _incrementContainerCustom.Visible = true;
            }
            else
            {
                _incrementContainerCustom.Visible = false;
            }
            // The increment row is indented under the scale-to-fit check box.
            sizingOptions.SubItems.AddRange(new IOption[] 
            {
                _sizeToFit,
                CreateIndentedContainer(_incrementContainerCustom),
            });
            
            // Thickness sits outside sizingOptions, so the scale-to-fit flag does not hide it.
            _sizingSettings = CreateItemContainer(OptionGroupOrientation.Vertical, false);
            _sizingSettings.SubItems.AddRange(new IOption[]
            {
                sizingLabel,
                CreateIndentedContainer(sizingOptions),
                CreateIndentedContainer(thicknessContainer)
            });

            var fillLabel = CreateLabel(() => Properties.Resources.AdditiveMfgShellInfillFill);
            // The add button is kept as a field; the subtract button stays local.
            _addPattern = CreateButton("MeshInfillAddPattern", OptionImageSize.SmallWithDoubleSpacing);
            var subtractPatternButton = CreateButton("MeshInfillSubtractPattern", OptionImageSize.SmallWithDoubleSpacing);
            var fillingOptions = CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            fillingOptions.SubItems.AddRange(new [] {_addPattern, subtractPatternButton });

            _customSettings = CreateItemContainer(OptionGroupOrientation.Vertical, false);
            _customSettings.SubItems.AddRange(new IOption[]
            {
                fillLabel,
                CreateIndentedContainer(fillingOptions),
            });

            

            // Sections are stacked as layout, sizing, fill.
            _customInfillOptionContainer.SubItems.AddRange(new IOption[] 
            {
                _layoutSettings,
                _sizingSettings,
                _customSettings,
            });
            
            ((IOptionGroup)_expandedOptions).SubItems.Add(_customInfillOptionContainer);
        }

        /// <summary>
        /// Creates the group, adds the basic infill check box as its first row, then builds the
        /// basic infill section after it; this must run before UpdateVisibility.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel expandedOptionsPanel)
        {
            // Must be set before InitializeBasicInfillToolsOptions, whose null check would
            // otherwise make it return without building anything.
            _expandedOptions = expandedOptionsPanel.CreateGroup(true);

            var checkboxContainer = _expandedOptions.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            _meshInfillBasicCheckBox = _expandedOptions.CreateCheckBox("MeshInfillBasic", false);
            checkboxContainer.SubItems.Add(_meshInfillBasicCheckBox);

            ((IOptionGroup)_expandedOptions).SubItems.Add(checkboxContainer);

            InitializeBasicInfillToolsOptions();
        }

        /// <summary>
        /// Syncs visibility with handler state: the basic section follows MeshInfillBasic, and the
        /// shape filter index picks one type container; for example, index 1 shows only the lattice
        /// buttons and trim list.
        /// </summary>
        public void UpdateVisibility()
        {
            _basicInfillOptionContainer.Visible = _handler.MeshInfillBasic;

            // An index other than 0, 1 or 2, such as -1, matches no branch and leaves the three
            // type containers as they were.
            if (_handler.InfillBasicShapeFilter.SelectedIndex == 0)
            {
                _extrusionTypeContainer.Visible = true;
                _latticeTypeContainer.Visible = false;
                _minimalSurfaceTypeContainer.Visible = false;
            }
            else if (_handler.InfillBasicShapeFilter.SelectedIndex == 1)
            {
                _extrusionTypeContainer.Visible = false;
                _latticeTypeContainer.Visible = true;
                _minimalSurfaceTypeContainer.Visible = false;
            }
            else if(_handler.InfillBasicShapeFilter.SelectedIndex == 2)
            {
                _extrusionTypeContainer.Visible = false;
                _latticeTypeContainer.Visible = false;
                _minimalSurfaceTypeContainer.Visible = true;
            }
        }
    }
}
