/*
 * Builds the deviation tool's primary HUD options and passes the tolerance the user picks back
 * into the tool's AnalysisDeviationToolOptionsGroup. AddInputControls must run before either
 * handler, because it creates the controls the handlers read. The maximum inside and outside
 * deviations are shown in read-only, disabled fields. The tolerance can be typed or taken from a
 * slider, and both paths set DeviationToleranceOption and then call the group's OnValueChanged.
 */
using System;
using System.Collections.Generic;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    #region UI Analysis Deviation Tool

    internal sealed class HudAnalysisDeviationToolPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Made read-only and disabled when created, so the user cannot edit it; the same holds for
        /// the outside field.
        /// </summary>
        private INumericInputOption hudInsideDeviationInput;

        private INumericInputOption hudOutsideDeviationInput;

        private INumericInputOption hudDeviationToleranceInput;

        /// <summary>
        /// The slider position, which PrimarySlider_ValueChanged scales into a tolerance length.
        /// </summary>
        private ISliderOption<int> hudToleranceSlider;

        private AnalysisDeviationTool tool;

        public ISliderOption<int> HudToleranceSlider
        {
            get
            {
                return this.hudToleranceSlider;
            }
        }

        public INumericInputOption HudDeviationToleranceInput
        {
            get
            {
                return this.hudDeviationToleranceInput;
            }
        }

        public INumericInputOption HudInsideDeviationInput
        {
            get
            {
                return this.hudInsideDeviationInput;
            }
        }

        public INumericInputOption HudOutsideDeviationInput
        {
            get
            {
                return this.hudOutsideDeviationInput;
            }
        }

        public HudAnalysisDeviationToolPrimaryOptionsGroup(IDynamicToolOptionsPanel primaryOptions, AnalysisDeviationTool tool)
            :
            base(primaryOptions)
        {
            this.tool = tool;
        }

        public void AddInputControls(IDynamicToolOptionsPanel primaryOptionsPanel)
        {
            IDynamicToolOptionsPanelGroup dynamicToolOptionsPanelGroup = primaryOptionsPanel.CreateGroup(true);
            IOptionGroup optionGroup = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            // Indices start at 3, which gives the inside field 3, the outside field 4, the
            // tolerance 5 and the slider 6.
            int controlIndex = 3;
            // The swap button is created from its command name and placed first, above the two
            // deviation readouts.
            optionGroup.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("AnalysisDeviationToolTargetSwap", OptionButtonStyle.ImageAndText, null));
            this.hudInsideDeviationInput = dynamicToolOptionsPanelGroup.CreateTextInput(optionGroup.SubItems, OptionValueType.Length, 
                                            () => Properties.Resources.AnalysisDeviationToolMaxInsideDeviationLabel, 
                                            this.tool, controlIndex++, 0, false, false, null, null);
            this.hudInsideDeviationInput.ReadOnly = true;
            this.hudInsideDeviationInput.Enabled = false;
            this.hudInsideDeviationInput.OverlayHelpId = "AnalysisDeviationToolMaxInside";
            this.hudOutsideDeviationInput = dynamicToolOptionsPanelGroup.CreateTextInput(optionGroup.SubItems, OptionValueType.Length, 
                                            () => Properties.Resources.AnalysisDeviationToolMaxOutsideDeviationLabel, 
                                            this.tool, controlIndex++, 0, false, false, null, null);
            this.hudOutsideDeviationInput.ReadOnly = true;
            this.hudOutsideDeviationInput.Enabled = false;
            this.hudOutsideDeviationInput.OverlayHelpId = "AnalysisDeviationToolMaxOutside";
            // This horizontal row is made by the builder itself rather than by the new group, and
            // it puts the tolerance input and the slider side by side.
            IOptionGroup optionGroup2 = base.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            this.hudDeviationToleranceInput = dynamicToolOptionsPanelGroup.CreateTextInput(optionGroup2.SubItems, OptionValueType.Range,
                                            () => Properties.Resources.AnalysisDeviationToolToleranceLabel,
                                            this.tool, controlIndex++, 0, false, false, null, null);
            this.hudDeviationToleranceInput.OverlayHelpId = "AnalysisDeviationToolTolerance";
            this.hudToleranceSlider = dynamicToolOptionsPanelGroup.CreateSliderDropdownButton(this.tool, controlIndex++, null, 8, false);
            optionGroup2.SubItems.Add(this.hudToleranceSlider);
            dynamicToolOptionsPanelGroup.SubItems.AddRange(new IOption[]
            {
                optionGroup,
                optionGroup2
            });
        }

        /// <summary>
        /// Turns the slider position into a tolerance by computing position ÷
        /// DefaultToleranceSliderResolution × Data.AbsDistance. Example: position 25, resolution
        /// 100 and AbsDistance 2.0 give 0.25 × 2.0 = 0.5.
        /// </summary>
        public void PrimarySlider_ValueChanged(object sender, EventArgs e)
        {
            AnalysisDeviationToolOptionsGroup analysisDeviationToolOptionsGroup = this.tool.DeviationToolOptions as AnalysisDeviationToolOptionsGroup;
            double value = 0.0;
            
            if (analysisDeviationToolOptionsGroup != null)
            {
                int defaultToleranceSliderResolution = analysisDeviationToolOptionsGroup.DefaultToleranceSliderResolution;
                double absDistance = analysisDeviationToolOptionsGroup.Data.AbsDistance;
                // Both operands are cast to double so that the ratio is not truncated by integer
                // division.
                value = ((double)this.hudToleranceSlider.Value / (double)defaultToleranceSliderResolution) * absDistance;
            }
            this.hudDeviationToleranceInput.Value = value;
            // The group receives the value read back from the HUD input after it was assigned, and
            // OnValueChanged then tells the group which option changed.
            analysisDeviationToolOptionsGroup.DeviationToleranceOption.Value = this.hudDeviationToleranceInput.Value;
            analysisDeviationToolOptionsGroup.OnValueChanged(analysisDeviationToolOptionsGroup.DeviationToleranceOption);
        }

        /// <summary>
        /// Only edits to the tolerance input are passed on; the read-only inside and outside inputs
        /// and any non-numeric sender are ignored.
        /// </summary>
        public void PrimaryOptions_ValueChanged(object sender, EventArgs e)
        {
            INumericInputOption numericInputOption = sender as INumericInputOption;
            AnalysisDeviationToolOptionsGroup analysisDeviationToolOptionsGroup = this.tool.DeviationToolOptions as AnalysisDeviationToolOptionsGroup;
            if(numericInputOption == null || analysisDeviationToolOptionsGroup == null)
            {
                return;
            }
            if(numericInputOption == this.hudDeviationToleranceInput)
            {
                analysisDeviationToolOptionsGroup.DeviationToleranceOption.Value = this.hudDeviationToleranceInput.Value;
                analysisDeviationToolOptionsGroup.OnValueChanged(analysisDeviationToolOptionsGroup.DeviationToleranceOption);
            }
        }

        protected override string HeaderText
        {
            get
            {
                return string.Empty;
            }
        }
    }

    #endregion  // UI Analysis Deviation Tool
}
