#region Usings

using System;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;
using System.Drawing;
using OblaLio.Commands;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

#endregion

namespace OblaLio.UserInterface
{
    /// <remarks>
    /// Adding mesh thickening options to the HUDs
    /// </remarks>
    internal partial class MeshThickenHandler : BaseMeshClickHandler
    {
        #region Data members

        private bool showZoomLegendBefore;
        private MeshThickenTool tool;
        private bool meshThickenOptionsPanelEnable;

        private readonly PersistentToolOption<bool> meshThickenInside;
        private readonly PersistentToolOption<bool> meshThickenOutside;
        private readonly PersistentToolOption<bool> meshThickenBoth;
        private readonly TextInputPersistentToolOption meshThickenThickness;
        private readonly PersistentToolOption<bool> meshThickenFixIntersections;

        #endregion

        #region Nested Classes
        /// <summary>
        /// This class add HUD panels to the middle of the hud, which can be applied to any ToolOption flavor 
        /// </summary>
        public sealed partial class MeshThickenOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            #region Data Members

            private readonly INumericInputOption thicknessTextInput;

            #endregion

            public MeshThickenOptionsGroup(IDynamicToolOptionsPanel panel, MeshThickenHandler handler)
                : base(panel)
            {
                thicknessTextInput = CreateTextInput(SubItems, OptionValueType.Distance,
                    () => OblaLio.Properties.Resources.MeshThickenOptionsTitle, handler, 0);
            }

            protected override string HeaderText
            {
                get { return OblaLio.Properties.Resources.MeshThickenOptionsTitle; }
            }

            protected override Image HeaderImage
            {
                get { return OblaLio.Properties.ImageResources.ToolOptionsHeader16; }
            }
            public INumericInputOption Thickness
            {
                get { return thicknessTextInput; }
            }

            public void EnableMeshThickenOptionsInputPanelControls(bool enable)
            {
                Thickness.Enabled = enable;
            }
        }
        #endregion

        /// <summary>
        /// Thickening is outward by default, 1 mm thick, without fixing intersections.
        /// </summary>
        public MeshThickenHandler(IInteractionWindow window, MeshThickenTool tool)
            : base(window)
        {
            this.tool = tool;
            meshThickenInside = new PersistentToolOption<bool>("MeshThickenInside", false);
            meshThickenOutside = new PersistentToolOption<bool>("MeshThickenOutside", true);
            meshThickenBoth = new PersistentToolOption<bool>("MeshThickenBoth", false);
            meshThickenThickness = new TextInputPersistentToolOption("MeshThickenThickness", 0.001);
            meshThickenFixIntersections = new PersistentToolOption<bool>("MeshThickenFixIntersectionsToolOption", false);
        }
                  
        #region Public Properties

        /// <summary>
        /// The MeshThickenOptionsGroup is the class defined above for panel layout
        /// </summary>
        public MeshThickenOptionsGroup OptionsGroup { get; private set; }

        /// <summary>
        /// This initializes the HUD's panel with two options: hollowing type and thickness
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                // Creates a instance of the custom Options group class
                OptionsGroup = new MeshThickenOptionsGroup(optionsPanel, this);

                // Set the panel's controls enable state as value in MeshThickenOptionsPanelEnable
                OptionsGroup.EnableMeshThickenOptionsInputPanelControls(meshThickenOptionsPanelEnable);

