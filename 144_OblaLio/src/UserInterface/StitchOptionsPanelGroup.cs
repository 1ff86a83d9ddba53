/*
 * Builds the stitch find-options group: a maximum-distance text input followed by a slider
 * dropdown that nudges it. Slider movement is applied in steps: each event adds 5e-6 for every
 * unit moved since the last applied position to the input's current value. The result is clamped
 * at Accuracy.LengthAccuracy. ValueBeforeChange resets the remembered position to zero at the
 * start of each drag.
 */
using OblaLio.UICommands;
using OblaLio.Commands;
using System;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Journal;
using System.Drawing;
using Image = System.Drawing.Image;
using OblaLio.Api.V23.Display;
using OblaLio.Api.V23.Modeler;

namespace OblaLio.UserInterface
{
    /// stitch maximum distance slider controls
    /// <summary>
    /// The options panel group responsible for settings
    /// </summary>
    internal class StitchOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {

        /// <summary>
        /// Construct a new instance of the options panel group.
        /// </summary>
        /// <param name="optionsPanel">The options panel.</param>
        public StitchOptionsPanelGroup(IDynamicToolOptionsPanel optionsPanel, BaseFixHandler handler)
            : base(optionsPanel)
        {
            // The handler is stored first because CreateTextInput below receives it.
            this.handler = handler;
            this.distanceInput = this.CreateTextInput(this.SubItems, OptionValueType.Distance, delegate { return OblaLio.Properties.Resources.FindFixMaximumDistanceLabel; }, this.handler, 0, 0);

            this.distanceSliderDropDown = this.CreateSliderDropdownButton(handler, 0, null, 8, true);
            this.distanceSliderDropDown.ValueBeforeChange += new EventHandler(this.DistSliderDropDown_ValueBeforeChange);
            this.distanceSliderDropDown.ValueChanging += new EventHandler(this.DistSliderDropDown_ValueChanging);
            this.distanceSliderDropDown.ValueChanged += new EventHandler(this.DistSliderDropDown_ValueChanged);
            this.SubItems.Add(this.distanceSliderDropDown);

        }


        private void DistSliderDropDown_ValueBeforeChange(object sender, EventArgs e)
        {
            // Resetting to zero makes the first step of a drag measure from the slider's zero
            // position.
            this.oldDistanceValue = 0;
        }

        private void DistSliderDropDown_ValueChanging(object sender, EventArgs e)
        {
            // A slider value of zero applies no change and leaves the remembered position as it
            // was.
            if (this.distanceSliderDropDown.Value != 0)
            {
                this.UpdateDistanceScale();
            }
        }

        private void DistSliderDropDown_ValueChanged(object sender, EventArgs e)
        {
            if (this.distanceSliderDropDown.Value != 0)
            {
                this.UpdateDistanceScale();
            }
        }


        private void UpdateDistanceScale()
        {

            // For example, with a remembered position of 3 and a slider at 5, the delta is 2,
            // which adds 1e-5; the remembered position becomes 5 for the next step.
            int sliderDelta = this.distanceSliderDropDown.Value - this.oldDistanceValue;
            this.oldDistanceValue = this.distanceSliderDropDown.Value;

            // A simple linear scaling for all systems
            double newValue = (float)(this.distanceInput.Value + sliderDelta * 5d / 1e6);
            // The sum is rounded through float first. Any result below LengthAccuracy, including
            // negative results from moving left, is raised to that floor.
            if (newValue < Accuracy.LengthAccuracy)
            {
                newValue = Accuracy.LengthAccuracy;
            }
            this.distanceInput.Value = newValue;

        }


        /// <summary>
        /// Gets the header text.
        /// </summary>
        protected override string HeaderText
        {
            get { return OblaLio.Properties.Resources.FindFixToolFindOptionsGroup; }
        }

        /// <summary>
        /// Gets the header icon.
        /// </summary>
        protected override Image HeaderImage
        {
            get { return OblaLio.Properties.ImageResources.FindOptionsHeader16; }
        }

        /// <summary>
        /// Gets the numeric input used for entering the maximum distance 
        /// </summary>
        public INumericInputOption DistanceInput
        {
            get { return this.distanceInput; }
        }

        private BaseFixHandler handler;
        /// <summary>
        /// This is set once in the constructor and exposed through DistanceInput.
        /// </summary>
        private readonly INumericInputOption distanceInput;
        private int oldDistanceValue;
        /// <summary>
        /// Internal visibility lets other code in the assembly reach the slider directly.
        /// </summary>
        internal readonly ISliderOption<int> distanceSliderDropDown;
    }
}
