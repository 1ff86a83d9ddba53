using System;
using OblaLio.Geometry;
 
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Option group.
    /// </summary>
    internal sealed class HudFixReduceCommonOptions : DynamicToolOptionsPanelGroupBuilder 
    {
        // text input field
        private INumericInputOption hudMaxDistanceTextBox;

        // max points input field
        private INumericInputOption hudMinPointTextSlider;

        // command handler
        private FixReduceHandler handler;

        /// <summary>
        /// Max Distance input control.
        /// </summary>
        public INumericInputOption HudMaxDistanceTextBox
        {
            // Returns null until AddInputControls has been called.
            get { return hudMaxDistanceTextBox; }
        }

        /// <summary>
        /// Max Parameters input control
        /// </summary>
        public INumericInputOption HudMinPointTextSlider
        {
            get
            {
                // Despite the Min in its name, this field holds the maximum knot count. It is null
                // until AddInputControls runs.
                return hudMinPointTextSlider;
            }
        }

        /// <summary>
        /// Creates a instance of <see cref="HudFixReduceCommonOptions"/>, allowing you to create a oblalio extended option group for the heads
        /// up display.
        /// </summary>
        /// <param name="extendPanel">Panel being created.</param>
        /// <param name="handler">The command handler</param>
        public HudFixReduceCommonOptions(IDynamicToolOptionsPanel extendPanel, FixReduceHandler handler)
            : base(extendPanel)
        {
            // The handler is kept so the value-change callbacks can write through to its find
            // options.
            this.handler = handler;
        }

        /// <summary>
        /// Add the input controls.
        /// </summary>
        /// <param name="extend">Panel being created.</param>
        public void AddInputControls(IDynamicToolOptionsPanel extend)
        {
            IDynamicToolOptionsPanelGroup group = extend.CreateGroup();
            IOptionGroup itemContainer = CreateItemContainer(OptionGroupOrientation.Horizontal);
            
            // Maximum distance control
            hudMaxDistanceTextBox = group.CreateTextInput(itemContainer.SubItems, OptionValueType.Distance,
                 delegate { return Properties.Resources.FindFixMaximumDistanceLabel; },
                 handler, 0, 0);
            hudMaxDistanceTextBox.Hint = Properties.Resources.RelaxToolMinimumDistanceHint;

            // Max parameters control
            hudMinPointTextSlider = group.CreateTextInput(itemContainer.SubItems, OptionValueType.Magnitude,
                 delegate { return Properties.Resources.RelaxToolMaximumPoints; },
                 handler, 1, 0);
            hudMinPointTextSlider.Hint = Properties.Resources.RelaxToolMaximumKnotsHint;

            // Sets values and min max bounds
            hudMaxDistanceTextBox.SetValue(Accuracy.FitTolerance * 100);
            // The default is 50 knots, within a range of 1 to 200.
            hudMinPointTextSlider.SetValue(50);
            hudMinPointTextSlider.MinimumValue = 1;
            hudMinPointTextSlider.MaximumValue = 200;
            
            group.SubItems.Add(itemContainer);
            group.SubItems.Add(CreateVerticalSpacer(10));
        }

        protected override string HeaderText
        {
            get { return Properties.Resources.FindFixToolFindOptionsGroup; }
        }

        /// <summary>
        /// For handling event where max distance changes event.
        /// </summary>
        public void MaxDistance_ValueChanged(object sender, EventArgs e)
        {
            // Copies the HUD value into the panel group. That sets off its ValueChanged event and
            // a new search.
            handler.findOptionsGroup.MaxKnotDistance = HudMaxDistanceTextBox.Value;
        }

        /// <summary>
        /// For handling event where max knots changes event.
        /// </summary>
        public void MinPoint_ValueChanged(object sender, EventArgs e)
        {
            // The cast truncates, so 50.7 becomes 50 knots.
            handler.findOptionsGroup.MaxKnots = (int)hudMinPointTextSlider.Value;
        }
    }
}
