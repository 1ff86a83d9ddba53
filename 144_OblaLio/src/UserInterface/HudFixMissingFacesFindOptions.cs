/*
 * Builds a heads-up find-options group for the missing-faces tool. AddInputControls creates a
 * horizontal container with an angle input and a length input, each with an overlay help ID. It
 * then seeds them from the handler's main options group and applies the same bounds. The inputs
 * exist only after AddInputControls runs, so the properties return null before that. The handler's
 * OptionsGroup must already have been created.
 */
using OblaLio.Geometry;
using OblaLio.UICommands;
using Image = System.Drawing.Image;
 
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Option group for missing faces tool
    /// </summary>
    internal sealed class HudFixMissingFacesFindOptions : DynamicToolOptionsPanelGroupBuilder
    { 
        // text input fields
        private INumericInputOption hudMinAngleTextBox;
        /// <summary>
        /// Set in AddInputControls, and null until then.
        /// </summary>
        private INumericInputOption hudMinDistanceTextBox;
               /// <summary>
        /// Maximum angle input control
        /// </summary>
        public INumericInputOption HudMinAngle
        {
            get
            {
                return hudMinAngleTextBox; 
            }
        }
        public INumericInputOption HudMinDistance
        {
            get
            {
                return hudMinDistanceTextBox;
            }
        }
                /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="extendPanel">Panel being created</param>
        public HudFixMissingFacesFindOptions(IDynamicToolOptionsPanel extendPanel)
            : base(extendPanel)
        {
        }

        /// <summary>
        /// Add the input controls
        /// </summary>
        /// <param name="extend">Panel being created</param>
        /// <param name="handler">The command handler</param>
        public void AddInputControls(IDynamicToolOptionsPanel extend, FixMissingFacesHandler handler)
        {
            // The inputs are created through this new group but built into itemContainer, which is
            // then added to the group.
            IDynamicToolOptionsPanelGroup group = extend.CreateGroup();
            IOptionGroup itemContainer = CreateItemContainer(OptionGroupOrientation.Horizontal);
            
            // Maximum angle control
            hudMinAngleTextBox = group.CreateTextInput(itemContainer.SubItems, OptionValueType.Radians,
                delegate { return Properties.Resources.FindFixMaximumAngleLabel; },
                 handler, 0, 0);
            // Attaches the overlay help entry by ID.
            hudMinAngleTextBox.OverlayHelpId = "FixMissingFacesToolMaximumAngle";
            
            // Maximum distance control
            hudMinDistanceTextBox = group.CreateTextInput(itemContainer.SubItems, OptionValueType.Length,
                delegate { return Properties.Resources.FindFixMaximumDistanceLabel; },
                 handler, 1, 0);
            hudMinDistanceTextBox.OverlayHelpId = "FixMissingFacesToolMaximumDistance";
            
            // A vertical spacer of 10 follows the inputs.
            group.SubItems.Add(itemContainer);
            group.SubItems.Add(CreateVerticalSpacer(10));
            
            // Sets values and min max bounds
            hudMinAngleTextBox.SetValue(handler.OptionsGroup.AngleInput.Value);
            hudMinAngleTextBox.MinimumValue = 0;
            // Uses the same 0 to 360 degree range in radians as the main panel. The distance gets
            // only a lower bound.
            hudMinAngleTextBox.MaximumValue = AngleHelper.ToRadians(360);
            hudMinDistanceTextBox.SetValue(handler.OptionsGroup.DistanceInput.Value);
            hudMinDistanceTextBox.MinimumValue = 0;
        }
        
        protected override string HeaderText
        {
            get { return Properties.Resources.FindFixToolFindOptionsGroup; }
        }
    }
}