                // When the value is changed on the HUD update the data in the command handler's property
                OptionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else
            {
                // When the mesh thickening command is no longer active, remove the event handler and options
                OptionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                // The handler is detached before disposal so no ValueChanged event reaches a
                // disposed group; setting it to null lets other code detect that no panel exists.
                OptionsGroup.Dispose();
                OptionsGroup = null;
            }
        }
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            MeshThickenThickness = OptionsGroup.Thickness.Value;
        }

        /// <summary>
        /// Returns if the thickening option is valid based on its constraints described in this function
        /// </summary>
        public override bool CanClick()
        {
            // Thicknesses below the modeller's fit tolerance, including zero and negatives, block
            // both the click and the command.
            return MeshThickenThickness >= Accuracy.FitTolerance;
        }

        /// <summary>
        /// Determines if a body or mesh can be used for thickening the mesh
        /// </summary>
        /// <returns>Returns true if the body or mesh can be thickened</returns>
        /// Note: 
        ///     IBodyWithFacesInternal.IsClosedBody Returns a value indicating whether the body passed manifold test
        ///     Meshes do not have this property, so to determine if a mesh is closed or open we check the
        ///     ConnectedMesh.IsSolid 
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            bool isValidForThickening = false;

            // The two type checks are independent, so a target implementing both interfaces is
            // accepted if either branch accepts it.
            if (target is IMesh)
            {
                IMesh theMesh = target as IMesh;
                // Only open meshes that are not already targets qualify. The display cast assumes
                // every mesh display in this scene is a BodyDisplay, and a closed connected mesh
                // is excluded.
                if( Targets.Contains(theMesh) == false && ((BodyDisplay)GraphicsSceneContext.GetMeshDisplay(theMesh)).ConnectedMesh.IsSolid == false)
                {
                    isValidForThickening = true;
                }
            }

            if (target is INominalBody)
            {
                INominalBody nominalBody = target as INominalBody;
                // Bodies are checked the same way through the internal body: a closed body that
                // passes the manifold test is not offered for thickening.
                if (Targets.Contains(nominalBody) == false && ((IBodyWithFacesInternal)((IBodyForm)nominalBody.Form).Body).IsClosedBody == false)
                {
                    isValidForThickening = true;
                }
            }

            return isValidForThickening;
        }

        public override void StartClick(ILine cursorRay)
        {
            if (CanClick())
            {
                base.StartClick(cursorRay);
            }
        }
        public override bool ExecuteCommand()
        {
            // This repeats the CanClick test, so an ExecuteCommand reached by another path still
            // does nothing for a too-small thickness, yet returns true either way.
            if ( MeshThickenThickness >= Accuracy.FitTolerance)
            {
                foreach (ISelectionPoint target in AliveTargetPoints)
                {
                    // bool is whether to fix intersection of Mesh object
                    // bool is whether to do thickness in both directions

                    double thickness = MeshThickenInside ? -MeshThickenThickness : MeshThickenThickness;

                    var command = new MeshThickenCommand(Window, target, thickness, MeshThickenFixIntersections, MeshThickenBoth)
                    {
                    };
                    // Highlighting is updated only when the command reports success and produced a
                    // mesh; a failure on one target does not stop the loop over the remaining
                    // targets.
                    if (Session.Current.ExecuteCommand(command) && command.ResultMesh != null)
                    {
                        UpdateHighlighting(command.ResultMesh, null);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// This property is either true or False for when the command is activated for thickening
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Repeated sets to the same state return early, so the zoom legend and the command
                // handlers are never registered or restored twice.
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;

                if (value)
                {
                    // The legend state is remembered before it is forced on, so deactivation can
                    // put back the user's own setting.
                    showZoomLegendBefore = this.Window.ShowZoomLegend;
                    if (!(Window.ShowZoomLegend))
                    {
                        // The legend is not forced on while special results are shown, so those
                        // results keep control of the display.
                        if (!GraphicsSceneContext.SpecialResultsActive)
                            Window.SetShowZoomLegend(true, true);

                    }
                }
                else if (
                    this.Window.ShowZoomLegend != showZoomLegendBefore
                    &&
                    this.Window.ShowZoomLegend)
                {
                    // Restoring happens only when the legend differs from the remembered state and
                    // is currently on, so a legend the user turned off during the command stays
                    // off.
                    Window.SetShowZoomLegend(showZoomLegendBefore, true);
                }

                // Calls the private method to create the event handlers
                SetCommandHandlers(value);
                // Option values are transferred after base.IsEnabled changes and the handlers are
                // set. Thickness is bound to the panel input only when an options group exists.
                meshThickenInside.TransferValue(this, value);
                meshThickenOutside.TransferValue(this, value);
                meshThickenBoth.TransferValue(this, value);
                meshThickenThickness.TransferValue(this, OptionsGroup?.Thickness, value);
                meshThickenFixIntersections.TransferValue(this, value);

                // The tool panel is refreshed last, after all option values have been transferred.
                tool.PanelSetValues();
            } 
        }

        public override string Hint
        {
            get
            {
                return OblaLio.Properties.HintResources.MeshThickenSelectMesh;
            }
        }

        private bool MeshThickenInside
        {
            get { return meshThickenInside.CurrentValue; }
            set { meshThickenInside.CurrentValue = value; }
        }

        private bool MeshThickenOutside
        {
            get { return meshThickenOutside.CurrentValue; }
            set { meshThickenOutside.CurrentValue = value; }
        }

        private bool MeshThickenBoth
        {
            get { return meshThickenBoth.CurrentValue; }
            set { meshThickenBoth.CurrentValue = value; }
        }

        public  double MeshThickenThickness
        {
            get { return meshThickenThickness.CurrentValue; }
            set 
            { 
                meshThickenThickness.CurrentValue = value;
            }
        }
        private bool MeshThickenFixIntersections
        {
            get { return meshThickenFixIntersections.CurrentValue; }
            set { meshThickenFixIntersections.CurrentValue = value; }
        }
        #endregion

        private void SetCommandHandlers(bool add)
        {
            // Have UICommand delegate
            // Have a StateChanged delegate
            // The last bool is to toggle/add the delegate

            UICommandHelper.SetCommandHandlers("MeshThickenInside", MeshThickenInside_Execute, MeshThickenInside_Update, add);
            // Every command name must match the name used when the checkbox or list entry is
            // created, such as the checkbox created with "MeshThickenFixIntersectionsToolOption".
            UICommandHelper.SetCommandHandlers("MeshThickenOutside", MeshThickenOutside_Execute, MeshThickenOutside_Update, add);
            UICommandHelper.SetCommandHandlers("MeshThickenBoth", MeshThickenBoth_Execute, MeshThickenBoth_Update, add);
            UICommandHelper.SetCommandHandlers("MeshThickenFixIntersectionsToolOption", MeshThickenFixIntersectionsToolOption_Execute, MeshThickenFixIntersectionsToolOption_Update, add);
        }
        private void MeshThickenInside_Execute(object sender, UICommandEventArgs e)
        {
            // Each UI command handler ignores calls while the tool is inactive, because the named
            // commands are shared with other tools.
            if (!IsActive)
                return;

            // Inside, Outside and Both are kept mutually exclusive: every Execute handler sets
            // exactly one of them to true.
            MeshThickenInside = true;
            MeshThickenOutside = false;
            MeshThickenBoth = false;
        }

        private void MeshThickenInside_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            ((UICommand)sender).Checked = MeshThickenInside;
        }

        private void MeshThickenOutside_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            MeshThickenInside = false;
            MeshThickenOutside = true;
            MeshThickenBoth = false;
        }

        private void MeshThickenOutside_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = MeshThickenOutside;
        }

        private void MeshThickenBoth_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            MeshThickenInside = false;
            MeshThickenOutside = false;
            MeshThickenBoth = true;
        }

        private void MeshThickenBoth_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = MeshThickenBoth;
        }

        private void MeshThickenFixIntersectionsToolOption_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            // Fix intersections is an independent toggle and does not affect the direction choice.
            MeshThickenFixIntersections = !MeshThickenFixIntersections;
        }

        private void MeshThickenFixIntersectionsToolOption_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            ((UICommand)sender).Checked = MeshThickenFixIntersections;
        }
    }

    /// This class is where subpanels are added to the alternative panel of the HUD
    internal sealed class HudMeshThickenToolExpandedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region constructor
        public HudMeshThickenToolExpandedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel)
            : base(extendedOptionsPanel, null, null, null, null)
        {
        }
        #endregion

        protected override string HeaderText
        {
            get { return String.Empty; }
        }

        /// <summary>
        /// Add a page on the HUD alternative panel with the fix intersections checkbox
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel expandedOptionsPanel)
        {
            var expandedToolOptions = expandedOptionsPanel.CreateGroup(true);
            IOptionGroup checkBoxContainer = expandedToolOptions.CreateItemContainer(OptionGroupOrientation.Row, false);

            // The id given here ties the checkbox to the handler's registered command, whose
            // Update callback sets its checked state.
            ICheckBoxOption fixIntersectionsCheckBox = CreateCheckBox("MeshThickenFixIntersectionsToolOption", false);
            checkBoxContainer.SubItems.Add(fixIntersectionsCheckBox);

            expandedToolOptions.SubItems.Add(checkBoxContainer);
        }
    }

    /// This class is where the thickening direction commands are added to the extended panel of the HUD
    internal sealed partial class HudMeshThickenToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region Data Members
        private MeshThickenHandler handler;
        private readonly UICommand thickenInsideCommand;
        private readonly UICommand thickenOutsideCommand;
        private readonly UICommand thickenBothCommand;
        #endregion

        public HudMeshThickenToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshThickenHandler handler)
            : base(extendedOptionsPanel, null, null, null, null)
        {
            this.handler = handler;
            thickenInsideCommand = MeshShellHandler.GetOrAddCommand("MeshThickenInside", OblaLio.Properties.Resources.AdditiveMfgMeshShellInside);
            thickenOutsideCommand = MeshShellHandler.GetOrAddCommand("MeshThickenOutside", OblaLio.Properties.Resources.AdditiveMfgMeshShellOutside);
            thickenBothCommand = MeshShellHandler.GetOrAddCommand("MeshThickenBoth", OblaLio.Properties.Resources.AdditiveMfgMeshShellBoth);
        }

        protected override string HeaderText
        {
            get { return String.Empty; }
        }

        /// <summary>
        /// Add a page on the HUD alternative panel, this is a dropdown
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            // Create group adds a slightly new page for the dropdown with each new use
            var extendedToolOptions = extendedOptionsPanel.CreateGroup(true);

            #region Listed Options
            System.Collections.ObjectModel.Collection<UICommand> commandOptions = new System.Collections.ObjectModel.Collection<UICommand>
            {
                thickenInsideCommand,
                thickenOutsideCommand,
                thickenBothCommand,
            };

            var optionsInput = extendedToolOptions.CreateCommandListInput(
                // Where to display
                extendedToolOptions.SubItems,
                // Description
                () => "Thick INSIDE?\nTthick OUTSIDE?\nTThick BOTH?",
                // List of commands that display in dropdown menu 
                commandOptions,
                (IHasIsActive)handler, 0, 0, false);

            // Inside is preselected, matching the handler's Inside choice being the first entry in
            // the list.
            optionsInput.UpdateItems(commandOptions);
            optionsInput.UpdateIndex(commandOptions.IndexOf(thickenInsideCommand));
            #endregion
        }
    }

    // This class is where the middle of the HUD appears to be created, will use a key to call the tool's options
    // and add them  to the bottom of the HUD panel
    internal sealed class HudMeshThicknessToolPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region constructor
        public HudMeshThicknessToolPrimaryOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshThicknessHandler handler)
            : base(extendedOptionsPanel, null, null, null, null)
        {
            this.handler = handler;
            // Starting at 0 matches the slider's first position, so the first drag's difference
            // equals the raw slider value.
            this.previousSliderValue = 0;
        }
        #endregion

        #region API
        protected override string HeaderText
        {
            get { return String.Empty; }
        }

        /// <summary>
        /// This method places the primary options which is at the bottom of the HUD
        /// 
        /// Add a page on the HUD primary panel, this allows you to set options
        /// Panels on the HUD can:
        ///     - Have sliders (scroll between min and max values) 
        ///     - Text input 
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel primaryOptionsPanel)
        {
            // With each new call a new group is called, each group can have sub items which go in a row
            // Group contains an item container with orientation
            var group = primaryOptionsPanel.CreateGroup(true);
            IOptionGroup groupContainer = group.CreateItemContainer(OptionGroupOrientation.Row, false);
            // The post-increment gives the text input index 0 and the slider index 1, so the
            // slider sits after the input in the same column.
            var minThicknessStart = 0;

            #region MinThicknessOption for thickness using Option Group
            IOptionGroup minThicknessOptionGroup = group.CreateItemContainer(OptionGroupOrientation.Col, false);

            // Set a text input field in the column
            minThicknessInput = CreateTextInput(minThicknessOptionGroup.SubItems, OptionValueType.Double,
                () => OblaLio.Properties.Resources.MeshThicknessToolOptionMinThickness,
                (IHasIsActive)handler, minThicknessStart++, 0, false, false);
            // Negative minimum thicknesses are rejected by the input; zero is still accepted.
            minThicknessInput.MinimumValue = 0.0000;

            if (minThicknessInput is IOverlayHelpId)
                ((IOverlayHelpId)minThicknessInput).OverlayHelpId = "MeshThicknessToolOptionMinThickness";

            // You can also apply a slider to adjust the value
            minThicknessSlider = CreateSliderDropdownButton(handler, (int)minThicknessStart, null, 8, true);

            // With these when you release the slider button, the value changes
            minThicknessSlider.ValueBeforeChange += MinThicknessDropdown_ValueBeforeChange;
            minThicknessSlider.ValueChanged += MinThicknessDropdown_ValueChanged;
            minThicknessSlider.ValueChanging += MinThicknessDropdown_ValueChanging;

            minThicknessOptionGroup.SubItems.Add(minThicknessSlider);

            // Add this group and its container to the scene
            groupContainer.SubItems.Add(minThicknessOptionGroup);
            group.SubItems.Add(groupContainer);

            #endregion
        }
        #endregion

        public void DoSetValues()
        {
            minThicknessInput.SetValue(handler.MinThickness);
        }

        /// <summary>
        /// Gets the value before the hidden drop down for thickness is updated
        /// </summary>
        public void MinThicknessDropdown_ValueBeforeChange(object sender, EventArgs e)
        {
            // The start value is captured only once per drag; ValueChanged clears it again, so a
            // later drag picks up any value typed into the text box in between.
            if (this.initialValue == null)
            {
                this.initialValue = minThicknessInput.Value;
            }
        }

        /// <summary>
        /// This method is called while the user is dragging the mouse slider scroll bar
        /// </summary>
        public void MinThicknessDropdown_ValueChanging(object sender, EventArgs e)
        {
            // Once it executes the dynamic slider algorithm, which plugs values into thickness box
            ISliderOption<int> slider = (ISliderOption<int>)sender;
            // Dragging updates the input value live but leaves previousSliderValue alone, so every
            // intermediate step is still measured from the same drag start.
            UpdateValue(slider.Value);

            // Call this at the end of the event handler, this fires the Changed event, where preview is created on the graphic window
            OnValueChanged(slider);
        }

        public void MinThicknessDropdown_ValueChanged(object sender, EventArgs e)
        {
            // Once it executes the dynamic slider algorithm, which plugs values into thickness box
            ISliderOption<int> slider = (ISliderOption<int>)sender;
            UpdateValue(slider.Value);

            // Clearing the start value here makes the next ValueBeforeChange take a fresh
            // snapshot. This must come after UpdateValue, which still reads it.
            initialValue = null;
            // Don't forget to give it the new value
            previousSliderValue = slider.Value; 
        }

        /// <summary>
        /// This method takes the parameters from the scroll event and combines with the existing initial value to create a new value 
        /// The value changes of the slider are defined here, where the value is essentially a small range of values is being scrolled through
        /// </summary>
        private void UpdateValue(int sliderValue)
        {
            // The difference is measured from the slider position left at the end of the last
            // completed drag, so a new drag continues from where the previous one stopped instead
            // of jumping.
            int difference = sliderValue - previousSliderValue;
            // Each slider step moves the value by 0.0001 from the value captured when the drag
            // began, e.g. a slider move from 3 to 8 gives initialValue + 0.0005. initialValue must
            // already be set by ValueBeforeChange, or reading .Value throws.
            double newValue = 0.0001 * difference + initialValue.Value;
            minThicknessInput.Value = newValue;
            // Passing nulls is enough here, because the handler ignores sender and event args and
            // only copies the current input value across.
            OnThicknessInputChanged(null, null);
        }

        /// <summary>
        /// The method takes the value from the thickness input text box and places it
        /// into the thicknessTextInput in the mesh thickening option group
        /// </summary>
        public void OnThicknessInputChanged(object sender, EventArgs e)
        {
            // The primary panel can outlive the handler's options group, since
            // InitializeToolOptions(false) sets OptionsGroup to null, so forwarding is skipped
            // then instead of failing.
            if (handler == null || handler.OptionsGroup == null)
                return;
            handler.OptionsGroup.MinThicknessInput.Value = minThicknessInput.Value;
        }

        #region Data Members
        private MeshThicknessHandler handler;
        public double? initialValue;
        public INumericInputOption minThicknessInput;
        public ISliderOption<int> minThicknessSlider;
        public int previousSliderValue;
        #endregion
    }
}
