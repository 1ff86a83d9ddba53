using System;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal partial class TransformToolOptionsPanel : ICommandUpdateablePanel
    {
        #region Constructors

        /// <summary>
        /// All three groups are built up front; their visibility is decided later in
        /// UpdatePanelGroupExpansion.
        /// </summary>
        public TransformToolOptionsPanel(IDynamicToolOptionsPanel panel, ITransformToolOptions options, bool includeSubD)
        {
            this.panel = panel;

            transformOptionsGroup = new TransformOptionsPanelGroup(panel, options, includeSubD);
            beamOptionsGroup = new TransformBeamOptionsPanelGroup(panel);
            subDOptionsGroup = new TransformSubDOptionsPanelGroup(panel);
        }

        /// <summary>
        /// The move tool's form: it offers the SubD selector tools (the tool runs the SubD
        /// proportional command on its SubD options).
        /// </summary>
        public TransformToolOptionsPanel(IDynamicToolOptionsPanel panel, ITransformToolOptions options)
            : this(panel, options, true)
        {
        }

        #endregion

        #region Inner Classes and Constructor

        /// <summary>
        /// Responsible for generating the General Options panel group of the transform
        /// </summary>
        private sealed partial class TransformOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            /// <summary>
            /// UICommand for the orientation dropdown button
            /// </summary>
            private readonly OblaLio.UICommands.UICommand orientationsButtonCommand = UICommandHelper.CreateTemporaryCommand(
                "TransformOptionsOrientation", string.Empty,
                OblaLio.Properties.ImageResources.CoordinateSystemImage);

            /// <summary>
            /// Option for the orientation dropdown button.
            /// </summary>
            private readonly IDropdownButtonOption orientationButtonItem;

            /// <summary>
            /// Creates the same temporary command before any instance exists, so it is registered
            /// ahead of the instance field's own call.
            /// </summary>
            static TransformOptionsPanelGroup()
            {
                UICommandHelper.CreateTemporaryCommand(
                    "TransformOptionsOrientation", string.Empty,
                    OblaLio.Properties.ImageResources.CoordinateSystemImage);
                UICommandHelper.CreateTemporaryCommand(Properties.OptionNames.DirectionProjection, "Direction Projection");
            }

            /// <summary>
            /// Constructor for the General Options group builder
            /// </summary>
            public TransformOptionsPanelGroup(IDynamicToolOptionsPanel panel, ITransformToolOptions options, bool includeSubD) : base(panel)
            {
                // Built before the sub-items; it is not added to SubItems here.
                orientationButtonItem = CreateDropdownButton(orientationsButtonCommand.CommandName, true);
                if (includeSubD)
                    SubItems.Add(CreateSubDSelectorTools());

                SubItems.Add(CreateMesh());

                // Created first but added last, so the direction projection combo ends up at the
                // bottom of the group.
                var dirProjOption = CreateComboBox(Properties.OptionNames.DirectionProjection);
                SubItems.Add(CreateMoveAxisOption(options));
                SubItems.Add(CreateMoveAxisJointOption());
                SubItems.Add(CreatePlaneToPlaneOption());
                SubItems.Add(CreateJointOption());
                SubItems.Add(CreateSelectionModes(options));
                SubItems.Add(dirProjOption);

                // Runs after all items exist, so their axis visibility matches the options.
                UpdateMoveAxisVisibility();
            }
            #endregion

            #region OptionsPanelGroupBuilder Implementation
            /// <summary>
            /// The text of the group
            /// </summary>
            protected override string HeaderText
            {
                get { return Properties.Resources.GeneralOptionsGroup; }
            }

            /// <summary>
            /// The image of the group
            /// </summary>
            protected override Image HeaderImage
            {
                get { return OblaLio.Properties.ImageResources.ToolOptionsHeader16; }
            }

            public void CloseOrientationPopup()
            {
                orientationButtonItem.ClosePopup();
            }

            /// <summary>
            /// The SubD selector tool: proportional mode, which moves the SubD control points
            /// around the selection with it.
            /// </summary>
            private IOption CreateSubDSelectorTools()
            {
                return CreateCheckBox("TransformToolSubDProportional");
            }

            /// <summary>
            /// The mesh option: snapping the vertices associated with moved blocking geometry.
            /// </summary>
            private IOption CreateMesh()
            {
                return CreateCheckBox("MoveToolSnapAssociatedVertices");
            }

            /// <summary>
            /// A drop-down under the named command whose entries are the tool's ways of taking
            /// the drag: along the direction, along a trajectory, radially.
            /// </summary>
            private IOption CreateComboBox(string uiCommandName)
            {
                IDropdownButtonOption dropdown = CreateDropdownButton(uiCommandName);
                dropdown.AutoExpandOnClick = true;
                dropdown.SubItems.Add(CreateButton("ToolGuideDirection"));
                dropdown.SubItems.Add(CreateButton("ToolGuideAlongTrajectory"));
                dropdown.SubItems.Add(CreateButton("ToolGuideRadialMove"));
                return dropdown;
            }

            /// <summary>
            /// The orientation of the move axes: the orientation drop-down (default, stored or
            /// object orientation) beside the button that stores the current one.
            /// </summary>
            private IOption CreateMoveAxisOption(ITransformToolOptions options)
            {
                orientationButtonItem.AutoExpandOnClick = true;
                orientationButtonItem.SubItems.Add(CreateButton("MoveToolUseDefaultOrientation"));
                orientationButtonItem.SubItems.Add(CreateButton("MoveToolUseStoredOrientation"));
                orientationButtonItem.SubItems.Add(CreateButton("MoveToolUseObjectOrientation"));
                IOptionGroup moveAxisGroup = CreateItemContainer(OptionGroupOrientation.Horizontal);
                moveAxisGroup.SubItems.Add(orientationButtonItem);
                moveAxisGroup.SubItems.Add(CreateButton("MoveToolStoreOrientation", OptionButtonStyle.ImageOnlyAlways));
                return moveAxisGroup;
            }

            /// <summary>
            /// Keeps the moved objects' orientation while they move along the axis.
            /// </summary>
            private IOption CreateMoveAxisJointOption()
            {
                return CreateCheckBox("TransformToolMaintainOrientation");
            }

            /// <summary>
            /// Moves the sketch plane (section plane) instead of the selection.
            /// </summary>
            private IOption CreatePlaneToPlaneOption()
            {
                return CreateCheckBox("MoveToolMoveSketchPlane");
            }

            /// <summary>
            /// Moves the selection symmetrically about its middle.
            /// </summary>
            private IOption CreateJointOption()
            {
                return CreateCheckBox("MoveToolMoveSymmetric");
            }

            /// <summary>
            /// What the move makes of the selection: a pattern (its lightweight form stays bound
            /// but hidden, as in the tool's expanded options), a protrusion, or XYZ dimensions.
            /// </summary>
            private IOption CreateSelectionModes(ITransformToolOptions options)
            {
                IOptionGroup modesGroup = CreateItemContainer(OptionGroupOrientation.Vertical);
                modesGroup.SubItems.Add(CreateCheckBox("TransformToolCreatePattern"));
                ICheckBoxOption lightweightPatternOption = CreateCheckBox("TransformToolLightweightPattern");
                lightweightPatternOption.Visible = false;
                modesGroup.SubItems.Add(lightweightPatternOption);
                modesGroup.SubItems.Add(CreateCheckBox("MoveToolMoveProtrusionExperiment"));
                modesGroup.SubItems.Add(CreateCheckBox("MoveToolShowXYZDimension"));
                return modesGroup;
            }

            /// <summary>
            /// The move axis options (orientation drop-down and store button) are shown only
            /// where the tool offers an orientation: while the orientation command is visible.
            /// </summary>
            private void UpdateMoveAxisVisibility()
            {
                orientationButtonItem.Visible = orientationsButtonCommand.Visible;
            }

            /// <summary>
            /// Refreshes only when the text actually changes, which avoids redundant redraws.
            /// </summary>
            public void SetOrientationPopupText(string newText)
            {
                if (orientationsButtonCommand.Text != newText)
                {
                    orientationsButtonCommand.Text = newText;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Responsible for generating the Beam Options panel group of the transform
        /// </summary>
        private sealed class TransformBeamOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public TransformBeamOptionsPanelGroup(IDynamicToolOptionsPanel panel) : base(panel)
            {
                // Defaults to unchecked, so beam geometry is not reversed unless the user asks.
                ICheckBoxOption reverseBeamGeometry = CreateCheckBox("ReverseMoveBeamGeometry", false);
                SubItems.Add(reverseBeamGeometry);
            }

            protected override String HeaderText
            {
                get { return Properties.NameResources.Beams; }
            }

            protected override Image HeaderImage
            {
                get { return OblaLio.Properties.ImageResources.CaeOrientBeams; }
            }
        }

        /// <summary>
        /// Responsible for generating the SubD panel group of the transform
        /// </summary>
        public sealed partial class TransformSubDOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly INumericInputOption proportionalRadiusInput;

            /// <summary>
            /// The proportional-mode check box with the radius input indented under it, as the
            /// tool's expanded options lay them out. The radius starts from the stored setting and
            /// is enabled only while proportional mode is on; no owner is passed, so the input is
            /// always selectable.
            /// </summary>
            public TransformSubDOptionsPanelGroup(IDynamicToolOptionsPanel panel) : base(panel)
            {
                ICheckBoxOption subDProportionalMode = CreateCheckBox("TransformToolSubDProportional", false);
                IOptionGroup subDProportionalGroup = CreateItemContainer(OptionGroupOrientation.Horizontal);
                proportionalRadiusInput = CreateTextInput(subDProportionalGroup.SubItems, OptionValueType.Real, () => Properties.NameResources.Radius, null);
                proportionalRadiusInput.Value = UserSettings.Default.SubDProportionalRadius;
                proportionalRadiusInput.Enabled = UserSettings.Default.SubDProportionalMode;
                proportionalRadiusInput.ValueChanged += ProportionalRadiusInput_ValueChanged;
                SubItems.Add(subDProportionalMode);
                SubItems.Add(CreateIndentedContainer(subDProportionalGroup));
            }

            /// <summary>
            /// Writes every edit straight to the user settings so the radius persists.
            /// </summary>
            private void ProportionalRadiusInput_ValueChanged(object sender, EventArgs e)
            {
                UserSettings.Default.SubDProportionalRadius = proportionalRadiusInput.Value;
            }

            protected override String HeaderText
            {
                get { return Properties.Resources.SubDOptionsGroup; }
            }

            public INumericInputOption ProportionalRadiusInput
            {
                get { return proportionalRadiusInput; }
            }

            /// <summary>
            /// The input is enabled only while proportional mode is on in the user settings.
            /// </summary>
            public void EnableProportionalInputControls()
            {
                proportionalRadiusInput.Enabled = UserSettings.Default.SubDProportionalMode;
            }

            public void VisibleProportionalInputControls(bool visible)
            {
                proportionalRadiusInput.Visible = visible;
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Contains construction info regarding the Option Panel
        /// </summary>
        private readonly TransformOptionsPanelGroup transformOptionsGroup;

        /// <summary>
        /// Contains construction info regarding the Beam Option Panel
        /// </summary>
        private readonly TransformBeamOptionsPanelGroup beamOptionsGroup;

        /// <summary>
        /// Contains construction info regarding the SubD Option Panel
        /// </summary>
        private readonly TransformSubDOptionsPanelGroup subDOptionsGroup;

        /// <summary>
        /// The SubD options panel group
        /// </summary>
        public TransformSubDOptionsPanelGroup SubDOptions
        {
            get
            {
                return subDOptionsGroup;
            }
        }
        #endregion

        #region ICommandUpdateablePanel Implementation
        /// <summary>
        /// Returns the list of commands that need to update their availability since they are connected to this panel.
        /// </summary>
        public Set<string> GetCommandsToWatch()
        {
            // Only beam group commands are watched; the other groups add none.
            Set<string> commands = new Set<string>();
            OptionsPanelCommandUpdater.FindCommands(beamOptionsGroup, commands);
            return commands;
        }
        #endregion

        #region Methods
        /// <summary>
        /// This method checks if there has to be some beam related panel displays, and updates them and the panel accordingly
        /// </summary>
        public void UpdatePanelGroupExpansion(IInteractionWindow window)
        {
            // A group is shown only when at least one of its items is enabled, and the panel
            // refreshes once after both groups are set.
            beamOptionsGroup.Visible = OptionsPanelCommandUpdater.IsAnySubItemEnabled(beamOptionsGroup);
            subDOptionsGroup.Visible = OptionsPanelCommandUpdater.IsAnySubItemEnabled(subDOptionsGroup);
            panel.Refresh();
        }
        #endregion

        private readonly IDynamicToolOptionsPanel panel;

        public void CloseOrientationPopup()
        {
            transformOptionsGroup.CloseOrientationPopup();
        }

        public void SetOrientationPopupText(string newText)
        {
            transformOptionsGroup.SetOrientationPopupText(newText);
        }
    }
}
