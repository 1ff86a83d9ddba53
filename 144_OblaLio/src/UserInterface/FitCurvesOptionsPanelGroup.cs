/*
 * Builds a find-options group with a length tolerance input and an integer slider that rescales
 * that tolerance relative to its value when a slider change begins. ValueBeforeChange stores the
 * current tolerance once, ValueChanging recomputes the tolerance and raises the group's change
 * notification, and ValueChanged applies the final value and then clears the stored base. Because
 * of that order, every drag scales from the tolerance as it stood before that drag, not from the
 * previous step.
 */
using System;
using System.Drawing;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class FitCurvesOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {

        #region UI

        protected override string HeaderText => Resources.FindFixToolFindOptionsGroup;

        protected override Image HeaderImage => ImageResources.FindOptionsHeader16;

        #endregion

        private readonly INumericInputOption distanceInput;
        public INumericInputOption DistanceToleranceInput => distanceInput;

        private readonly ISliderOption<int> sliderDropDown;
        public ISliderOption<int> SliderDropDown => sliderDropDown;

        public FitCurvesOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            distanceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.FindFixMaximumDistanceLabel, handler, 0);
            sliderDropDown = CreateSliderDropdownButton(handler, 0);
            sliderDropDown.ValueBeforeChange += SliderDropDown_MouseDown;
            sliderDropDown.ValueChanging += SliderDropDown_OnValueChanging;
            sliderDropDown.ValueChanged += SliderDropDown_OnValueChanged;
            SubItems.Add(sliderDropDown);
        }

        /// <summary>
        /// Base tolerance for the current slider change; null between changes, so the next change
        /// captures a fresh base.
        /// </summary>
        private double? initialValue;

        private void UpdateValue(int sliderValue)
        {
            // The slider value is a percentage offset from the base, e.g. base 2.0 with slider 50
            // gives 1.5 × 2.0 = 3.0, and slider -100 gives 0.
            double newTolerance = (1 + (sliderValue / 100.0)) * initialValue.Value;
            distanceInput.SetValue(newTolerance);
        }
        private void SliderDropDown_OnValueChanged(object sender, EventArgs e)
        {
            var slider = (ISliderOption<int>)sender;
            UpdateValue(slider.Value);
            // Cleared after the final value is applied, so the next drag scales from the new
            // tolerance.
            initialValue = null;
        }

        private void SliderDropDown_OnValueChanging(object sender, EventArgs e)
        {
            var slider = (ISliderOption<int>)sender;
            UpdateValue(slider.Value);
            // Raising the group change during the drag lets listeners react live to each
            // intermediate tolerance.
            OnValueChanged(slider);
        }

        private void SliderDropDown_MouseDown(object sender, EventArgs e)
        {
            if (!initialValue.HasValue)
            {
                initialValue = distanceInput.Value;
            }
        }
    }

}
