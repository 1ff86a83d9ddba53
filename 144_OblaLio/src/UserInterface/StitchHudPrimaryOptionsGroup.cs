/*
 * Builds the stitch tool's HUD group: a maximum-distance text input beside a slider dropdown. It
 * also pushes slider-driven values to the handler. A slider drag raises ValueBeforeChange, then
 * ValueChanging for each step, then ValueChanged. The first captures the starting distance once.
 * The others set the distance to that start plus a linear offset from the slider's movement since
 * previousSliderValue. The last clears the start and records the slider position. AddInputControls
 * must run before any slider event, since the handlers use the input it creates.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Display;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Modeler;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.UICommands;
using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Class which handles all the inputs on the optionspanel
    /// </summary>
    internal sealed class StitchHudPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {

        /// <summary>
        /// The handler may be null; UpdateValue checks for that before pushing values to it.
        /// </summary>
        private CaeStitchHandler handler;
        /// <summary>
        /// Numeric input for entering the maximum distance for edges.  This is a live control, not a mirror,
        /// so you will not need to update its value manually.
        /// </summary>
        public INumericInputOption primaryDistanceInput;
        public ISliderOption<int> primaryDistanceInputSlider;
        /// <summary>
        /// This is null outside a drag; UpdateValue reads its Value, so it relies on
        /// ValueBeforeChange having run first.
        /// </summary>
        public double? initialValue;
        public int previousSliderValue;

        /// <summary>
        /// Construct a new instance of the options handler, whose controls will be shown on the
        /// dynamic panel when the stitch tool is active.
        /// </summary>
        public StitchHudPrimaryOptionsGroup(IDynamicToolOptionsPanel primaryOptionsPanel, CaeStitchHandler handler)
            : base(primaryOptionsPanel)
        {
            this.handler = handler;
            this.previousSliderValue = 0;
        }

        /// <summary>
        /// Add controls for the maximum distance
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel primaryOptionsPanel)
        {
            IDynamicToolOptionsPanelGroup group = primaryOptionsPanel.CreateGroup(true);
            IOptionGroup itemContainerA = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            IOptionGroup itemContainerB = group.CreateItemContainer(OptionGroupOrientation.Horizontal, false);


            // The input and slider are created with the same handler and position index, so they
            // belong together in the horizontal container.
            this.primaryDistanceInput = this.CreateTextInput(itemContainerB.SubItems, OptionValueType.Distance, delegate { return OblaLio.Properties.Resources.FindFixMaximumDistanceLabel; }, handler, 1, 0);
            this.primaryDistanceInput.OverlayHelpId = "CaeStitchToolMaximumDistance";
            this.primaryDistanceInputSlider = this.CreateSliderDropdownButton(handler, 1, null, 8, true);
            this.primaryDistanceInputSlider.ValueBeforeChange += PrimaryDistanceInputSlider_ValueBeforeChange;
            this.primaryDistanceInputSlider.ValueChanging += PrimaryDistanceInputSlider_ValueChanging;
            this.primaryDistanceInputSlider.ValueChanged += PrimaryDistanceInputSlider_ValueChanged;
            itemContainerB.SubItems.Add(this.primaryDistanceInputSlider);


            itemContainerA.SubItems.Add(itemContainerB);

            group.SubItems.Add(itemContainerA);
        }


        public void PrimaryDistanceInputSlider_ValueBeforeChange(object sender, EventArgs e)
        {
            // Only the first BeforeChange of a drag captures the start, so repeated events do not
            // move the baseline.
            if (!this.initialValue.HasValue)
            {
                this.initialValue = this.primaryDistanceInput.Value;
            }

        }

        public void PrimaryDistanceInputSlider_ValueChanging(object sender, EventArgs e)
        {
            ISliderOption<int> source = (ISliderOption<int>)sender;
            this.UpdateValue(source.Value);
            // Listeners are notified on every intermediate step, not only at the end of the drag.
            OnValueChanged(source);
        }

        public void PrimaryDistanceInputSlider_ValueChanged(object sender, EventArgs e)
        {
            ISliderOption<int> source = (ISliderOption<int>)sender;
            this.UpdateValue(source.Value);
            // Clearing the start makes the next drag recapture whatever the input holds then,
            // including typed edits.
            this.initialValue = null;
            this.previousSliderValue = source.Value;
        }

        private void UpdateValue(int sliderValue)
        {
            // Each slider unit adds 5e-6. For example, with a previous position of 0, a new
            // position of 8 and a start of 0.001, the delta is 8, which gives 4e-5, so the new
            // value is 0.00104. Moving left gives a negative delta.
            int sliderDelta = sliderValue - this.previousSliderValue;
            double valueDelta = sliderDelta * 5d / 1e6;
            double newValue = this.initialValue.Value + valueDelta;
            this.primaryDistanceInput.Value = newValue;
            // The handler's PrimaryDistanceValue and its options-group distance input are updated
            // only when both the handler and its group exist.
            if (this.handler != null && this.handler.optionsGroup != null)
            {
                handler.PrimaryDistanceValue = newValue;
                this.handler.optionsGroup.DistanceInput.Value = newValue;
            }

        }

        protected override string HeaderText
        {
            get { return string.Empty; }
        }

    }
}
