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
    internal sealed class HudFitCurvesPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private FitCurvesTool.Handler handler;
        /// <summary>
        /// Numeric input for entering the maximum distance for edges.  This is a live control, not a mirror,
        /// so you will not need to update its value manually.
        /// </summary>
        public INumericInputOption maxDistance;
        public ISliderOption<int> maxDistanceSlider;
        private FitCurvesOptionsPanelGroup optionsGroup;
        /// <summary>
        /// Holds the distance at the start of a drag; null means no drag is in progress.
        /// </summary>
        private double? initialValue;
        public int previousSliderValue;

        /// <summary>
        /// Construct a new instance of the options handler, whose controls will be shown on the
        /// dynamic panel when the fit curves tool is active.
        /// </summary>
        public HudFitCurvesPrimaryOptionsGroup(IDynamicToolOptionsPanel primaryOptionsPanel, FitCurvesTool.Handler handler, FitCurvesOptionsPanelGroup optionsGroup)
            : base(primaryOptionsPanel)
        {
            this.handler = handler;
            this.optionsGroup = optionsGroup;
            this.previousSliderValue = 0;
        }

        /// <summary>
        /// Add controls for max solution distance
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel primaryOptionsPanel)
        {
            int i = 0;

            IDynamicToolOptionsPanelGroup group = primaryOptionsPanel.CreateGroup(true);
            IOptionGroup itemContainerA = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            IOptionGroup itemContainerB = group.CreateItemContainer(OptionGroupOrientation.Horizontal, false);

            // txt box with value slider Implementation for the distance
            this.maxDistance = this.CreateTextInput(itemContainerB.SubItems, OptionValueType.Distance, delegate { return OblaLio.Properties.Resources.FindFixMaximumDistanceLabel; }, handler, i++, 0);
            // The heads-up input starts from the options group's current tolerance, so both show
            // the same value.
            this.maxDistance.SetValue(this.optionsGroup.DistanceToleranceInput.Value);
            this.maxDistance.MinimumValue = 0;
            this.maxDistance.DecimalPlaces = 2;
            this.maxDistanceSlider = this.CreateSliderDropdownButton(handler, 0, null, 8, true);
            this.maxDistanceSlider.ValueBeforeChange += this.MaxDistanceSliderValueBeforeChange;
            this.maxDistanceSlider.ValueChanging += this.MaxDistanceSliderValueChanging;
            this.maxDistanceSlider.ValueChanged += this.MaxDistanceSliderValuedChanged;
            itemContainerB.SubItems.Add(this.maxDistanceSlider);
            // end hud implementation

            itemContainerA.SubItems.Add(itemContainerB);

            group.SubItems.Add(itemContainerA);
        }

        public void MaxDistanceSliderValueBeforeChange(object sender, EventArgs e)
        {
            if (!this.initialValue.HasValue)
            {
                this.initialValue = this.maxDistance.Value;
            }

        }

        public void MaxDistanceSliderValueChanging(object sender, EventArgs e)
        {
            ISliderOption<int> source = (ISliderOption<int>)sender;
            this.UpdateValue(source.Value);
            this.OnValueChanged(source);
        }

        public void MaxDistanceSliderValuedChanged(object sender, EventArgs e)
        {
            ISliderOption<int> source = (ISliderOption<int>)sender;
            this.UpdateValue(source.Value);
            this.initialValue = null;
            this.previousSliderValue = source.Value;
        }

        private void UpdateValue(int sliderValue)
        {
            int sliderDelta = sliderValue - this.previousSliderValue;
            // The change is a percentage of the start value; for example, +10 steps on 0.5 gives
            // 0.55. A start value of 0 therefore stays at 0.
            double newValue = (1 + ((double)sliderDelta) / 100)* this.initialValue.Value;
            this.maxDistance.Value = newValue;
            // Pushes the new value into the options group at once, rather than waiting for an
            // input event.
            this.OnDistanceInputChanged(null,null);

        }

        public void OnDistanceInputChanged(object sender, EventArgs e)
        {
            // Does nothing until the options group and its tolerance input exist.
            if (this.optionsGroup == null || this.optionsGroup.DistanceToleranceInput == null)
                return;
            this.optionsGroup.DistanceToleranceInput.Value = this.maxDistance.Value;
        }

        protected override string HeaderText
        {
            get { return string.Empty; }
        }


    }
}
